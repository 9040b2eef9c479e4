namespace LoveDance.Client.Network.Lantern
{
    public class GameMsg_C2S_ExchangeLanternItem : GameMsgBase
    {
        public GameMsg_C2S_ExchangeLanternItem()
            : base(GameMsgType.MSG_C2S_ExchangeLanternItem)
        {
        }
    }
}
