/*
 * Holds the purchase offers of the one-yuan event, one CUnitaryBuyInfo per EUnitaryType, plus a
 * current type that every getter reads. SetItems stores under the current type, so OneYuanType
 * must be set before calling it. The currency, clothes and reward getters look up that same entry
 * and return 0, empty or all-null results when it is missing. The reward getters split the offer
 * into OneYuanItemData objects, a small hierarchy whose subclasses each override only the getters
 * that fit their kind.
 */
using System.Collections.Generic;
using LoveDance.Client.Network.OneYuan;
using LoveDance.Client.Data;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Logic.OneYuan
{
    public class OneYuanData
    {
        /// <summary>
        /// Set by SetRead and never cleared in this class, not even by ClearItems.
        /// </summary>
        private static bool m_hasRead = false;
       
        private static EUnitaryType m_curType;
        /// <summary>
        /// Created lazily by SetItems; until then every getter takes its missing-entry path.
        /// </summary>
        private static Dictionary<EUnitaryType, CUnitaryBuyInfo> m_itemsDic;

        public static byte MoneyType
        {
            get
            {
                byte res = 0;
                if (m_itemsDic != null && m_itemsDic.ContainsKey(m_curType))
                {
                    res = m_itemsDic[m_curType].m_nConsumeCurrencyType;
                }
                return res;
            }
        }

        /// <summary>
        /// Maps the currency byte to a tip key. Any type outside the three listed, including the 0
        /// returned when no entry exists, leaves the key as string.Empty.
        /// </summary>
        public static string MoeyTypeStr
        {
            get
            {
                int type = MoneyType;
                string appendContent = string.Empty;
                switch (type)
                {
                    case (int)ItemNumericalType.Mcoin:
                        appendContent = "Goods_Mcoin";     //M币
                        break;
                    case (int)ItemNumericalType.Money:
                        appendContent = "Goods_Gold";      //金币
                        break;
                    case (int)ItemNumericalType.BindMcoin:
                        appendContent = "Goods_MbindCoin"; //绑定M币
                        break;
                    default:
                        break;
                }
                return SystemTips.GetTipsContent(appendContent);
            }
        }
        
        public static int MoneyValue
        {
            get
            {
                int res = 0;
                if (m_itemsDic != null && m_itemsDic.ContainsKey(m_curType))
                {
                    res = m_itemsDic[m_curType].m_nConsumeCurrencyValue;
                }
                return res;
            }
        }

        public static EUnitaryType OneYuanType
        {
            get { return m_curType; }
            set { m_curType = value; }
        }

        public static void ClearItems()
        {
            // Empties the entries but keeps the dictionary, the current type and the read flag.
            if (m_itemsDic != null) { m_itemsDic.Clear(); }
        }

        /// <summary>
        /// Overwrites any earlier info stored for the current type.
        /// </summary>
        public static void SetItems(CUnitaryBuyInfo info) 
        {
            if (m_itemsDic == null) { m_itemsDic = new Dictionary<EUnitaryType, CUnitaryBuyInfo>(); }
            if (m_itemsDic.ContainsKey(m_curType))
                m_itemsDic[m_curType] = info;
            else
                m_itemsDic.Add(m_curType, info);
        }

        public static bool IsShowIcon()
        {
            // Depends only on the current type, not on whether any info was stored for it.
            return m_curType != EUnitaryType.eUnitaryType_None;
        }

        public static void SetRead()
        {
            m_hasRead = true;
        }

        public static bool HasRead()
        {
            return m_hasRead;
        }

        public static IEnumerable<CItemInfo> GetOneYuanCurCloths()
        {
            // One slot per clothing position, indexed by the position byte m_anType[2]. Positions
            // with no reward stay null, and the array always has ECLOTHES_POS_NUM entries.
            CItemInfo[] res = new CItemInfo[(int)ECLOTHES_POS_TYPE.ECLOTHES_POS_NUM];
            if (m_itemsDic != null && m_itemsDic.ContainsKey(m_curType))
            {
                CUnitaryBuyInfo info = m_itemsDic[m_curType];
                if (info != null && info.m_listClothesReward != null)
                {
                    for (int i = 0; i < info.m_listClothesReward.Count; i++)
                    {
                        RewardItemElem item = info.m_listClothesReward[i];
                        // Null entries, unknown item IDs, non-cloth items and the WEAR position
                        // are all skipped.
                        if (item == null)
                        {
                            continue;
                        }

                        CItemInfo tempinfo = ItemDataMgr.GetByID(item.m_nItemID);
                        if (tempinfo == null)
                        {
                            continue;
                        }

                        if (!tempinfo.IsCloth())
                            continue;

                        if (tempinfo.m_anType[2] == (byte)ECLOTHES_POS_TYPE.ECLOTHES_POS_WEAR)
                            continue;

                        // A later cloth for the same position replaces an earlier one, so two
                        // rewards both at position 3 leave only the second in slot 3.
                        res[tempinfo.m_anType[2]] = tempinfo;
                    }
                }

            }

            return res;
        }

        // 根据活动前的奖励信息，转化对应奖励
        public static RewardItemAndMoney GetCurOneYuanShowItems()
        {
            // Currency and experience only count when positive. Item rewards are appended before
            // clothes rewards, and list elements are added as they are, nulls included.
            RewardItemAndMoney res = new RewardItemAndMoney();
            if (m_itemsDic != null && m_itemsDic.ContainsKey(m_curType))
            {
                CUnitaryBuyInfo info = m_itemsDic[m_curType];
                if (info != null)
                {
                    if (info.m_nBindMCoin > 0)
                        res.AddNumericalReward(ItemNumerical_Type.MBCoin, info.m_nBindMCoin);
                    if (info.m_nMoney > 0)
                        res.AddNumericalReward(ItemNumerical_Type.Money, info.m_nMoney);
                    if (info.m_nExp > 0)
                        res.AddNumericalReward(ItemNumerical_Type.EXP, info.m_nExp);
                    if (info.m_listItemReward != null && info.m_listItemReward.Count > 0)
                        res.m_ListRewardItems.AddRange(info.m_listItemReward);
                    if (info.m_listClothesReward != null && info.m_listClothesReward.Count > 0)
                        res.m_ListRewardItems.AddRange(info.m_listClothesReward);
                }
            }

            return res;
        }

        public static List<OneYuanItemData> GetCurOneYuanItems()
        {
            // Uses the same order as GetCurOneYuanShowItems: bind coins, money, experience, items,
            // then clothes. Here each reward element is wrapped and null elements are skipped.
            // Example: m_nMoney 50, m_nExp 0 and two items give a MoneyItem followed by two
            // NormalItems.
            List<OneYuanItemData> res = new List<OneYuanItemData>();
            if (m_itemsDic != null && m_itemsDic.ContainsKey(m_curType))
            {
                CUnitaryBuyInfo info = m_itemsDic[m_curType];
                if (info != null)
                {
                    if (info.m_nBindMCoin > 0)
                        res.Add(new BindCoinItem(info.m_nBindMCoin));
                    if (info.m_nMoney > 0)
                        res.Add(new MoneyItem(info.m_nMoney));
                    if (info.m_nExp > 0)
                        res.Add(new ExpItem(info.m_nExp));
                    if (info.m_listItemReward != null && info.m_listItemReward.Count > 0)
                    {
                        for (int i = 0; i < info.m_listItemReward.Count; i++)
                        {
                            if (info.m_listItemReward[i] == null)
                                continue;

                            res.Add(new NormalItem(info.m_listItemReward[i]));
                        }
                    }

                    if (info.m_listClothesReward != null && info.m_listClothesReward.Count > 0)
                    {
                        for (int i = 0; i < info.m_listClothesReward.Count; i++)
                        {
                            if (info.m_listClothesReward[i] == null)
                                continue;

                            res.Add(new ClothItem(info.m_listClothesReward[i]));
                        }
                    }
                }
            }

            return res;
        }    
    }

    public enum EOneYuanItemType
    {
        eItem, //套装
        eCloths, //服装
        eMoney,//艾巴姬
        eBinCoin,//M币
        eExp, //经验
    }

    /// <summary>
    /// The base defaults are 0 and null; kind-specific data is read only through the overrides.
    /// </summary>
    public abstract class OneYuanItemData
    {
        public OneYuanItemData(EOneYuanItemType e)
        {
            ItemType = e;
        }

        /// <summary>
        /// The private setter means only the constructor assigns it, from the value each subclass
        /// passes to base.
        /// </summary>
        public EOneYuanItemType ItemType { get; private set; }

        public virtual int GetValue()
        {
            return 0;
        }

        public virtual int GetDuration()
        {
            return 0;
        }

        public virtual ushort GetCount()
        {
            return 0;
        }

        public virtual uint GetID()
        {
            return 0;
        }

        public virtual IItemBriefInfo GetItemInfo()
        {
            return null;
        }
    }

    /// <summary>
    /// Wraps one reward element. Each getter returns 0 for a null element, and GetValue keeps the
    /// base 0.
    /// </summary>
    public class NormalItem : OneYuanItemData
    {
        RewardItemElem itemInfo;
        public NormalItem(RewardItemElem item)
            : base(EOneYuanItemType.eItem)
        {
            itemInfo = item;
        }

        public override int GetDuration()
        {
            return itemInfo == null ? 0 : (int)itemInfo.m_nMatune;
        }

        public override ushort GetCount()
        {
            return itemInfo == null ? (ushort)0 : itemInfo.m_nCount;
        }

        public override uint GetID()
        {
            return (uint)(itemInfo == null ? 0 : itemInfo.m_nItemID);
        }

        public override IItemBriefInfo GetItemInfo()
        {
            // Returns the reward element itself as its IItemBriefInfo, not a copy.
            return itemInfo;
        }
    }

    /// <summary>
    /// Identical to NormalItem except for its eCloths tag, so the two differ only in what ItemType
    /// reports.
    /// </summary>
    public class ClothItem : OneYuanItemData
    {
        RewardItemElem itemInfo;
        public ClothItem(RewardItemElem item)
            : base(EOneYuanItemType.eCloths)
        {
            itemInfo = item;
        }

        public override int GetDuration()
        {
            return itemInfo == null ? 0 : (int)itemInfo.m_nMatune;
        }

        public override ushort GetCount()
        {
            return itemInfo == null ? (ushort)0 : itemInfo.m_nCount;
        }

        public override uint GetID()
        {
            return (uint)(itemInfo == null ? 0 : itemInfo.m_nItemID);
        }

        public override IItemBriefInfo GetItemInfo()
        {
            return itemInfo;
        }
    }

    /// <summary>
    /// The money, bind coin and experience wrappers override only GetValue, so their count,
    /// duration, ID and item info stay at the base defaults.
    /// </summary>
    public class MoneyItem : OneYuanItemData
    {
        int money;
        public MoneyItem(int m) : base(EOneYuanItemType.eMoney) { money = m; }
        public override int GetValue()
        {
            return money;
        }
    }

    public class BindCoinItem : OneYuanItemData
    {
        int coin;
        public BindCoinItem(int c) : base(EOneYuanItemType.eBinCoin) { coin = c; }
        public override int GetValue()
        {
            return coin;
        }
    }

    public class ExpItem : OneYuanItemData
    {
        int exp;
        public ExpItem(int c) : base(EOneYuanItemType.eExp) { exp = c; }
        public override int GetValue()
        {
            return exp;
        }
    }

    
}
