/*
 * Server reply to using grow-up props: a ushort use type, then the item ID, child ID and signed
 * item count, the last three in the same order the client request writes them.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_UseGrowUpPropsRes : GameMsgBase
    {
        public ushort m_UseType;
        public uint m_ItemId;
        public uint m_ChildId;
        public int m_ItemCount;
        public GameMsg_S2C_UseGrowUpPropsRes()
            : base(GameMsgType.MSG_S2C_UseGrowUpPropsRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_UseType = DataIn.GetUShort();
            m_ItemId = DataIn.GetUInt();
            m_ChildId = DataIn.GetUInt();
            m_ItemCount = DataIn.GetInt();
            return true;
        }
    }
}
