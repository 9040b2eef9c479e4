namespace LoveDance.Client.Network.OptionalBox
{
    public class GameMsg_C2S_OpenOptionalBox : GameMsgBase
    {
        public GameMsg_C2S_OpenOptionalBox()
            : base(GameMsgType.MSG_C2S_OpenOptionalBox)
        {
        }
    }
}
