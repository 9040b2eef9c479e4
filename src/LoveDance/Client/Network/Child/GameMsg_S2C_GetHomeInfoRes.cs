/*
 * Decodes the server's list of the player's children in answer to the home info request.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// The player's children: a ushort count, then each child.
    /// </summary>
    public class GameMsg_S2C_GetHomeInfoRes : GameMsgBase
    {
        public List<ChildAttr> m_GetChildList = new List<ChildAttr>();

        public GameMsg_S2C_GetHomeInfoRes()
            : base(GameMsgType.MSG_S2C_GetHomeInfoRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // A fresh list is made on each decode, so decoding again never appends to the earlier
            // children.
            m_GetChildList = new List<ChildAttr>();
            ushort nGetChildListCount = DataIn.GetUShort();
            for (int i = 0; i < nGetChildListCount; i++)
            {
                // Each child is a new ChildAttr whose DoDecode reads one full record, clothes
                // included, so the next loop pass starts at the next child; a count of 0 leaves
                // the list empty.
                ChildAttr element = new ChildAttr();
                element.DoDecode(DataIn);
                m_GetChildList.Add(element);
            }
            return true;
        }
    }
}
