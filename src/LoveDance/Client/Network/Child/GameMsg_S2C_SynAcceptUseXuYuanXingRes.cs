namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_SynAcceptUseXuYuanXingRes : GameMsgBase
    {
        public GameMsg_S2C_SynAcceptUseXuYuanXingRes()
            : base(GameMsgType.MSG_S2C_SynAcceptUseXuYuanXingRes)
        {
        }
    }
}
