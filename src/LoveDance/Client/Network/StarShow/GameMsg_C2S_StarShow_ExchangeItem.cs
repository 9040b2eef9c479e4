namespace LoveDance.Client.Network.StarShow
{
    public class GameMsg_C2S_StarShow_ExchangeItem : GameMsgBase
    {
        public GameMsg_C2S_StarShow_ExchangeItem()
            : base(GameMsgType.MSG_C2S_StarShow_ExchangeItem)
        {
        }
    }
}
