namespace LoveDance.Client.Network.OptionalBox
{
    public class GameMsg_S2C_OpenOptionalBoxRes : GameMsgBase
    {
        public GameMsg_S2C_OpenOptionalBoxRes()
            : base(GameMsgType.MSG_S2C_OpenOptionalBoxRes)
        {
        }
    }
}
