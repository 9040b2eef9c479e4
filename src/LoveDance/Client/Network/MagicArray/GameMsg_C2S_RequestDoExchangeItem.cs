/*
 * Sends one magic array exchange to the server; doEncode writes a ushort index, then one bool for
 * bound currency, and the server reads them in that order.
 */
namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Wire order: m_nIndex, m_nIsBindExchange.
    /// </summary>
    public class GameMsg_C2S_RequestDoExchangeItem : GameMsgBase
    {
        public ushort m_nIndex;
        /// <summary>
        /// Written with PutBool, so it takes one flag on the wire.
        /// </summary>
        public bool m_nIsBindExchange;

        public GameMsg_C2S_RequestDoExchangeItem()
            : base(GameMsgType.MSG_C2S_RequestDoExchangeItem)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nIndex);
            DataOut.PutBool(m_nIsBindExchange);
            return true;
        }
    }
}
