/*
 * Loads the selection-event tables from an XQFileStream and answers filtered lookups over them.
 * Each Load returns false without reading when the file is null or not open. The table-shaped
 * managers hand parsing to the inherited _Load, which fills a dictionary or a list. Their lookups
 * filter those rows by period or shop type and by the main player's sex, and write per-player
 * values onto the shared rows before returning them. SelectionExtraMgr reads a fixed sequence of
 * values itself and also sets two global IDs in CommonDef. Load must run before any lookup, or
 * lookups return empty lists or null.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Selection
{
    /// <summary>
    /// Keeps gift rows keyed by gift ID for lookup, and also in a list for enumeration. The list is
    /// filled from the dictionary after the load, so its order follows the dictionary's enumeration
    /// order.
    /// </summary>
    public class SelectionGiftMgr : StaticDataMgrBase
    {
        private Dictionary<uint, SelectionGiftInfo> m_SelectionGiftDic = new Dictionary<uint, SelectionGiftInfo>();
        public List<SelectionGiftInfo> SelectionGiftList = new List<SelectionGiftInfo>();

        public bool Load(XQFileStream file)
        {
            bool bRet = false;
            if (file != null && file.IsOpen())
            {
                m_SelectionGiftDic.Clear();
                _Load<SelectionGiftInfo>(file, m_SelectionGiftDic);
                
                foreach (KeyValuePair<uint, SelectionGiftInfo> pair in m_SelectionGiftDic)
                {
                    SelectionGiftList.Add(pair.Value);
                }

                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Returns null when the ID is absent, because TryGetValue leaves info at its default.
        /// </summary>
        public SelectionGiftInfo GetSelectionGiftInfoByGiftID(uint giftId)
        {
            SelectionGiftInfo info = null;
            m_SelectionGiftDic.TryGetValue(giftId, out info);
            return info;
        }
    }

    public class SelectionPraiseRankingRewardMgr : StaticDataMgrBase
    {
        public List<SelectionRankingRewardInfo> PraiseRankingRewardList = new List<SelectionRankingRewardInfo>();

        public bool Load(XQFileStream file)
        {
            bool bRet = false;
            if (file != null && file.IsOpen())
            {
                _Load<SelectionRankingRewardInfo>(file, PraiseRankingRewardList);
                bRet = true;
            }
            return bRet;
        }
        /// <summary>
        /// Builds a new list of the rows whose Period equals period, but the rows are the table's
        /// own objects. m_RewardInfoList is overwritten on them with the female or male view for
        /// the current main player, so the change persists for later callers. A sex that is neither
        /// Female nor Male keeps whatever m_RewardInfoList already held. When no row matches, the
        /// result is an empty list.
        /// </summary>
        public List<SelectionRankingRewardInfo> GetPraiseRankingRewardByPeriod(uint period)
        {
            List<SelectionRankingRewardInfo> rewardList = new List<SelectionRankingRewardInfo>();

            SelectionRankingRewardInfo info = null;
            Sex_Type sexType = Logic.CommonLogicData.MainPlayer.RoleAttr.SexType;
            // count is 0 when the list is null, so the loop is skipped and an empty list comes
            // back.
            for (int i = 0, count = PraiseRankingRewardList != null ? PraiseRankingRewardList.Count : 0; i < count; i++)
            {
                info = PraiseRankingRewardList[i];
                if (info != null && info.Period == period)
                {
                    if (sexType == Sex_Type.Female)
                    {
                        info.m_RewardInfoList = info.ViewFemaleReward;
                    }
                    else if (sexType == Sex_Type.Male)
                    {
                        info.m_RewardInfoList = info.ViewMaleReward;
                    }
                    rewardList.Add(info);
                }
            }

            return rewardList;
        }
    }

    public class SelectionPresentRankingRewardMgr : StaticDataMgrBase
    {
        public List<SelectionRankingRewardInfo> PresentRankingRewardList = new List<SelectionRankingRewardInfo>();
        public bool Load(XQFileStream file)
        {
            bool bRet = false;
            if (file != null && file.IsOpen())
            {
                _Load<SelectionRankingRewardInfo>(file, PresentRankingRewardList);
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Uses the same period and sex selection as the praise manager, over the present ranking
        /// table. The matched rows are shared objects whose m_RewardInfoList is rewritten.
        /// </summary>
        public List<SelectionRankingRewardInfo> GetPresentRankingRewardByPeriod(uint period)
        {
            List<SelectionRankingRewardInfo> rewardList = new List<SelectionRankingRewardInfo>();

            SelectionRankingRewardInfo info = null;
            Sex_Type sexType = Logic.CommonLogicData.MainPlayer.RoleAttr.SexType;
            for (int i = 0, count = PresentRankingRewardList != null ? PresentRankingRewardList.Count : 0; i < count; i++)
            {
                info = PresentRankingRewardList[i];
                if( info != null && info.Period == period)
                {
                    if (sexType == Sex_Type.Female)
                    {
                        info.m_RewardInfoList = info.ViewFemaleReward;
                    }
                    else if (sexType == Sex_Type.Male)
                    {
                        info.m_RewardInfoList = info.ViewMaleReward;
                    }
                    rewardList.Add(info);
                }
            }

            return rewardList;
        }
    }

    public class SelectionMallExchangeMgr : StaticDataMgrBase
    {
        public List<SelectionMallExchangeInfo> MallExchangeList = new List<SelectionMallExchangeInfo>();

        public bool Load(XQFileStream file)
        {
            bool bRet = false;
            if (file != null && file.IsOpen())
            {
                _Load<SelectionMallExchangeInfo>(file, MallExchangeList);
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Returns a new list of the rows for the given shop type that the main player may see,
        /// each with m_nAlreadyHave refreshed from SelectionData on the shared row.
        /// </summary>
        public List<SelectionMallExchangeInfo> GetMallExchangeListByType(SelectionShopType type)
        {
            List<SelectionMallExchangeInfo> exchangeList = new List<SelectionMallExchangeInfo>();

            SelectionMallExchangeInfo info = null;
            for (int i = 0, count = MallExchangeList != null ? MallExchangeList.Count : 0; i < count; i++)
            {
                info = MallExchangeList[i];
                if (info != null && info.m_ShopType == type)                    //类型匹配
                {
                    // A row matches when its sex equals the main player's or when its sex value is
                    // 0, so zero-sex rows appear for every player.
                    if (info.m_nSex == Logic.CommonLogicData.MainPlayer.RoleAttr.SexType || (byte)info.m_nSex == 0)
                    {
                        /// 检查是否已经拥有过该物品
                        info.m_nAlreadyHave = Logic.Selection.SelectionData.CheckAlreadyHave(info.m_ExchangeItem.m_nItemID);

                        exchangeList.Add(info);
                    }
                }
            }

            /// 如果有已拥有的物品则将其排在shop的末尾
            exchangeList.Sort
            (
                (a, b) => (a.m_nAlreadyHave ? 1 : 0).CompareTo(b.m_nAlreadyHave ? 1 : 0)
            );

            // After the sort, flags false, true, false give keys 0, 1, 0, so the owned row ends
            // last. List.Sort is not stable, so rows with equal flags may not keep their table
            // order.
            return exchangeList;
        }

    }

    /// <summary>
    /// Price pair parsed by SelectionExtraMgr: which currency is charged, and how much.
    /// </summary>
    public class BuyCost
    {
        public Money_Type moneyType;
        public uint cost;
    }

    /// <summary>
    /// Unlike the other managers, this one does not derive from StaticDataMgrBase and reads its
    /// values field by field. The defaults 3 and 10 remain only when Load is not run or the file
    /// fails the open check.
    /// </summary>
    public class SelectionExtraMgr
    {
        public uint RefreshFreeLimit = 3;
        public uint PraiseFreeLimit = 10;
        public BuyCost BuyPraiseCost = new BuyCost();
        public BuyCost BuyRefreshCost = new BuyCost();

        public bool Load(XQFileStream file)
        {
            bool bRet = false;
            if (file != null && file.IsOpen())
            {
                // Reads must follow the file layout exactly: a ushort consumed first, two ushort
                // limits, two cost strings, then two uint IDs. Any change in order shifts every
                // later value.
                uint count = file.ReadUShort();
                RefreshFreeLimit = file.ReadUShort();
                PraiseFreeLimit = file.ReadUShort();

                string temp = file.ReadString();
                // Each cost string has the form currency|amount, so "1|20" gives moneyType
                // (Money_Type)1 and cost 20. A string without '|' throws IndexOutOfRangeException
                // and a non-numeric part throws FormatException, so Load does not return.
                string[] splits = temp.Split('|');
                uint val = Convert.ToUInt32(splits[0]);
                BuyPraiseCost.moneyType = (Money_Type)val;
                BuyPraiseCost.cost = Convert.ToUInt32(splits[1]);

                temp = file.ReadString();
                splits = temp.Split('|');
                val = Convert.ToUInt32(splits[0]);
                BuyRefreshCost.moneyType = (Money_Type)val;
                BuyRefreshCost.cost = Convert.ToUInt32(splits[1]);

                // Writes into static CommonDef fields, so loading this table changes IDs that are
                // read globally.
                CommonDef.SELECTION_XYB_ID = file.ReadUInt();

                CommonDef.SELECTION_BIXIN_ID = file.ReadUInt();

                bRet = true;
            }
            return bRet;
        }
    }
}
