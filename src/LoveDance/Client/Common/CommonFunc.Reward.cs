/*
 * Turns reward strings into objects and builds a reward window parameter from them. GetItemList
 * and GetNumericalInfoList split a string on '|' and parse each part with GetRewardItem or
 * GetNumericalInfo, dropping parts that fail. RewardParam holds both lists and flattens them.
 * GetShowRewardData folds such a flat list back into a single RewardItemAndMoney for the window.
 * Null or empty input gives empty lists, never null.
 */
using System.Collections.Generic;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Network;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 奖励的解析：表和消息中的奖励写成“物品ID,数量,有效期|物品ID,数量,有效期”，
    /// 数值奖励写成“种类,数量|种类,数量”
    /// </summary>
    public static partial class CommonFunc
    {
        /// <summary>
        /// 一份奖励：物品和数值奖励
        /// </summary>
        public class RewardParam
        {
            private List<RewardItemElem> m_Items;
            private List<NumericalInfoImpl> m_Numericals;

            public RewardParam(List<RewardItemElem> items, List<NumericalInfoImpl> numericals)
            {
                // Null lists become empty ones, so Rewards can always loop without checks.
                m_Items = items != null ? items : new List<RewardItemElem>();
                m_Numericals = numericals != null ? numericals : new List<NumericalInfoImpl>();
            }

            /// <summary>
            /// 全部奖励，数值奖励在前
            /// </summary>
            public List<object> Rewards
            {
                get
                {
                    List<object> rewards = new List<object>();
                    for (int i = 0; i < m_Numericals.Count; i++)
                    {
                        rewards.Add(m_Numericals[i]);
                    }
                    for (int i = 0; i < m_Items.Count; i++)
                    {
                        rewards.Add(m_Items[i]);
                    }
                    return rewards;
                }
            }
        }

        /// <summary>
        /// 奖励窗口（带VIP）的参数：数值奖励和物品奖励合成一份，标题和正文用默认的
        /// </summary>
        public static RewardWithVipWndParam GetShowRewardData(List<object> rewards)
        {
            string title = SystemTips.GetTipsContent("RewardWithVip_Title");
            string content = SystemTips.GetTipsContent("RewardWithVip_Content");
            RewardWithVipWndParam curReward = new RewardWithVipWndParam(title, content, 6);

            RewardItemAndMoney rewardMoney = new RewardItemAndMoney();
            for (int i = 0, count = rewards != null ? rewards.Count : 0; i < count; ++i)
            {
                // Each object is tried as a numerical first; objects of neither type are skipped.
                INumericalInfo numerical = rewards[i] as INumericalInfo;
                RewardItemElem item = rewards[i] as RewardItemElem;
                if (numerical != null)
                {
                    rewardMoney.AddNumericalReward(numerical.CoinType, numerical.Value);
                }
                else if (item != null)
                {
                    rewardMoney.m_ListRewardItems.Add(item);
                }
            }
            // All rewards go into one entry, so the window gets a list of exactly one.
            curReward.SetReward(new List<RewardItemAndMoney> { rewardMoney });
            return curReward;
        }

        public static List<RewardItemElem> GetItemList(string str)
        {
            List<RewardItemElem> items = new List<RewardItemElem>();
            if (string.IsNullOrEmpty(str))
            {
                return items;
            }
            // For example, "10001,2,7|10002,1" gives two items: item 10001 with count 2 and period
            // 7, and item 10002 with count 1 and period -1. An empty part, as in a trailing '|',
            // is dropped.
            string[] parts = str.Split('|');
            for (int i = 0; i < parts.Length; i++)
            {
                RewardItemElem item = GetRewardItem(parts[i]);
                if (item != null)
                {
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// “物品ID,数量,有效期”，缺少有效期时为永久，格式不对时为null
        /// </summary>
        public static RewardItemElem GetRewardItem(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            string[] fields = str.Trim().Split(',');
            uint itemId;
            ushort count;
            // The count must fit a ushort, so "5,70000" fails and drops the whole item; a negative
            // id fails the uint parse.
            if (fields.Length < 2 || !uint.TryParse(fields[0], out itemId) || !ushort.TryParse(fields[1], out count))
            {
                return null;
            }
            int matune = -1;
            // A failed TryParse sets matune to 0, so it is reset to -1 to keep an unreadable
            // period the same as a missing one. Fields after the third are ignored.
            if (fields.Length > 2 && !int.TryParse(fields[2], out matune))
            {
                matune = -1;
            }
            RewardItemElem item = new RewardItemElem();
            item.m_nItemID = itemId;
            item.m_nCount = count;
            item.m_nMatune = matune;
            return item;
        }

        public static List<NumericalInfoImpl> GetNumericalInfoList(string str)
        {
            List<NumericalInfoImpl> infos = new List<NumericalInfoImpl>();
            if (string.IsNullOrEmpty(str))
            {
                return infos;
            }
            string[] parts = str.Split('|');
            for (int i = 0; i < parts.Length; i++)
            {
                NumericalInfoImpl info = GetNumericalInfo(parts[i]);
                if (info != null)
                {
                    infos.Add(info);
                }
            }
            return infos;
        }

        /// <summary>
        /// “种类,数量”，格式不对时为null
        /// </summary>
        public static NumericalInfoImpl GetNumericalInfo(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            string[] fields = str.Trim().Split(',');
            int type;
            int value;
            if (fields.Length < 2 || !int.TryParse(fields[0], out type) || !int.TryParse(fields[1], out value))
            {
                return null;
            }
            // The type is cast to the enum without a range check, so "5,100" gives type 5 with
            // value 100, and negative values are kept.
            return new NumericalInfoImpl((ItemNumerical_Type)type, value);
        }
    }
}
