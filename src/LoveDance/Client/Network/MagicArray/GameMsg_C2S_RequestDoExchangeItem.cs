namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_C2S_RequestDoExchangeItem : GameMsgBase
    {
        public GameMsg_C2S_RequestDoExchangeItem()
            : base(GameMsgType.MSG_C2S_RequestDoExchangeItem)
        {
        }
    }
}
