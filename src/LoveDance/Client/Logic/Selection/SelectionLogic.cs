/*
 * Registers handlers for the selection info reply and the save-cloth reply and copies their
 * contents into SelectionData and SelectionFriendsData. The info handler matches the server time
 * to a configured period, stores the cloth, friend lists, costs and daily counts, and ends with
 * SelectionData.RefreshVipInfo so the derived counts reflect the new values. The save handler
 * either stores the saved clothes or shows an error tip, then closes the item pick window.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Data;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Selection;
using System;
using System.Collections.Generic;

namespace LoveDance.Client.Logic.Selection
{
	public class SelectionLogic : BaseLogic
	{
		public SelectionLogic(NetMsgObserver netObserver)
			: base(netObserver)
		{
		}

		public override void RegistNetMessage()
		{
			base.RegistNetMessage();
			// Both handlers are bound to this observer when base registration runs.
			NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestSelectionInfoRes, OnGetSelectionInfoRes);
			NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_SaveClothRes, OnGetSelectionGameSaveClothRes);
		}

		public static SelectionLogic CreatLogic(NetMsgObserver netObserver)
		{
			return new SelectionLogic(netObserver);
		}

		private void OnGetSelectionInfoRes(GameMsgBase msg)
		{
			GameMsg_S2C_RequestSelectionInfoRes info = msg as GameMsg_S2C_RequestSelectionInfoRes;
			if (info == null)
			{
				return;
			}
			// The server's time, read as seconds since 1970, decides the period rather than the
			// local clock.
			DateTime now = CommonFunc.GetDateTimeByUnsignedInt32From1970(info.m_Time);
			Dictionary<uint, SelectionTimeInfo> timeDic = StaticData.SelectionTimeMgr.SelectionTimeDic;
			SelectionTimeInfo curTimeInfo = null;
			uint curPeriod = 0;
			// Every period whose start to end window, ends included, contains the server time sets
			// curPeriod; if windows overlap, the last match in dictionary order wins. Zero is left
			// to mean no match.
			foreach (KeyValuePair<uint, SelectionTimeInfo> pair in timeDic)
			{
				curTimeInfo = pair.Value;
				if (now >= curTimeInfo.Startime && now <= curTimeInfo.Endtime)
				{
					curPeriod = curTimeInfo.Period;
				}
			}
			if (curPeriod != 0)
			{
				SelectionData.InitSelectionInfo(curPeriod);
				SelectionData.IsInActivityTime = true;
			}
			else
			{
				SelectionData.IsInActivityTime = false;
			}

			// The lists and cloth dictionary are taken by reference from the message, not copied.
			SelectionFriendsData.m_PraiseFriendList = info.m_PraiseFriendList;
			SelectionFriendsData.m_PresentFriendList = info.m_PresentFriendList;
			SelectionData.m_CurSelectionClothList = info.m_RankingInfo.m_SelectionClothList;

			SelectionData.m_BuyPraiseCost = StaticData.SelectionExtraMgr.BuyPraiseCost;
			SelectionData.m_BuyRefreshCost = StaticData.SelectionExtraMgr.BuyRefreshCost;
			SelectionDailyInfo dailyInfo = info.m_DailyInfo;
			SelectionData.m_DailyPraiseCount = dailyInfo.m_nDayPraiseCount;
			SelectionData.m_DailyRefreshCount = dailyInfo.m_nDayRefreshCount;
			// Called last because it reads the daily counts just stored and the current VIP state.
			SelectionData.RefreshVipInfo();
		}

		private void OnGetSelectionGameSaveClothRes(GameMsgBase msg)
		{
			GameMsg_S2C_Selection_SaveClothRes info = msg as GameMsg_S2C_Selection_SaveClothRes;
			if (info != null)
			{
				// An error code of 0 means success, so only then is the saved cloth set stored.
				if (info.m_nError == 0)
				{
					SelectionData.m_CurSelectionClothList = info.m_SelectionClothList;
				}
				else
				{
					// The tip key is built from the error code, e.g. error 2 reads
					// "Selection_SaveCloth_2".
					string tips = Data.Tips.SystemTips.GetTipsContent("Selection_SaveCloth_" + info.m_nError);
					TipsBoxControl.ShowOKTipsBox(tips, null);
				}
				
				// The pick window is closed after both success and failure.
				UIWnd wnd = UIMgr.GetUIWnd(UIFlag.ui_itembagpick);
				UIMgr.CloseUI(wnd);
			}
		}
	}

	
}
