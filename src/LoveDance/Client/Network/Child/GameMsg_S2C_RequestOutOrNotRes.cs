/*
 * Server reply to an out-or-not request: a result byte, then a ushort count and that many
 * ChildAttr records, the same layout the dress-up reply decodes.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_RequestOutOrNotRes : GameMsgBase
    {
        public byte m_requestRes;
        public List<ChildAttr> m_RefreshAttr;
        public GameMsg_S2C_RequestOutOrNotRes() : base(GameMsgType.MSG_S2C_RequestOutOrNotRes)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_requestRes = DataIn.GetByte();
            // The list is allocated only after the result byte is read and only when the buffer is
            // non-null; a count of 0 yields an empty, non-null list.
            m_RefreshAttr = new List<ChildAttr>();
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
