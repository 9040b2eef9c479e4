/*
 * Decodes the server's reply after this player answered the wishing star request: a result byte,
 * then the m_IsAccept bool.
 */
namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Result 0 is success. Wire order: m_IsSuccess, m_IsAccept.
    /// </summary>
    public class GameMsg_S2C_ReceiveUseXuYuanXingRes : GameMsgBase
    {
        /// <summary>
        /// This holds a byte, not a bool, so test it against 0 rather than as a flag.
        /// </summary>
        public byte m_IsSuccess;
        public bool m_IsAccept;

        public GameMsg_S2C_ReceiveUseXuYuanXingRes()
            : base(GameMsgType.MSG_S2C_ReceiveUseXuYuanXingRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_IsSuccess = DataIn.GetByte();
            m_IsAccept = DataIn.GetBool();
            return true;
        }
    }
}
