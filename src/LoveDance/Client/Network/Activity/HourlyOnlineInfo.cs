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

        /// <summary>
        /// Reads title, text, then a ushort count of reward times, each as HourlyOnlineItem reads itself.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_strTitle = DataIn.GetPerfixString();
            m_strContent = DataIn.GetPerfixString();
            m_ListHourlyOnlineInfo.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                HourlyOnlineItem item = new HourlyOnlineItem();
                item.doDecode(DataIn);
                m_ListHourlyOnlineInfo.Add(item);
            }
        }
    }
}
