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
    }
}
