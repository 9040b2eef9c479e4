using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The daily top-up and spending activity: its time, texts, what the player topped up and
    /// spent today, and its tiers.
    /// </summary>
    public class ExpenseAndRechargeDayInfo
    {
        public uint m_StartTime;
        public uint m_EndTime;
        public string m_strActivityName = string.Empty;
        public string m_strContent = string.Empty;
        public uint m_Recharge;
        public uint m_Expense;
        public List<ExpenseAndRechargeInfo> m_ListInfo = new List<ExpenseAndRechargeInfo>();
    }
}
