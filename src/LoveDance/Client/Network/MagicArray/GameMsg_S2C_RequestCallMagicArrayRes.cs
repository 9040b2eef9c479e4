using System.Collections.Generic;

namespace LoveDance.Client.Network.MagicArray
{
    /// <summary>
    /// The result of a draw (error 0 is success), the free-draw cool-down left, and what was drawn.
    /// Wire order: m_nErrorType, m_nIndex, m_nFreeCallCD, m_nItemType, m_nItemCount, m_ListReward.
    /// </summary>
    public class GameMsg_S2C_RequestCallMagicArrayRes : GameMsgBase
    {
        public byte m_nErrorType;
        public ushort m_nIndex;
        public uint m_nFreeCallCD;
        public uint m_nItemType;
        public ushort m_nItemCount;
        public List<RewardItemElem> m_ListReward = new List<RewardItemElem>();

        public GameMsg_S2C_RequestCallMagicArrayRes()
            : base(GameMsgType.MSG_S2C_RequestCallMagicArrayRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nErrorType = DataIn.GetByte();
            m_nIndex = DataIn.GetUShort();
            m_nFreeCallCD = DataIn.GetUInt();
            m_nItemType = DataIn.GetUInt();
            m_nItemCount = DataIn.GetUShort();
            m_ListReward = DataIn.GetList<RewardItemElem>();
            return true;
        }
    }
}
