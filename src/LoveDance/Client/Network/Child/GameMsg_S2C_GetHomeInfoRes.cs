namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_GetHomeInfoRes : GameMsgBase
    {
        public GameMsg_S2C_GetHomeInfoRes()
            : base(GameMsgType.MSG_S2C_GetHomeInfoRes)
        {
        }
    }
}
