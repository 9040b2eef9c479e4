/*
 * Decodes a server sync about accepting use of the wish: an error byte, then the m_IsAccept bool,
 * read in that order.
 */
namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Error 0 is success. Wire order: m_Error, m_IsAccept.
    /// </summary>
    public class GameMsg_S2C_SynAcceptUseXingYuanRes : GameMsgBase
    {
        public byte m_Error;
        public bool m_IsAccept;

        public GameMsg_S2C_SynAcceptUseXingYuanRes()
            : base(GameMsgType.MSG_S2C_SynAcceptUseXingYuanRes)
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
