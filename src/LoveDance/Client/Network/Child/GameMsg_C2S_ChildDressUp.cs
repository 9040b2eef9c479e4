/*
 * Client request to dress a child: the child ID, a ushort count of slots, then for each dictionary
 * entry a byte item type followed by a uint item ID.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_ChildDressUp : GameMsgBase
    {
        public uint m_ChildID;

        public Dictionary<ChildItemType, uint> m_DressUpDic = new Dictionary<ChildItemType, uint>();

        public GameMsg_C2S_ChildDressUp()
            : base(GameMsgType.MSG_C2S_ChildDressUp)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ChildID);
            ushort count = (ushort)m_DressUpDic.Count;
            DataOut.PutUShort(count);
            // Pairs go out in dictionary enumeration order; each type byte travels with its own
            // ID, and a Dictionary cannot hold the same type twice.
            foreach(ChildItemType key in m_DressUpDic.Keys)
            {
                DataOut.PutByte((byte)key);
                DataOut.PutUInt(m_DressUpDic[key]);
            }
            return base.doEncode(DataOut);
        }
    }
}
