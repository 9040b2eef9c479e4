namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_ReceiveUseXingYuanRes : GameMsgBase
    {
        public GameMsg_S2C_ReceiveUseXingYuanRes()
            : base(GameMsgType.MSG_S2C_ReceiveUseXingYuanRes)
        {
        }
    }
}
