/*
 * Decodes a server sync about accepting use of the wishing star: an error byte, then the
 * m_IsAcceptUse bool, read in that order.
 */
namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// Error 0 is success. Wire order: m_Error, m_IsAcceptUse.
    /// </summary>
    public class GameMsg_S2C_SynAcceptUseXuYuanXingRes : GameMsgBase
    {
        public byte m_Error;
        public bool m_IsAcceptUse;

        public GameMsg_S2C_SynAcceptUseXuYuanXingRes()
            : base(GameMsgType.MSG_S2C_SynAcceptUseXuYuanXingRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Error = DataIn.GetByte();
            m_IsAcceptUse = DataIn.GetBool();
            return true;
        }
    }
}
