using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// One tier of the daily top-up and spending activity: its type (AwardType as the server's
    /// int), the top-up and spending it needs, its rewards, and whether it is claimed.
    /// </summary>
    public class ExpenseAndRechargeInfo
    {
        public int m_nIndex;
        public int m_nAwardType;
        public uint m_nRechargeValue;
        public uint m_nSpendValue;
        public bool m_bAlreadyGet;
        public List<RewardItemElem> m_ListItem = new List<RewardItemElem>();
        public uint m_nMoney;
        public uint m_nBindMCoin;

        public AwardType GetAwardType()
        {
            return (AwardType)m_nAwardType;
        }

        /// <summary>
        /// Reads index, award type, top-up and spending needed, claimed, the items (a ushort
        /// count, then each), money, bound coins.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetInt();
            m_nAwardType = DataIn.GetInt();
            m_nRechargeValue = DataIn.GetUInt();
            m_nSpendValue = DataIn.GetUInt();
            m_bAlreadyGet = DataIn.GetBool();
            m_ListItem.Clear();
            ushort itemCount = DataIn.GetUShort();
            for (int i = 0; i < itemCount; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_ListItem.Add(item);
            }
            m_nMoney = DataIn.GetUInt();
            m_nBindMCoin = DataIn.GetUInt();
        }
    }
}
