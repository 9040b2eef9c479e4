/*
 * Server sync of one child's attributes: a sync-type byte, then a ChildAttr decoded into a new
 * instance, with ChildID reading through to it.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_SynChildAttrInfo : GameMsgBase
    {
        public byte m_SynType;
        public ChildAttr m_RefreshAttr; 
        public GameMsg_S2C_SynChildAttrInfo() : base(GameMsgType.MSG_S2C_SynChildAttrInfo)
        {

        }

        public uint ChildID
        {
            get
            {
                // Before any decode the attribute is null, so ChildID returns 0 instead of
                // throwing.
                return m_RefreshAttr != null ? m_RefreshAttr.ChildID : 0;
            }
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_SynType = DataIn.GetByte();
            m_RefreshAttr = new ChildAttr();
            m_RefreshAttr.DoDecode(DataIn);
            return true;
        }
    }
}
