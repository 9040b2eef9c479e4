/*
 * Builds the client request that takes a lantern shop offer; the message body is a single uint,
 * the offer's index.
 */
namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// Takes an offer of the lantern shop.
    /// </summary>
    public class GameMsg_C2S_ExchangeLanternItem : GameMsgBase
    {
        /// <summary>
        /// Set this before sending; if it is left unset, the default of 0 is sent.
        /// </summary>
        public uint m_nIndex;

        public GameMsg_C2S_ExchangeLanternItem()
            : base(GameMsgType.MSG_C2S_ExchangeLanternItem)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nIndex);
            return true;
        }
    }
}
