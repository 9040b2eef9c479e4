/*
 * Drives a month card panel whose open, renew and daily claim actions each round-trip through the
 * server. Start registers a handler for the info reply and for the success and failure of each
 * action. The info handler redraws from the static MonthCardData, where m_MonthCardState 0, 1 or 2
 * selects the layout and button states. Each send method pairs NetworkMgr.SendMsg with
 * MsgWaitMgr.StartWaiting on the success and failure types that Start listens for. Success
 * handlers fill a reward window from MonthCardData amounts, and all failures share ShowError,
 * where code 4 offers a recharge instead.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.MonthCard;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MonthCard;
using LoveDance.Client.Network.SystemSetting;
using UnityEngine;

public class MonthCard_Control : NetMonoBehaviour 
{
	[SerializeField]
	private UILabel m_lblExpriyDate;
	
	[SerializeField]
	private UILabel m_lblButtonText;

	[SerializeField]
	private UIImageButton m_btnDredge;

	[SerializeField]
	private UILabel m_lblGetButtonText;

	[SerializeField]
	private UIImageButton m_btnGetBindintgMCoin;

	[SerializeField]
	private Glob_HelpCtrl m_HelpCtrl;

	[SerializeField]
	private MonthCard_RewardList m_RewardList;

	[SerializeField]
	private UILabel m_OpenMbCount;

	[SerializeField]
	private UILabel m_DailyMbCount;

	[SerializeField]
	private GameObject m_OpenTips;

	[SerializeField]
	private GameObject m_NotOpenTips;

	[SerializeField]
	private UILabel m_lblTimeBottom;

	// Use this for initialization
	void Start () 
	{
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestMonthCardRes, OnGetGrowMonthCardInfo);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DredgeMonthCardSuc, DredgeMonthCardSuc);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DredgeMonthCardFail, ShowError);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RenewMonthCardSuc, RenewMonthCardSuc);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RenewMonthCardFail, ShowError);

		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMonthCardRewardsFail, ShowError);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc, GetGifts);
	}

	void OnGetGrowMonthCardInfo(GameMsgBase msg)
	{
		onUpateMonthCardUI();
	}


	/// <summary>
	/// State 0 sets both buttons and labels directly. Any other state shows the remaining days,
	/// sets the open button for states 1 and 2 only, and hands the claim button to UpdataGetButton.
	/// Reward amounts are refreshed in every case.
	/// </summary>
	void onUpateMonthCardUI()
	{
		if(MonthCardData.m_MonthCardState == 0)
		{
			m_lblExpriyDate.text = SystemTips.GetTipsContent("MonthCard_Unopen");
			m_btnDredge.isEnabled = true;
			m_btnGetBindintgMCoin.isEnabled = false;
			m_lblButtonText.text = SystemTips.GetTipsContent("MonthCard_Open");
			m_lblGetButtonText.text = SystemTips.GetTipsContent("MonthCard_GetReward");
			UIUtils.SetActive(m_OpenTips, false);
			UIUtils.SetActive(m_NotOpenTips, true);
		}
		else
		{
            UIUtils.SetActive(m_OpenTips, true);
            UIUtils.SetActive(m_NotOpenTips, false);
			
            System.DateTime currentTime = CommonFunc.GetDateTimeByInt32From1970(MonthCardData.m_Now);
			Debug.Log("now: " + currentTime);
            System.DateTime endTime = CommonFunc.GetDateTimeByInt32From1970(MonthCardData.m_EndTime);
			Debug.Log("end: " + endTime);
            // TimeSpan.Days keeps only whole days, truncated toward zero. An end 2 days 23 hours
            // after now shows 2, and an end time already passed gives zero or a negative count.
            System.TimeSpan timeSpanDate = endTime - currentTime;
			int day = timeSpanDate.Days;

            m_lblExpriyDate.text = "剩余" + day.ToString() + "天";

			// A state other than 0, 1 or 2 leaves the open button and its label as they were.
			if (MonthCardData.m_MonthCardState == 1)
			{
				m_btnDredge.isEnabled = false;
				m_lblButtonText.text = SystemTips.GetTipsContent("MonthCard_Opened");
			}
			else if (MonthCardData.m_MonthCardState == 2)
			{
				m_btnDredge.isEnabled = true;
				m_lblButtonText.text = SystemTips.GetTipsContent("MonthCard_Renew");
			}
			UpdataGetButton();
		}

        // 初始化奖励列表
		InitItemList();
	}

	void InitItemList()
	{
		UIUtils.LabelShow(m_OpenMbCount, MonthCardData.m_AfterOpenGain);
		UIUtils.LabelShow(m_DailyMbCount, MonthCardData.m_DailyBindMBill);
	}

	/// <summary>
	/// m_GetGift 0 enables claiming and 1 disables it; any other value leaves the button and its
	/// label unchanged.
	/// </summary>
	void UpdataGetButton()
	{
		if(MonthCardData.m_GetGift ==0)//未领奖
		{
			m_btnGetBindintgMCoin.isEnabled = true;
			m_lblGetButtonText.text = SystemTips.GetTipsContent("MonthCard_GetReward");
		}
		else if(MonthCardData.m_GetGift ==1)//已领奖
		{
			m_btnGetBindintgMCoin.isEnabled = false;
			m_lblGetButtonText.text = SystemTips.GetTipsContent("MonthCard_isGet");
		}
	}

	/// <summary>
	/// Only states 0 and 2 open a confirmation; state 1 does nothing. The tip gets an empty first
	/// argument, then the cost m_OpenUseMB and the gain m_AfterOpenGain, so opening and renewing
	/// show the same pair of amounts.
	/// </summary>
	void OnOpenClick()
	{
		string strMmOpen = MonthCardData.m_OpenUseMB.ToString();
		string strMmAfter = MonthCardData.m_AfterOpenGain.ToString();
		if (MonthCardData.m_MonthCardState == 0)
		{
			string strTips = SystemTips.GetTipsContent("MonthCard_SureOpen", string.Empty, strMmOpen, strMmAfter);
			TipsBoxMgr.ShowYesNoTipsBox(strTips, DredgeMonthCard);
		}
		else if(MonthCardData.m_MonthCardState == 2)
		{
			string strTips = SystemTips.GetTipsContent("MonthCard_SureRenew", string.Empty, strMmOpen, strMmAfter);
			TipsBoxMgr.ShowYesNoTipsBox(strTips, RenewMonthCard);
		}
	}

	void DredgeMonthCard()
	{
		GameMsg_C2S_DredgeMonthCard msg = new GameMsg_C2S_DredgeMonthCard();
		NetworkMgr.SendMsg(msg);
		// The wait is keyed to the same success and failure types that Start routes to
		// DredgeMonthCardSuc and ShowError.
		MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_DredgeMonthCardSuc, GameMsgType.MSG_S2C_DredgeMonthCardFail);
	}

	void DredgeMonthCardSuc(GameMsgBase msg)
	{
		// The reward window lists the item reward plus bound currency and gold from the dredge
		// fields, each amount cast to uint.
		RewardWndParam rewardWndParam = new RewardWndParam();
		rewardWndParam.m_type = RewardWndType.DredgeMonthCardReward;
		rewardWndParam.SetReward(MonthCardData.m_DredgeReward);
		rewardWndParam.AddMoney(Money_Type.MBbind, (uint)MonthCardData.m_DredgeBindMBill);
		rewardWndParam.AddMoney(Money_Type.GoldCoin, (uint)MonthCardData.m_DredgeMoney);
		UIMgr.ShowUISync(UIFlag.ui_reward, rewardWndParam);
	}

	void ShowError(GameMsgBase msg)
	{
		// Codes 0, 1, 2, 3 and 5 each select an OK tip. Code 4 instead asks whether to recharge
		// and returns, so no OK box follows; any other code selects no key.
		string strTips = string.Empty;
		if (MonthCardData.m_errorTypes == 0)
		{
			strTips = SystemTips.GetTipsContent("MonthCard_OpenErrorOne");
		}
		else if (MonthCardData.m_errorTypes == 3)
		{
			strTips = SystemTips.GetTipsContent("MonthCard_OpenErrorTwo");
		}
		else if (MonthCardData.m_errorTypes == 4)
		{
			string strGoTips = SystemTips.GetTipsContent("Goods_AskForCharge");
			string strYesTips = SystemTips.GetTipsContent("All_Recharge");
			TipsBoxMgr.ShowYesNoTipsBox(strGoTips, strYesTips, AskForCharge);
			return;
		}
		else if (MonthCardData.m_errorTypes == 2)
		{
			strTips = SystemTips.GetTipsContent("MonthCard_OpenErrorFour");
		}
		else if (MonthCardData.m_errorTypes == 5)
		{
			strTips = SystemTips.GetTipsContent("MonthCard_OpenErrorFive");
		}
		else if (MonthCardData.m_errorTypes == 1)
		{
			strTips = SystemTips.GetTipsContent("MonthCard_OpenErrorSix");
		}
		TipsBoxMgr.ShowOKTipsBox(strTips);
	}

	void AskForCharge()
	{
		FunctionSwitch rechargeswitch = FunctionSwitch.Recharge;
		// Recharge goes ahead only when both the function switch and the charge setting are on;
		// otherwise a not-open tip is shown.
		if(!(SystemManager.SysMgr.GetFunctionState(rechargeswitch) && SystemSetting.IsOpenCharge()))
		{
			TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Recharge_RechargeNotOpen"));
			return;
		}
		MainLogic.RequestRecharge();
	}

	void RenewMonthCard()
	{
		GameMsg_C2S_RenewMonthCard msg = new GameMsg_C2S_RenewMonthCard();
		NetworkMgr.SendMsg(msg);
		MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RenewMonthCardSuc, GameMsgType.MSG_S2C_RenewMonthCardFail);
	}

	void RenewMonthCardSuc(GameMsgBase msg)
	{
		RewardWndParam rewardWndParam = new RewardWndParam();
		rewardWndParam.m_type = RewardWndType.RenewMonthCardReward;
		// Renewal shows the same dredge reward fields as opening; only the window type differs.
		rewardWndParam.SetReward(MonthCardData.m_DredgeReward);
		rewardWndParam.AddMoney(Money_Type.MBbind, (uint)MonthCardData.m_DredgeBindMBill);
		rewardWndParam.AddMoney(Money_Type.GoldCoin, (uint)MonthCardData.m_DredgeMoney);
		UIMgr.ShowUISync(UIFlag.ui_reward, rewardWndParam);
	}

	void OnClickGetGifts()
	{
		GameMsg_C2S_GetMonthCardRewards msg = new GameMsg_C2S_GetMonthCardRewards();
		NetworkMgr.SendMsg(msg);
		MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc, GameMsgType.MSG_S2C_GetMonthCardRewardsFail);
	}

	void GetGifts(GameMsgBase msg)
	{
		RewardWndParam rewardWndParam = new RewardWndParam();
		rewardWndParam.m_type = RewardWndType.GetMonthCardReward;
		// The daily claim uses the m_Daily* fields; m_DailyBindMBill is also the per-day amount
		// that InitItemList displays.
		rewardWndParam.SetReward(MonthCardData.m_DailyReward);
		rewardWndParam.AddMoney(Money_Type.MBbind, (uint)MonthCardData.m_DailyBindMBill);
		rewardWndParam.AddMoney(Money_Type.GoldCoin, (uint)MonthCardData.m_DailyMoney);
		UIMgr.ShowUISync(UIFlag.ui_reward, rewardWndParam);
	}

	void OnShowRule()
	{
		// Passes null as the first help argument and the rule text as the second, then shows the
		// help.
		m_HelpCtrl.SetHelp(null, MonthCardData.m_RuleText);
		m_HelpCtrl.Show();
	}
}
