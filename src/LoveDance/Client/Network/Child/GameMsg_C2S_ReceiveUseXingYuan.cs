namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_ReceiveUseXingYuan : GameMsgBase
    {
        public GameMsg_C2S_ReceiveUseXingYuan()
            : base(GameMsgType.MSG_C2S_ReceiveUseXingYuan)
        {
        }
    }
}
