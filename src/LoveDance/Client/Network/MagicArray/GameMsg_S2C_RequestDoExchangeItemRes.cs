/*
 * Decodes the server's answer to GameMsg_C2S_RequestDoExchangeItem, a single byte error code that
 * callers compare with 0.
 */
namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// Error 0 is success.
    /// </summary>
    public class GameMsg_S2C_RequestDoExchangeItemRes : GameMsgBase
    {
        public byte m_nErrorType;

        public GameMsg_S2C_RequestDoExchangeItemRes()
            : base(GameMsgType.MSG_S2C_RequestDoExchangeItemRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The payload is only this byte; no item or count comes back with it.
            m_nErrorType = DataIn.GetByte();
            return true;
        }
    }
}
