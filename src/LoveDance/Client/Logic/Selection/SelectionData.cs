/*
 * Holds the client's static state for the selection activity and the rules that act on it.
 * SelectionLogic fills the period, cloth list, friend lists, costs and daily praise and refresh
 * counts from the server reply, then calls RefreshVipInfo, which turns those counts into free and
 * buyable uses. OnClickPraise reads those remaining counts to either send a praise at once or ask
 * the player to pay first. Paging helpers slice the ranking reward and exchange lists for the UI,
 * and the check and reward helpers read the main player's items, currency and the static reward
 * table.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.Selection;

namespace LoveDance.Client.Logic.Selection
{
	public class SelectionData
	{

		/// <summary>
		/// Source list that GetExchangListBytePage slices into pages.
		/// </summary>
		public static List<SelectionMallExchangeInfo> m_ExchangeInfoList = new List<SelectionMallExchangeInfo>();
		/// <summary>
		/// Ranking rewards paged by GetCurrentPageData; TotalCount is its length.
		/// </summary>
		public static List<SelectionRankingRewardInfo> CurRankingRewardList = new List<SelectionRankingRewardInfo>();

		public static int TotalCount
		{
			get
			{
				return CurRankingRewardList.Count;
			}
		}

		/// <summary>
		/// Starts as the entry with key 1 in the static time table; InitSelectionInfo replaces it
		/// with the period SelectionLogic finds for the server time.
		/// </summary>
		public static SelectionTimeInfo m_TimeInfo = StaticData.SelectionTimeMgr.SelectionTimeDic[1];
		/// <summary>
		/// Cloth type to item ID entered in the activity; null or empty means not signed up, as
		/// IsSignedUp checks. Replaced by the server info reply and by a successful save reply.
		/// </summary>
		public static Dictionary<ItemCloth_Type, uint> m_CurSelectionClothList = null;
		public static bool IsSignedUp
		{
			get
			{
				return m_CurSelectionClothList != null && m_CurSelectionClothList.Count > 0;
			}
		}

		public static uint OwnHeartCount
		{
			get
			{
				// Hearts are the main player's total count of item CommonDef.SELECTION_BIXIN_ID
				// across all held stacks.
				return CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount(CommonDef.SELECTION_BIXIN_ID);
			}
		}
		public static bool IsFirstInJudge = true;
		public static bool IsInActivityTime = true;
		/// <summary>
		/// Praises and refreshes already used as reported by the server; RefreshVipInfo derives the
		/// remaining free and buyable uses from these two counts.
		/// </summary>
		public static uint m_DailyPraiseCount = 0;
		public static uint m_DailyRefreshCount = 0;
		/// <summary>
		/// Looked up by VIP level in RefreshVipInfo and read only while the player is VIP.
		/// </summary>
		private static SelectionVipInfo m_VipInfo = null;
		private static int m_RefreshFreeCount = 0;
		public static int RefreshFreeCount
		{
			get
			{
				return m_RefreshFreeCount;
			}
			set
			{
				// Negative values are clamped to zero so a derived remainder never shows as a
				// negative free count.
				if (value < 0) value = 0;
				m_RefreshFreeCount = value;
			}
		}
		public static BuyCost m_BuyRefreshCost = new BuyCost();
		public static uint m_BuyRefreshCount = 0;
		private static int m_PraiseFreeCount = 0;
		public static int PraiseFreeCount
		{
			get
			{
				return m_PraiseFreeCount;
			}
			set
			{
				if (value < 0) value = 0;
				m_PraiseFreeCount = value;
			}
		}
		public static BuyCost m_BuyPraiseCost = new BuyCost();
		public static uint m_BuyPraiseCount = 0;


		/// <summary>
		/// Recomputes the remaining counts first so the choice below uses the latest daily counts
		/// and VIP level.
		/// </summary>
		public static void OnClickPraise(uint roleId, bool isSpecial)
		{
			PraiseParam param = new PraiseParam(roleId, isSpecial);
			RefreshVipInfo();
			if (PraiseFreeCount > 0)
			{
				PraisePlayer(param);
			}
			else
			{
				// With no free praise and no buyable praise left, the click does nothing.
				if (m_BuyPraiseCount > 0)
				{
					string moneyType = SystemTips.GetTipsContent("Money_Type_" + (byte)m_BuyPraiseCost.moneyType);
					uint cost = m_BuyPraiseCost.cost;
					// The tip shows the money type name, the per-praise cost and the remaining
					// buyable count; PraisePlayer runs with param only if the player picks yes.
					TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("SelectionPraiseFreeCountOver", moneyType, cost, m_BuyPraiseCount), PraisePlayer, param);
				}
			}
		}

		private static void PraisePlayer(object obj)
		{
			PraiseParam param = obj as PraiseParam;
			SelectionMsgSender.SendPraiseMsg(param.roleId, param.isSpecial);
			// Only a normal praise blocks on MSG_S2C_Selection_PraiseRes; a special praise is sent
			// without waiting for a reply.
			if (!param.isSpecial)
			{
				MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_Selection_PraiseRes);
			}
		}

		/// <summary>
		/// Bundles both values so they fit through the tips box callback, which passes a single
		/// object.
		/// </summary>
		private class PraiseParam
		{
			public uint roleId;
			public bool isSpecial;

			public PraiseParam(uint roleId, bool isSpecial)
			{
				this.roleId = roleId;
				this.isSpecial = isSpecial;
			}
		}

		/// <summary>
		/// Derives free and buyable praise and refresh counts from the daily counts and the static
		/// limits; only a VIP with a matching VIP entry gets buyable uses.
		/// </summary>
		public static void RefreshVipInfo()
		{
			uint vipLevel = CommonLogicData.MainPlayer.RoleAttr.VIPLevel;
			bool isVip = CommonLogicData.MainPlayer.RoleAttr.IsVIP;
			if (isVip)
			{
				m_VipInfo = StaticData.SelectionVipMgr.GetSelectionVipInfoByVipLevel(vipLevel);
			}

			if (isVip && m_VipInfo != null)
			{
				// Example: PraiseFreeLimit 3, BuyPraiseLimit 10. Daily count 2 gives 1 free and 10
				// buyable; daily count 5 gives 0 free and 10 - (5 - 3) = 8 buyable, since paid
				// praises past the free limit use up the buy allowance.
				if (m_DailyPraiseCount <= StaticData.SelectionExtraMgr.PraiseFreeLimit)
				{
					PraiseFreeCount = (int)(StaticData.SelectionExtraMgr.PraiseFreeLimit - m_DailyPraiseCount);
					m_BuyPraiseCount = m_VipInfo.BuyPraiseLimit;
				}
				else
				{
					PraiseFreeCount = 0;
					m_BuyPraiseCount = (uint)((int)m_VipInfo.BuyPraiseLimit - (int)(m_DailyPraiseCount - StaticData.SelectionExtraMgr.PraiseFreeLimit));
				}

				// Refresh counts follow the same rule as praise counts, using the refresh limits.
				if (m_DailyRefreshCount <= StaticData.SelectionExtraMgr.RefreshFreeLimit)
				{
					RefreshFreeCount = (int)(StaticData.SelectionExtraMgr.RefreshFreeLimit - m_DailyRefreshCount);
					m_BuyRefreshCount = m_VipInfo.BuyRefreshLimit;
				}
				else
				{
					RefreshFreeCount = 0;
					m_BuyRefreshCount = (uint)((int)m_VipInfo.BuyRefreshLimit - (int)(m_DailyRefreshCount - StaticData.SelectionExtraMgr.RefreshFreeLimit));
				}
			}
			else
			{
				// Non-VIP players, or VIP levels without an entry, get only the free remainder and
				// no purchases.
				PraiseFreeCount = (int)(StaticData.SelectionExtraMgr.PraiseFreeLimit - m_DailyPraiseCount);
				RefreshFreeCount = (int)(StaticData.SelectionExtraMgr.RefreshFreeLimit - m_DailyRefreshCount);
				m_BuyPraiseCount = 0;
				m_BuyRefreshCount = 0;
			}
		}

		/// <summary>
		/// Pages are zero-based. Example with 25 rewards and pageSize 10: page 1 gives indices 10
		/// to 19; page 2 gives 20 to min(29, 24) = 24, five items; page 3 starts past the end and
		/// returns an empty list.
		/// </summary>
		public static List<SelectionRankingRewardInfo> GetCurrentPageData(int currentPage, int pageSize)
		{
			List<SelectionRankingRewardInfo> listData = new List<SelectionRankingRewardInfo>();
			int startIndex = 0;
			int endIndex = 0;
			startIndex = currentPage * pageSize;
			endIndex = ((currentPage + 1) * pageSize - 1);
			endIndex = endIndex < TotalCount - 1 ? endIndex : TotalCount - 1;
			for (int i = startIndex; i <= endIndex; i++)
			{
				listData.Add(CurRankingRewardList[i]);
			}
			return listData;
		}

		/// <summary>
		/// Sets the current period's time info from the static table.
		/// </summary>
		public static void InitSelectionInfo(uint period)
		{
			m_TimeInfo = StaticData.SelectionTimeMgr.GetSelectionTimeInfoByPeriod(period);
		}

		/// <summary>
		/// A null list gives null, not an empty dictionary; null entries are skipped and the first
		/// entry of each cloth type wins over later duplicates.
		/// </summary>
		public static Dictionary<ItemCloth_Type, uint> ParseClothDic(List<ClothGroupItemInfo> clothList)
		{
			Dictionary<ItemCloth_Type, uint> retDic = null;
			if (clothList != null)
			{
				retDic = new Dictionary<ItemCloth_Type, uint>();
				ClothGroupItemInfo clothInfo = null;
				ItemCloth_Type clothType = ItemCloth_Type.ItemCloth_Type_Begin;
				for (int i = 0; i < clothList.Count; i++)
				{
					clothInfo = clothList[i];
					if (clothInfo != null)
					{
						clothType = (ItemCloth_Type)clothInfo.m_nType;
						if (!retDic.ContainsKey(clothType))
						{
							retDic.Add(clothType, clothInfo.m_nItemID);
						}
					}
				}
			}
			return retDic;
		}

		/// <summary>
		/// Example with 25 entries and count 10: there are 3 pages, a request for page 5 is clamped
		/// to page 2 and returns indices 20 to 24.
		/// </summary>
		public static List<SelectionMallExchangeInfo> GetExchangListBytePage(int page, int count)
		{
			List<SelectionMallExchangeInfo> retList = new List<SelectionMallExchangeInfo>();
			int total = m_ExchangeInfoList.Count;
			int pageCount = total / count;
			if (total % count > 0) pageCount += 1;
			// An empty list still counts as one page, so page clamps to 0 and the loop breaks at
			// once, returning an empty list.
			if (pageCount == 0) pageCount = 1;
			if (page >= pageCount) page = pageCount - 1;
			for (int i = (page) * count; i < (page) * count + count; i++)
			{
				if (i >= 0 && i < total)
				{
					retList.Add(m_ExchangeInfoList[i]);
				}
				else
				{
					break;
				}
			}
			return retList;
		}

		/// <summary>
		/// 检查是否有装备物品
		/// </summary>
		/// <param name="itemID"></param>
		/// <returns></returns>
		public static bool CheckAlreadyHave(uint itemID)
		{
			bool ret = false;
			PlayerBase playerBase = CommonLogicData.MainPlayer;
			if (playerBase != null && playerBase.RoleItem != null)
			{
				CItemBase item = playerBase.RoleItem.GetItemByType(itemID);
				if (item != null && item.IsEquip() && item.Matune == -1)
				{
					ret = true;
				}
			}
			return ret;
		}

		/// <summary>
		/// 检查是否可兑换
		/// </summary>
		/// <param name="exchangeInfo"></param>
		/// <returns></returns>
		public static bool CheckCanExchange(SelectionMallExchangeInfo exchangeInfo)
		{
			// Starts true and any shortfall clears it; every requirement is still read. With no
			// main player or item container, nothing is checked and the result stays true.
			bool canExchange = true;
			PlayerBase playerBase = CommonLogicData.MainPlayer;
			if (playerBase != null && playerBase.RoleItem != null)
			{
				//物品数量不足
				for (int i = 0; i < exchangeInfo.m_ListRequestItem.Count; i++)
				{
					uint totalCount = playerBase.RoleItem.GetAllItemTotalCount(exchangeInfo.m_ListRequestItem[i].m_nItemID);
					if (totalCount < exchangeInfo.m_ListRequestItem[i].m_nCount)
					{
						canExchange = false;
					}
				}

				//货币数量不足
				uint havaCount = 0;
				// Each currency is checked only when the entry asks for a nonzero amount:
				// m_nMBCount against Pt, m_nBindMBCount against PtBind, m_nGoldCoin against Money.
				if (exchangeInfo.m_nMBCount > 0)
				{
					havaCount = playerBase.RoleAttr.Pt;
					if (havaCount < exchangeInfo.m_nMBCount)
					{
						canExchange = false;
					}
				}
				if (exchangeInfo.m_nBindMBCount > 0)
				{
					havaCount = playerBase.RoleAttr.PtBind;
					if (havaCount < exchangeInfo.m_nBindMBCount)
					{
						canExchange = false;
					}
				}
				if (exchangeInfo.m_nGoldCoin > 0)
				{
					havaCount = playerBase.RoleAttr.Money;
					if (havaCount < exchangeInfo.m_nGoldCoin)
					{
						canExchange = false;
					}
				}
			}
			return canExchange;
		}

		/// <summary>
		/// Builds the reward window data for one praise milestone, folding all of its rewards into
		/// a single reward group.
		/// </summary>
		public static RewardWithVipWndParam GetShowRewardData(SelectionPraiseRewardParam param)
		{
			string title = SystemTips.GetTipsContent("RewardWithVip_Title");
			string desc = SystemTips.GetTipsContent("RewardWithVip_Content");
			byte titleTxt = (byte)RewardWithVip_Title.SelectionPraise;
			RewardWithVipWndParam ret = new RewardWithVipWndParam(title, desc, titleTxt);
			RewardItemAndMoney reward = new RewardItemAndMoney();
			List<object> rewards = param.Rewards;
			for (int i = 0; i < rewards.Count; i++)
			{
				// Numeric rewards are summed by coin type; item rewards are added to the item list
				// as RewardItemElem; any other object in the list is skipped.
				if (rewards[i] is INumericalInfo)
				{
					INumericalInfo numInfo = rewards[i] as INumericalInfo;
					reward.AddNumericalReward(numInfo.CoinType, numInfo.Value);
				}
				else if (rewards[i] is IItemBriefInfo)
				{
					reward.m_ListRewardItems.Add(rewards[i] as RewardItemElem);
				}
			}

			ret.SetReward(new List<RewardItemAndMoney>() { reward });
			return ret;
		}

		public static void ShowReward()
		{
			Dictionary<uint, SelectionPraiseRewardParam> rewardDic = StaticData.SelectionPraiseCountMgr.SelectionPraiseRewardDic;
			// A window appears only when the daily praise count exactly equals a key of the static
			// reward table, e.g. a key of 10 shows its rewards only while m_DailyPraiseCount is
			// 10.
			if (rewardDic.ContainsKey(m_DailyPraiseCount))
			{
				SelectionPraiseRewardParam param = null;
				rewardDic.TryGetValue(m_DailyPraiseCount, out param);
				RewardWithVipWndParam rewardData = GetShowRewardData(param);
				UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, rewardData);
			}
		}

	}
}
