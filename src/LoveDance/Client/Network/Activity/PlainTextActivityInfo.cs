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
    }
}
