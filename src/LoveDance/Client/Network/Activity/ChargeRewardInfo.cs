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

        /// <summary>
        /// Reads index, target total, claimed, the items (a ushort count, then each), money, bound coins.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetInt();
            m_nTarget = DataIn.GetInt();
            m_bAlreadyGet = DataIn.GetBool();
            m_listItem.Clear();
            ushort itemCount = DataIn.GetUShort();
            for (int i = 0; i < itemCount; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_listItem.Add(item);
            }
            m_nMoney = DataIn.GetInt();
            m_nBindMCoin = DataIn.GetInt();
        }
    }
}
