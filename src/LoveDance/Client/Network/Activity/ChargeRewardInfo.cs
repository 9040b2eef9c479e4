using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// One tier of the total top-up activity: the total it needs, its rewards, and whether it is
    /// claimed.
    /// </summary>
    public class ChargeRewardInfo
    {
        public int m_nIndex;
        public int m_nTarget;
        public bool m_bAlreadyGet;
        public List<RewardItemElem> m_listItem = new List<RewardItemElem>();
        public int m_nMoney;
        public int m_nBindMCoin;
    }
}
