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

        /// <summary>
        /// Reads start and end (seconds since 1970), name, text, today's top-up and spending, then
        /// a ushort count of tiers, each as ExpenseAndRechargeInfo reads itself.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_StartTime = DataIn.GetUInt();
            m_EndTime = DataIn.GetUInt();
            m_strActivityName = DataIn.GetPerfixString();
            m_strContent = DataIn.GetPerfixString();
            m_Recharge = DataIn.GetUInt();
            m_Expense = DataIn.GetUInt();
            m_ListInfo.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ExpenseAndRechargeInfo info = new ExpenseAndRechargeInfo();
                info.doDecode(DataIn);
                m_ListInfo.Add(info);
            }
        }
    }
}
