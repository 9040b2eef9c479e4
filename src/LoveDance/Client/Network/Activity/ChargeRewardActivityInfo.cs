using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The total top-up activity: its texts, the player's grand total, and its tiers.
    /// </summary>
    public class ChargeRewardActivityInfo
    {
        public string m_strTitle = string.Empty;
        public string m_strContent = string.Empty;
        public int m_nChargeGrandTotal;
        public List<ChargeRewardInfo> m_ListRewardInfo = new List<ChargeRewardInfo>();
    }
}
