namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_ReceiveUseXuYuanXing : GameMsgBase
    {
        public GameMsg_C2S_ReceiveUseXuYuanXing()
            : base(GameMsgType.MSG_C2S_ReceiveUseXuYuanXing)
        {
        }
    }
}
