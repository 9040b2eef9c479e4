using System.Collections.Generic;

namespace LoveDance.Client.Network.Ranking
{
    /// <summary>
    /// The reward of a range of ranks: ranks m_LevelStart to m_LevelEnd get the bound currency,
    /// the money and the items given.
    /// </summary>
    public class CRankingRewardsInfo
    {
        public ushort m_LevelStart;
        public ushort m_LevelEnd;
        public int m_nBindMBill;
        public int m_Money;
        public List<RewardItemElem> m_RewardInfoList;
    }
}
