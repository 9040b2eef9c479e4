/*
 * Holds the parameters for reward windows: RewardWndParam gathers item rewards, currency amounts
 * and display options, and RewardWithVipWndParam carries a title, content and a list of combined
 * rewards. Items are set all at once through SetReward or AddRewardItem, while money entries
 * accumulate through AddMoney.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.Reward
{
    //金钱奖励单元
    public class RewardMoneyElem
    {
        public Money_Type m_nCurrencyType;
        public uint m_nAmount;
    }

    //获取奖励窗口参数定义
    public class RewardWndParam
    {
        public RewardWndType m_type;
        public bool m_PlayAni;
        /// <summary>
        /// Stays null until a SetReward overload or AddRewardItem runs, so Rewards returns null on
        /// a fresh instance.
        /// </summary>
        private List<IItemBriefInfo> m_rewards;
        private List<RewardMoneyElem> m_MoneyRewardList = new List<RewardMoneyElem>();
        public object m_ReservedData;
        public string m_str = string.Empty;
        public uint m_Exp;  //奖励副本界面显示的经验值
        public int m_CurGetDustCount;
        public Callback m_OnHideReward;
        public List<object> m_ExtraDataList = new List<object>();

        public List<IItemBriefInfo> Rewards
        {
            get
            {
                return m_rewards;
            }
        }

        public List<RewardMoneyElem> MoneyRewardList
        {
            get
            {
                return m_MoneyRewardList;
            }
        }

        public void SetReward<T>(IList<T> rewardList) where T : IItemBriefInfo
        {
            // Each call replaces the earlier list rather than appending, and null elements are
            // skipped; a null input leaves an empty list.
            m_rewards = new List<IItemBriefInfo>();
            if (rewardList != null)
            {
                IItemBriefInfo item = null;
                for (int i = 0; i < rewardList.Count; i++)
                {
                    item = rewardList[i];
                    if (item != null) m_rewards.Add(item);
                }
            }

        }

        public void SetReward<T>(params T[] rewardList) where T : IItemBriefInfo
        {
            m_rewards = new List<IItemBriefInfo>();
            IItemBriefInfo item = null;
            // A null params array, as from passing null explicitly, is treated as zero items.
            for (int i = 0, max = (null != rewardList ? rewardList.Length : 0); i < max; i++)
            {
                item = rewardList[i];
                if (item != null) m_rewards.Add(item);
            }
        }


        public void AddMoney(Money_Type type, uint count)
        {
            RewardMoneyElem rewardItem = new RewardMoneyElem();
            rewardItem.m_nCurrencyType = type;
            rewardItem.m_nAmount = count;
            // Zero amounts are dropped, so MoneyRewardList only holds entries with something to
            // show; repeated calls for the same currency add separate entries.
            if (rewardItem.m_nAmount != 0)
                m_MoneyRewardList.Add(rewardItem);
        }

        public void AddRewardItem(IRewardBase rewardBase)
        {
            if (rewardBase != null)
            {
                // Items replace any set before, while the gold and bound amounts are appended to
                // the money already added, each going through AddMoney's zero filter.
                SetReward<IItemBriefInfo>(rewardBase.RewardItems);
                AddMoney(Money_Type.GoldCoin, (uint)rewardBase.Money);
                AddMoney(Money_Type.MBbind, (uint)rewardBase.BindMoney);
            }
        }
    }

    public class RewardWithVipWndParam
    {
        public byte m_nGetRewardFrom;
        public string m_strTitle = string.Empty;
        public string m_strContent = string.Empty;
        public List<RewardItemAndMoney> m_ListRewards = new List<RewardItemAndMoney>();

        public RewardWithVipWndParam(string defaultTitle, string defaultContent, byte getRewardFrom)
        {
            m_strTitle = defaultTitle;
            m_strContent = defaultContent;
            m_nGetRewardFrom = getRewardFrom;
        }

        public void SetReward(List<RewardItemAndMoney> rewardList)
        {
            // Stores the caller's list itself, so later changes to that list show through
            // m_ListRewards.
            m_ListRewards = rewardList;
        }
    }
}
