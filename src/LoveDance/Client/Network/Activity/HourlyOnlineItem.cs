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
    }
}
