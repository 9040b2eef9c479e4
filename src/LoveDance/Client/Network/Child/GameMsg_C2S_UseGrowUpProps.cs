/*
 * Client request to use grow-up props on a child: the item ID and child ID as uints, then the item
 * count as a signed int.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_C2S_UseGrowUpProps : GameMsgBase
    {
        public uint m_ItemId;
        public uint m_ChildId;
        public int m_ItemCount;
        public GameMsg_C2S_UseGrowUpProps()
            : base(GameMsgType.MSG_C2S_UseGrowUpProps)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ItemId);
            DataOut.PutUInt(m_ChildId);
            DataOut.PutInt(m_ItemCount);
            return true;
        }
    }
}
