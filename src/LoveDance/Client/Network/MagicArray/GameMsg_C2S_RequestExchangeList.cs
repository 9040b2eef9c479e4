namespace LoveDance.Client.Network.MagicArray
{
    public class GameMsg_C2S_RequestExchangeList : GameMsgBase
    {
        public GameMsg_C2S_RequestExchangeList()
            : base(GameMsgType.MSG_C2S_RequestExchangeList)
        {
        }
    }
}
