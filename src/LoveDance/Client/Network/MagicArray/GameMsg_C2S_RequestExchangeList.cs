namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Asks for the exchange list, with bound or unbound currency.
    /// </summary>
    public class GameMsg_C2S_RequestExchangeList : GameMsgBase
    {
        public bool m_nIsBindExchange;

        public GameMsg_C2S_RequestExchangeList()
            : base(GameMsgType.MSG_C2S_RequestExchangeList)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutBool(m_nIsBindExchange);
            return true;
        }
    }
}
