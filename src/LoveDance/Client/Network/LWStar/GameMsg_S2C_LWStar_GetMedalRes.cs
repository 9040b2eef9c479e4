/*
 * Decodes the one-byte result of taking the medal and offers it both as the raw byte and, through
 * Error, as ErrorCode.
 */
namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// Result of taking the medal (0 success).
    /// </summary>
    public class GameMsg_S2C_LWStar_GetMedalRes : GameMsgBase
    {
        public byte m_nError;

        public GameMsg_S2C_LWStar_GetMedalRes()
            : base(GameMsgType.MSG_S2C_LWStar_GetMedalRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetByte();
            return true;
        }

        public ErrorCode Error
        {
            // Any byte the server sends passes through the cast; only 0 maps to a named member,
            // Success.
            get { return (ErrorCode)m_nError; }
        }
    }
}
