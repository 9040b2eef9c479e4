namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_ReceiveUseXuYuanXingRes : GameMsgBase
    {
        public GameMsg_S2C_ReceiveUseXuYuanXingRes()
            : base(GameMsgType.MSG_S2C_ReceiveUseXuYuanXingRes)
        {
        }
    }
}
