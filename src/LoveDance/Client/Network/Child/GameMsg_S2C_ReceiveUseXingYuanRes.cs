/*
 * Decodes the server's reply after this player answered the partner's wish request: an error byte,
 * then the m_IsAccept flag, read as a bool.
 */
namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Error 0 is success. Wire order: m_Error, m_IsAccept.
    /// </summary>
    public class GameMsg_S2C_ReceiveUseXingYuanRes : GameMsgBase
    {
        public byte m_Error;
        public bool m_IsAccept;

        public GameMsg_S2C_ReceiveUseXingYuanRes()
            : base(GameMsgType.MSG_S2C_ReceiveUseXingYuanRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Error = DataIn.GetByte();
            m_IsAccept = DataIn.GetBool();
            return true;
        }
    }
}
