using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The hourly online activity: its texts and its reward times.
    /// </summary>
    public class HourlyOnlineInfo
    {
        public string m_strTitle = string.Empty;
        public string m_strContent = string.Empty;
        public List<HourlyOnlineItem> m_ListHourlyOnlineInfo = new List<HourlyOnlineItem>();
    }
}
