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

        /// <summary>
        /// Reads title, text, the player's grand total, then a ushort count of tiers, each as
        /// ChargeRewardInfo reads itself.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_strTitle = DataIn.GetPerfixString();
            m_strContent = DataIn.GetPerfixString();
            m_nChargeGrandTotal = DataIn.GetInt();
            m_ListRewardInfo.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                ChargeRewardInfo info = new ChargeRewardInfo();
                info.doDecode(DataIn);
                m_ListRewardInfo.Add(info);
            }
        }
    }
}
