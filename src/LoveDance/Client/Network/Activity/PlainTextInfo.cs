using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// One reward line of a plain-text activity: its text and its rewards.
    /// </summary>
    public class PlainTextInfo
    {
        public string m_ExtraStr = string.Empty;
        public List<RewardItemElem> m_listItem = new List<RewardItemElem>();
        public int m_nMoney;
    }
}
