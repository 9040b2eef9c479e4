/*
 * Decodes a title change outcome from a five-byte body: the error byte, then the title id as a
 * little-endian uint.
 */
namespace LoveDance.Client.Network.Player
{
    /// <summary>
    /// Error 0 is success. Wire order: m_ErrorCode, m_TitleID.
    /// </summary>
    public class GameMsg_S2C_ChangeTitleResult : GameMsgBase
    {
        public byte m_ErrorCode;
        public uint m_TitleID;

        public GameMsg_S2C_ChangeTitleResult()
            : base(GameMsgType.MSG_S2C_ChangeTitleResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The byte comes first; reading the uint first would shift both fields and give wrong
            // values.
            m_ErrorCode = DataIn.GetByte();
            m_TitleID = DataIn.GetUInt();
            return true;
        }
    }
}
