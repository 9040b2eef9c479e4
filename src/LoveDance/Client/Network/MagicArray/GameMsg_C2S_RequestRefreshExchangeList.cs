namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_C2S_RequestRefreshExchangeList : GameMsgBase
    {
        public GameMsg_C2S_RequestRefreshExchangeList()
            : base(GameMsgType.MSG_C2S_RequestRefreshExchangeList)
        {
        }
    }
}
