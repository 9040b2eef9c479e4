/*
 * Server reply to dressing a child: a result byte, then a ushort count and that many ChildAttr
 * records, each decoded from the shared buffer into m_RefreshAttr.
 */
using System.Collections.Generic;
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_ChildDressUpRes : GameMsgBase
    {
        public byte m_requestRes;
        public List<ChildAttr> m_RefreshAttr;
        public GameMsg_S2C_ChildDressUpRes()
            : base(GameMsgType.MSG_S2C_ChildDressUpRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            
            // The list is replaced on every decode with a non-null buffer, so a reused message
            // never mixes in attributes from an earlier packet.
            m_RefreshAttr = new List<ChildAttr>();
            m_requestRes = DataIn.GetByte();
            ushort AttrListCount = DataIn.GetUShort();
            for (int i = 0; i < AttrListCount; i++)
            {
                ChildAttr childAttr = new ChildAttr();
                childAttr.DoDecode(DataIn);
                m_RefreshAttr.Add(childAttr);
            }
            return true;
        }
    }
}
