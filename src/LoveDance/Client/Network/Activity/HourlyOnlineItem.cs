using System;
using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// One reward time of the hourly online activity: the days it runs, the hour and minute it is
    /// given, and its rewards.
    /// </summary>
    public class HourlyOnlineItem
    {
        public DateTime m_datetimeStart;
        public DateTime m_datetimeEnd;
        public int m_nTriggerHour;
        public int m_nTriggerMin;
        public List<RewardItemElem> m_listItem = new List<RewardItemElem>();
        public int m_nMoney;

        /// <summary>
        /// Reads the first and last day (seconds since 1970), the hour and minute, the items (a
        /// ushort count, then each), money.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_datetimeStart = LoveDance.Client.Common.CommonFunc.GetDateTimeByUnsignedInt32From1970(DataIn.GetUInt());
            m_datetimeEnd = LoveDance.Client.Common.CommonFunc.GetDateTimeByUnsignedInt32From1970(DataIn.GetUInt());
            m_nTriggerHour = DataIn.GetInt();
            m_nTriggerMin = DataIn.GetInt();
            m_listItem.Clear();
            ushort itemCount = DataIn.GetUShort();
            for (int i = 0; i < itemCount; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_listItem.Add(item);
            }
            m_nMoney = DataIn.GetInt();
        }
    }
}
