/*
 * Decodes the optional box open result: a one-byte body read into m_nError. doDecode returns true
 * whatever the byte holds, so the outcome lives only in m_nError.
 */
namespace LoveDance.Client.Network.OptionalBox
{
    /// <summary>
    /// Error 0 is success.
    /// </summary>
    public class GameMsg_S2C_OpenOptionalBoxRes : GameMsgBase
    {
        public byte m_nError;

        public GameMsg_S2C_OpenOptionalBoxRes()
            : base(GameMsgType.MSG_S2C_OpenOptionalBoxRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetByte();
            return true;
        }
    }
}
