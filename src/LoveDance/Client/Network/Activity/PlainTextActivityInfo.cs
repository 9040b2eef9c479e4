using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// A plain-text activity: its title, its text and its reward lines.
    /// </summary>
    public class PlainTextActivityInfo
    {
        public string m_Title = string.Empty;
        public string m_Content = string.Empty;
        public List<PlainTextInfo> m_ListRewardInfo = new List<PlainTextInfo>();

        /// <summary>
        /// Reads title, text, then a ushort count of reward lines, each as PlainTextInfo reads itself.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_Title = DataIn.GetPerfixString();
            m_Content = DataIn.GetPerfixString();
            m_ListRewardInfo.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                PlainTextInfo info = new PlainTextInfo();
                info.doDecode(DataIn);
                m_ListRewardInfo.Add(info);
            }
        }
    }
}
