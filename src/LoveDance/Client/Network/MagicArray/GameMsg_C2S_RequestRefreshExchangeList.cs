/*
 * Asks the server to refresh a magic array's exchange list; doEncode writes the ushort array id,
 * then the bool choosing bound or unbound currency, in that order.
 */
namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Wire order: m_nMagicArrayId, m_nIsBindExchange.
    /// </summary>
    public class GameMsg_C2S_RequestRefreshExchangeList : GameMsgBase
    {
        public ushort m_nMagicArrayId;
        public bool m_nIsBindExchange;

        public GameMsg_C2S_RequestRefreshExchangeList()
            : base(GameMsgType.MSG_C2S_RequestRefreshExchangeList)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nMagicArrayId);
            // A failed refresh comes back as GameMsg_S2C_RequestRefreshExchangeListFail.
            DataOut.PutBool(m_nIsBindExchange);
            return true;
        }
    }
}
