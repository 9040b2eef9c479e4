/*
 * Runs the world screen's shortcut bar of feature icons. For each feature it uses function
 * switches, unlock state and cached activity data to decide whether the icon shows, whether it
 * carries a red dot, and which icon plays the promotional particle. RefreshShortCutArea is the
 * full pass: it resets the shared counters and particle state, runs each per-feature effect
 * method, then InitMainCut, and finally lays out the three grids. Server replies registered in
 * Start and Messenger events hooked in OnEnable rerun single effect methods. Click handlers either
 * open a window at once or send a request whose reply handler opens it. The menu toggle tweens the
 * content between expanded and collapsed, and the tween's completion reruns the refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Logic.CatTreasure;
using LoveDance.Client.Logic.DiamondLeague;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.LoveFund;
using LoveDance.Client.Logic.LuckyToFlip;
using LoveDance.Client.Logic.LWStar;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.MagicArray;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Logic.MonthCard;
using LoveDance.Client.Logic.GrowMonthCard;
using LoveDance.Client.Logic.OneYuan;
using LoveDance.Client.Logic.Puzzle;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Logic.StarLevel;
using LoveDance.Client.Logic.StarMentor;
using LoveDance.Client.Logic.StarShow;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.VIP;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Network.Charge;
using LoveDance.Client.Network.LuckyToFlip;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Network.Player;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Network.VIP;
using UnityEngine;

public class WorldUI_ShortCut : NetMonoBehaviour
{
	/// <summary>
	/// Records which icon currently holds the promotional particle. SetRechargeBtn and the
	/// cumulative and daily blocks of RefreshShortCutArea leave one of these values in
	/// m_ShowParticle, and each later step checks the value left by earlier ones before it plays
	/// its own particle.
	/// </summary>
	public enum ParticleHit
	{
		None = 0,
		FirstRecharge = 1,
		OneYuanBuy = 2,
		FirstCutOff = 3,
		TotalRecharge = 4,
		TotalConsume = 5,
		SecondCutOff = 6,
		DailyConsume = 7,
		Max = 8
	}

	[SerializeField]
	private UIGrid m_HorizontalGrid;

	[SerializeField]
	private UIGrid m_VerticleGrid;

	[SerializeField]
	private UIGrid m_SecondHorizontalGrid;

	[SerializeField]
	private ShowEffectControl m_MagicArrayEffectCtrl;

	[SerializeField]
	private ShowEffectControl m_StarShowEffectCtrl;

	[SerializeField]
	private ShowEffectControl m_ActivityEffectCtrl;

	[SerializeField]
	private ShowEffectControl m_WelfareEffectCtrl;

	[SerializeField]
	private ShowEffectControl m_PuzzleEffectCtrl;

	[SerializeField]
	private ShowEffectControl m_CatTreasureEffectCtrl;

	[SerializeField]
	private UIImageButton m_RechargeBtn;

	[SerializeField]
	private GameObject m_RechargeTipObj;

	[SerializeField]
	private GameObject m_FirstRecharge;

	[SerializeField]
	private GameObject m_Recharge;

	[SerializeField]
	private ShowEffectControl m_VipCtrl;

	[SerializeField]
	private ShowEffectControl m_RechargeEffectCtrl;

	[SerializeField]
	private ShowEffectControl m_OneYuanEffectCtrl;

	[SerializeField]
	private ShowEffectControl m_CumulativeRechargeCtrl;

	[SerializeField]
	private ShowEffectControl m_CumulativeSpendCtrl;

	[SerializeField]
	private ShowEffectControl m_DailyRechargeSpendCtrl;

	[SerializeField]
	private ShowEffectControl m_ExchangeItemCtrl;

	[SerializeField]
	private ShowEffectControl m_LoveFundCtrl;

	[SerializeField]
	private ShowEffectControl m_FresherRewardCtrl;

	[SerializeField]
	private ShowEffectControl m_FresherQuestCtrl;

	[SerializeField]
	private ShowEffectControl m_OnlineRewardCtrl;

	[SerializeField]
	private ShowEffectControl m_MonthCardCtrl;

	[SerializeField]
	private ShowEffectControl m_LWStarEffectCtrl;

	[SerializeField]
	private ShowEffectControl m_LuckyToFlipCtrl;

	[SerializeField]
	private ShowEffectControl m_StarMentorCtrl;

	[SerializeField]
	private ShowEffectControl m_MusicListCtrl;

	[SerializeField]
	private ShowEffectControl m_StarLevelCtrl;

	[SerializeField]
	private ShowEffectControl m_DyeingCtrl;

	[SerializeField]
	private ShowEffectControl m_DiamondLeagueCtrl;

	[SerializeField]
	private ShowEffectControl m_SelectionCtrl;

	[SerializeField]
	private ShowEffectControl m_AdventureCtrl;

	[SerializeField]
	private ShowEffectControl m_ThemeActivityCtrl;

	[SerializeField]
	private ShowEffectControl m_SpecialDiscountCtrl;

	[SerializeField]
	private GameObject m_OnLineNotYet;

	[SerializeField]
	private GameObject m_OnLineTimeUp;

	[SerializeField]
	private UILabel m_RemainTime;

	[SerializeField]
	private GameObject m_TipObject;

	[SerializeField]
	private GameObject m_TipObjectParent;

	[SerializeField]
	private UIWnd m_BelongWnd;

	[SerializeField]
	private GameObject m_Contract;

	[SerializeField]
	private GameObject m_Stretch;

	[SerializeField]
	private GameObject m_ContentObj;

	[SerializeField]
	private GameObject m_ToggleForeground;

	[SerializeField]
	private SelectLabel m_RecharegeSpendLabel;

	/// <summary>
	/// Reset by RefreshShortCutArea and raised by one in each WelfareEffect pass that finds at
	/// least one claimable welfare entry.
	/// </summary>
	private int m_ReceiveCount;

	/// <summary>
	/// Running total of pending items across every icon. Each effect method adds to it and a full
	/// refresh zeroes it. OnCompleteScale only checks whether it is above zero.
	/// </summary>
	private int m_RedPointsCount;

	private ParticleHit m_ShowParticle;

	/// <summary>
	/// Set by the love fund click so that the next receive-state reply opens the window instead of
	/// only refreshing the icon.
	/// </summary>
	private bool m_IsOpenLoveFund;

	/// <summary>
	/// True from the start of the online-time unlock animation until CloseChildObj handles that
	/// function; while it is set, SetRemaindTime hides both countdown labels.
	/// </summary>
	private bool m_OnlineRewardMoving;

	private bool m_HasLuckyFlipRedPoint;

	/// <summary>
	/// Set when the music list button sends its query, so that OnGetMusiclistOpenState opens the
	/// window instead of just refreshing the icon.
	/// </summary>
	private bool m_MusicListClicked;

	/// <summary>
	/// Expanded state of the bar. Only ChangeScale_ByiTween flips it, and while it is false
	/// RefreshShortCutArea returns before doing anything.
	/// </summary>
	[SerializeField]
	private bool m_IsOn = true;

	/// <summary>
	/// Local position the content moves to while it shrinks on collapse; expanding moves it back to
	/// the origin.
	/// </summary>
	private Vector3 m_OpenPos = new Vector3(-10f, -18f, 1f);

	/// <summary>
	/// Reused on every countdown update to break the remaining online time into day, hour, minute
	/// and second fields.
	/// </summary>
	private GameTime mOnlineGT = new GameTime();

	public Transform TransStarShow
	{
		get
		{
			// Unity's overloaded comparison makes an unassigned or destroyed control yield null
			// here instead of throwing.
			return (!(m_StarShowEffectCtrl == null)) ? m_StarShowEffectCtrl.transform : null;
		}
	}

	public Transform TransLWStar
	{
		get
		{
			return (!(m_LWStarEffectCtrl == null)) ? m_LWStarEffectCtrl.transform : null;
		}
	}

	private void Awake()
	{
		// These two listeners are added in Awake and removed only in OnDestroy, so
		// unlock-animation events still reach the bar while it is disabled, unlike the listeners
		// added in OnEnable.
		Messenger<uint>.AddListener("UNLOCK_FUNCTION_STARTSHOW", OnStartOpenChildObj);
		Messenger<uint>.AddListener("UNLOCK_FUNCTION_FINISHSHOW", OpenChildObj);
	}

	private void Start()
	{
		if (m_ToggleForeground != null)
		{
			m_ToggleForeground.SetActive(false);
		}
		// MSG_S2C_GetOnlineRewardSuc is registered twice, once to OnRefreshActEffect and once to
		// OnGetOnlineRewardSuc. Most handlers rerun one effect method rather than the whole
		// refresh.
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetVIPExpRewardSuc, OnRefreshVipEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FinishedFirstPayment, OnGetFirstReChargeGift);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FirstPaymentStateChange, OnFirstPaymentStateChange);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCumulativeRechargeRewardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCumulativeSpendRewardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCumulativeActivityState, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCumulativeRechargeNum, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCumulativeSpendNum, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ItemAwardSuc, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshItem, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynDailyRechargeSpendRewardState, OnRefreshActEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLongActingRechargeSucess, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetUCVIPRewardStatueSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BindInvitationCodeSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DredgeMonthCardSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RenewMonthCardSuc, OnRefreshWelfare);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncPuzzleData, ShowPuzzleBtn);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NoticeFreeCallMagicArray, OnNoticeFreeCall);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, OnSyncMagicArrayConfig);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FreeCallRefresh, OnRefreshCatTreasureFree);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BindMBTreasureStart, OnRefreshCatTreasureFree);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc, OpenCatTreasureUI);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StarShow_GetHeadlineInfoRes, OnGetHeadlineInfoRes);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnitaryBuyStatus, OnChangeOneyuanState);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnitaryBuy_BuyRes, OnChangeOneyuanState);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateRewardState, OnRefreshLoveFund);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InvestorReceiveStateResult, UpdateReceiveState);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnGetOnlineRewardSuc);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateOnlineRewardInfo, OnUpdateOnlineTimeRewardInfo);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc, OnRefreshFresherRewardEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetAllActivitiesInfoFail, OnRefreshFresherRewardEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetFresherRewardSuc, OnRefreshFresherRewardEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetFresherQuestRewardSuc, OnRefreshFresherQuestEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendFresherQuest, OnRefreshFresherQuestEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnRewardFresherQuest, OnRefreshFresherQuestEffect);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BeUsePrivilegeResult, OnBeUsePrivilege);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_SyncCharmInfoRes, OnSyncCharmInfoRes);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_NoticeCanGetMedal, OnGetLWStarMedalRes);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetParcloseBriefInfoResult, OnGetParcloseBriefInfoResult);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MusicList_QueryOpen, OnGetMusiclistOpenState);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DiamondLeague_Sync, OnGetDiamondLeagueSync);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestSelectionInfoRes, OnGetSelectionInfo);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestConfigRes, OnGetAdventureConfig);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ThemeActivity_ConfigRes, OnGetThemeActivityConfig);
	}

	private void Update()
	{
		// The countdown label is rebuilt every 15th frame instead of every frame, which is about
		// four times a second at 60 fps.
		if (Time.frameCount % 15 == 0)
		{
			SetRemaindTime(AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain);
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		StarShowData.RegistOnChangeTips(ShowStarShowTips);
		Messenger.AddListener("FIRST_OPEN_VIP", VIPEffect);
		Messenger.AddListener("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", InitShortCut);
		Messenger.AddListener("CatTreasure_CloseBindMB", CatTreasureEffect);
		Messenger.AddListener("CHECK_RECHARGE", SetRechargeBtn);
		// The zone-change event is bound to both InitShortCut and InitMainCut. InitMainCut
		// therefore still runs while the bar is collapsed, when RefreshShortCutArea returns early,
		// and runs twice when it is expanded.
		Messenger.AddListener("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", InitMainCut);
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		// Each removal mirrors a registration in OnEnable, so a disabled bar ignores these events.
		StarShowData.UnRegistOnChangeTips(ShowStarShowTips);
		Messenger.RemoveListener("FIRST_OPEN_VIP", VIPEffect);
		Messenger.RemoveListener("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", InitShortCut);
		Messenger.RemoveListener("CatTreasure_CloseBindMB", CatTreasureEffect);
		Messenger.RemoveListener("CHECK_RECHARGE", SetRechargeBtn);
		Messenger.RemoveListener("WORLD_ZONE_CHANGE_BEFORE_ANIMATION", InitMainCut);
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
		Messenger<uint>.RemoveListener("UNLOCK_FUNCTION_STARTSHOW", OnStartOpenChildObj);
		Messenger<uint>.RemoveListener("UNLOCK_FUNCTION_FINISHSHOW", OpenChildObj);
	}

	public void InitShortCut()
	{
		// ShowNewSprite runs even when the refresh returned early for a collapsed bar, and it can
		// still add to the red-dot total.
		RefreshShortCutArea();
		ShowNewSprite();
	}

	public void ActivityEffect()
	{
		// The activity icon is always hidden. Every activity-related server message routed through
		// OnRefreshActEffect ends here.
		m_ActivityEffectCtrl.gameObject.SetActive(false);
	}

	private void RefreshShortCutArea()
	{
		// While collapsed, nothing below runs, including the counter reset, so m_RedPointsCount
		// keeps whatever it gathered earlier.
		if (!m_IsOn)
		{
			return;
		}
		UIUtils.SetActive(m_TipObject, false);
		int num = 0;
		m_ReceiveCount = 0;
		m_RedPointsCount = 0;
		m_ShowParticle = ParticleHit.None;
		// Order matters here. SetRechargeBtn must run after m_ShowParticle is reset and before the
		// cumulative blocks read it. If it claims FirstRecharge, the recharge, spend and daily
		// checks below all skip their particles.
		VIPEffect();
		ActivityEffect();
		SetRechargeBtn();
		// Icons whose unlock animation is still pending have their child objects closed before the
		// per-feature blocks activate them, so they stay hidden until OpenChildObj reveals them.
		if (NewGuideData.UnlockInfo != null)
		{
			HideChildObj();
		}
		if (m_WelfareEffectCtrl != null)
		{
			// Each block follows the same pattern: the icon shows only when its switch is on and
			// the guide has unlocked it, and then its effect method sets the dot and adds to the
			// total. The welfare icon is the exception, and is hidden when the HideForIos switch
			// is on.
			if (!SystemManager.SysMgr.GetFunctionState(FunctionSwitch.HideForIos) && NewGuideData.GetUnlockState(UnlockFuncType.Welfare))
			{
				m_WelfareEffectCtrl.gameObject.SetActive(true);
				WelfareEffect();
			}
			else
			{
				m_WelfareEffectCtrl.gameObject.SetActive(false);
				num++;
			}
		}
		if (m_MagicArrayEffectCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicArray) && NewGuideData.GetUnlockState(UnlockFuncType.MagicArray))
			{
				m_MagicArrayEffectCtrl.gameObject.SetActive(true);
				MagicArrayEffect();
			}
			else
			{
				m_MagicArrayEffectCtrl.gameObject.SetActive(false);
				num++;
			}
		}
		if (m_StarShowEffectCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.StarShow) && m_StarShowEffectCtrl != null && NewGuideData.GetUnlockState(UnlockFuncType.StarShow))
			{
				m_StarShowEffectCtrl.gameObject.SetActive(true);
				ShowStarShowTips(StarShowData.HasTips);
			}
			else
			{
				m_StarShowEffectCtrl.gameObject.SetActive(false);
				num++;
			}
		}
		if (m_PuzzleEffectCtrl != null)
		{
			if (PuzzleData.m_PuzzleOpen && NewGuideData.GetUnlockState(UnlockFuncType.Puzzle))
			{
				m_PuzzleEffectCtrl.gameObject.SetActive(true);
				PuzzleEffect();
			}
			else
			{
				m_PuzzleEffectCtrl.gameObject.SetActive(false);
				num++;
			}
		}
		if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.CatTreasure) && m_CatTreasureEffectCtrl != null && NewGuideData.GetUnlockState(UnlockFuncType.CatTreasure))
		{
			m_CatTreasureEffectCtrl.gameObject.SetActive(true);
			CatTreasureEffect();
		}
		else
		{
			m_CatTreasureEffectCtrl.gameObject.SetActive(false);
			num++;
		}
		if (m_LWStarEffectCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LWStar) && NewGuideData.GetUnlockState(UnlockFuncType.LWStar))
			{
				UIUtils.SetActive(m_LWStarEffectCtrl, true);
				RefreshLWStarEffect();
			}
			else
			{
				UIUtils.SetActive(m_LWStarEffectCtrl, false);
				num++;
			}
		}
		if (m_OneYuanEffectCtrl != null)
		{
			m_OneYuanEffectCtrl.gameObject.SetActive(false);
		}
		// These record whether the cumulative recharge and cumulative spend activities are open;
		// the daily block shows its icon only when at least one of them is closed.
		bool flag = false;
		bool flag2 = false;
		if (m_CumulativeRechargeCtrl != null)
		{
			if (NewGuideData.GetUnlockState(UnlockFuncType.TotalRechange))
			{
				flag = AllActivityData.isOpened(ActivityType.Activity_ChargeReward);
				if (flag)
				{
					m_CumulativeRechargeCtrl.gameObject.SetActive(true);
					bool isNotAllGet = false;
					CumulativeRechargeEffect(out isNotAllGet);
					// This icon takes the particle only if nothing has claimed it yet, which means
					// no first-recharge offer is showing.
					if (isNotAllGet && m_ShowParticle == ParticleHit.None)
					{
						m_CumulativeRechargeCtrl.PlayParticle(true);
						m_ShowParticle = ParticleHit.TotalRecharge;
					}
					else
					{
						m_CumulativeRechargeCtrl.PlayParticle(false);
					}
				}
				else
				{
					m_CumulativeRechargeCtrl.gameObject.SetActive(false);
				}
			}
			else
			{
				m_CumulativeRechargeCtrl.gameObject.SetActive(false);
			}
		}
		if (m_CumulativeSpendCtrl != null)
		{
			// True when the particle is unclaimed or is held only by cumulative recharge.
			bool flag3 = m_ShowParticle == ParticleHit.TotalRecharge || m_ShowParticle == ParticleHit.None;
			if (NewGuideData.GetUnlockState(UnlockFuncType.TotalConsume))
			{
				flag2 = AllActivityData.isOpened(ActivityType.Activity_SpendReward);
				if (flag2)
				{
					bool isNotAllGet2 = false;
					m_CumulativeSpendCtrl.gameObject.SetActive(true);
					CumulativeSpendEffect(out isNotAllGet2);
					if (flag3 && isNotAllGet2)
					{
						m_CumulativeSpendCtrl.PlayParticle(true);
						// Coming from None the state becomes SecondCutOff; coming from
						// TotalRecharge it becomes TotalConsume. So the recharge and spend
						// particles can play at the same time.
						m_ShowParticle = ((m_ShowParticle != ParticleHit.TotalRecharge) ? ParticleHit.SecondCutOff : ParticleHit.TotalConsume);
					}
					else
					{
						m_CumulativeSpendCtrl.PlayParticle(false);
					}
				}
				else
				{
					m_CumulativeSpendCtrl.gameObject.SetActive(false);
					if (flag3)
					{
						// With the spend icon hidden, the particle slot is passed on to the daily
						// block through SecondCutOff, even when cumulative recharge already played
						// its particle.
						m_ShowParticle = ParticleHit.SecondCutOff;
					}
				}
			}
			else
			{
				m_CumulativeSpendCtrl.gameObject.SetActive(false);
				if (flag3)
				{
					m_ShowParticle = ParticleHit.SecondCutOff;
				}
			}
		}
		if (m_DailyRechargeSpendCtrl != null)
		{
			if ((!flag || !flag2) && AllActivityData.isOpened(ActivityType.Activity_ExpenseAndRecharge) && NewGuideData.GetUnlockState(UnlockFuncType.DailyConsume))
			{
				bool isNotAllGet3 = false;
				AwardType awardType;
				m_DailyRechargeSpendCtrl.gameObject.SetActive(true);
				DailyRechargeSpendEffect(out isNotAllGet3, out awardType);
				// Only SecondCutOff lets this particle play. Example: no first-recharge offer and
				// all recharge rewards claimed leaves None; with the spend activity closed it
				// becomes SecondCutOff, so the daily particle plays. If spend rewards are
				// unclaimed instead, the state stays TotalConsume or SecondCutOff depending on the
				// path above.
				if (isNotAllGet3 && m_ShowParticle == ParticleHit.SecondCutOff)
				{
					m_DailyRechargeSpendCtrl.PlayParticle(true);
					m_ShowParticle = ParticleHit.DailyConsume;
				}
				else
				{
					m_DailyRechargeSpendCtrl.PlayParticle(false);
				}
				// An award type of 0 leaves the label as it is. A value n selects label option n
				// minus 1, so 2 selects option 1.
				if ((int)awardType > 0)
				{
					m_RecharegeSpendLabel.SetText((int)awardType - 1);
				}
			}
			else
			{
				m_DailyRechargeSpendCtrl.gameObject.SetActive(false);
			}
		}
		if (m_ExchangeItemCtrl != null)
		{
			if (AllActivityData.isOpened(ActivityType.Activity_ItemReward) && NewGuideData.GetUnlockState(UnlockFuncType.Exchange))
			{
				m_ExchangeItemCtrl.gameObject.SetActive(true);
				ExchageItemEffect();
			}
			else
			{
				m_ExchangeItemCtrl.gameObject.SetActive(false);
			}
		}
		if (m_LuckyToFlipCtrl != null)
		{
			UIUtils.SetActive(m_LuckyToFlipCtrl, SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LuckyCard) && LuckyToFlipData.IsOpen());
			// The dot is counted only when the icon really shows in the hierarchy, so an inactive
			// parent also suppresses the count.
			if (m_LuckyToFlipCtrl.gameObject.activeInHierarchy)
			{
				m_RedPointsCount += (LuckyToFlipData.HasRedPoint ? 1 : 0);
				m_LuckyToFlipCtrl.ShowRedPoint(LuckyToFlipData.HasRedPoint);
			}
		}
		if (m_StarMentorCtrl != null)
		{
			// Only the dot is driven here; the star mentor icon's visibility is left as it is.
			m_StarMentorCtrl.ShowRedPoint(SystemManager.SysMgr.GetFunctionState(FunctionSwitch.StarMentor) && StarMentorData.CanReward);
		}
		RefreshLoveFund();
		RefreshMusicList();
		RefreshStarLevel();
		RefreshDyeing();
		RefreshDiamondLeague();
		RefreshSelection();
		RefreshAdventure();
		RefreshThemeActivity();
		RefreshSpecialDiscount();
		// Reposition comes last so the grids lay out around every icon that was toggled above.
		InitMainCut();
		Reposition();
	}

	private void InitMainCut()
	{
		// InitMainCut also runs by itself on zone changes, which is why it repeats the
		// pending-unlock hiding.
		SetOnlineState();
		if (NewGuideData.UnlockInfo != null)
		{
			HideChildObj();
		}
		if (m_FresherRewardCtrl != null)
		{
			if (AllActivityData.m_FresherRewardDataInfo != null && AllActivityData.m_FresherRewardDataInfo.m_bIsOpen && NewGuideData.GetUnlockState(UnlockFuncType.FresherReward))
			{
				m_FresherRewardCtrl.gameObject.SetActive(true);
				FresherRewardEffect();
			}
			else
			{
				m_FresherRewardCtrl.gameObject.SetActive(false);
			}
		}
		if (m_FresherQuestCtrl != null)
		{
			if (FresherQuestData.m_bIsOpen && NewGuideData.GetUnlockState(UnlockFuncType.FresherQuest))
			{
				m_FresherQuestCtrl.gameObject.SetActive(true);
				FresherQuestEffect();
			}
			else
			{
				m_FresherQuestCtrl.gameObject.SetActive(false);
			}
		}
		if (m_MonthCardCtrl != null)
		{
			// The month card icon is always hidden by this pass.
			m_MonthCardCtrl.gameObject.SetActive(false);
		}
	}

	private void Reposition()
	{
		if (m_HorizontalGrid != null)
		{
			m_HorizontalGrid.Reposition();
		}
		if (m_VerticleGrid != null)
		{
			m_VerticleGrid.Reposition();
		}
		if (m_SecondHorizontalGrid != null)
		{
			m_SecondHorizontalGrid.Reposition();
		}
	}

	private void SetRemaindTime(float times)
	{
		// The countdown shows only when the online activity is open, a reward index is set and the
		// feature is unlocked.
		if (AllActivityData.m_OnLineTimeInfo.m_ActivityOpen && AllActivityData.m_OnLineTimeInfo.m_CurIndex > 0 && NewGuideData.GetUnlockState(UnlockFuncType.OnlineTime))
		{
			if (m_OnlineRewardMoving)
			{
				m_OnLineNotYet.SetActive(false);
				m_OnLineTimeUp.SetActive(false);
			}
			else if (!AllActivityData.m_OnLineTimeInfo.CanGetReward())
			{
				if (m_IsOn)
				{
					m_OnLineNotYet.SetActive(true);
					m_OnLineTimeUp.SetActive(false);
					m_OnlineRewardCtrl.ShowRedPoint(false);
					mOnlineGT.UpdateTime(times);
					// Days are folded into the hour field. One day, 2 hours, 5 minutes and 9
					// seconds prints as "26:05:09".
					m_RemainTime.text = (mOnlineGT.Hour + mOnlineGT.Day * 24).ToString("D2") + ":" + mOnlineGT.Minute.ToString("D2") + ":" + mOnlineGT.Second.ToString("D2");
				}
			}
			else
			{
				if (m_IsOn)
				{
					// The activeSelf checks skip SetActive calls that would change nothing on this
					// frequent path.
					if (m_OnLineNotYet.activeSelf)
					{
						m_OnLineNotYet.SetActive(false);
					}
					if (!m_OnLineTimeUp.activeSelf)
					{
						m_OnLineTimeUp.SetActive(true);
					}
					m_OnlineRewardCtrl.ShowRedPoint(true);
				}
				// This is counted even when the bar is collapsed, and it is added again on every
				// call while the reward stays claimable, which is every 15 frames.
				m_RedPointsCount++;
			}
		}
	}

	private void VIPEffect()
	{
		CVIPInfo vIPInfo = VIPData.Instance.VIPInfo;
		if (vIPInfo != null && m_VipCtrl != null)
		{
			// An invalid VIP state clears the dot without adding to the total.
			if (vIPInfo.m_bValid)
			{
				m_VipCtrl.ShowRedPoint(vIPInfo.m_bCanGetGrowth);
				m_RedPointsCount += (vIPInfo.m_bCanGetGrowth ? 1 : 0);
			}
			else
			{
				m_VipCtrl.ShowRedPoint(false);
			}
		}
		else
		{
			UnityEngine.Debug.LogError("WorldUI_MainCut.VIPEffect.vipInfo can not be null");
		}
	}

	private void RefreshLoveFund()
	{
		if (m_LoveFundCtrl != null)
		{
			// The love fund icon is always hidden here; its new badge and count are handled in
			// ShowNewSprite.
			m_LoveFundCtrl.gameObject.SetActive(false);
		}
	}

	private void RefreshMusicList()
	{
		if (m_MusicListCtrl != null)
		{
			// The music list icon's visibility follows the guide's open state, and its dot is
			// always cleared.
			m_MusicListCtrl.gameObject.SetActive(NewGuideData.MusicListIsOpened());
			m_MusicListCtrl.ShowRedPoint(false);
		}
	}

	private void RefreshStarLevel()
	{
		if (m_StarLevelCtrl != null)
		{
			if (NewGuideData.GetUnlockState(UnlockFuncType.StarLevel) && SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Starlevel))
			{
				m_StarLevelCtrl.gameObject.SetActive(true);
				m_StarLevelCtrl.ShowRedPoint(false);
			}
			else
			{
				m_StarLevelCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void RefreshDyeing()
	{
		if (m_DyeingCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ClothDyeing) && NewGuideData.GetUnlockState(UnlockFuncType.ClothDyeing))
			{
				m_DyeingCtrl.gameObject.SetActive(true);
				DateTime lastClothDyeClickTime = PlayerSetting.GetLastClothDyeClickTime(CommonLogicData.MainPlayerID);
				// DateTime.Today is midnight, so the dot needs the last click to be at least a
				// full day before it. A click at 10:00 yesterday gives 14 hours and no dot; a
				// click at 00:00 yesterday gives exactly 24 hours and a dot.
				bool flag = DateTime.Today.Subtract(lastClothDyeClickTime) >= TimeSpan.FromDays(1.0);
				m_RedPointsCount += (flag ? 1 : 0);
				m_DyeingCtrl.ShowRedPoint(flag);
			}
			else
			{
				m_DyeingCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void RefreshDiamondLeague()
	{
		if (m_DiamondLeagueCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.DiamondLeague) && NewGuideData.GetUnlockState(UnlockFuncType.DiamondLeague))
			{
				m_DiamondLeagueCtrl.gameObject.SetActive(true);
				bool hasRedPoint = DiamondLeagueData.HasRedPoint;
				m_RedPointsCount += (hasRedPoint ? 1 : 0);
				m_DiamondLeagueCtrl.ShowRedPoint(hasRedPoint);
			}
			else
			{
				m_DiamondLeagueCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void RefreshSelection()
	{
		if (m_SelectionCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.SelectionGame) && NewGuideData.GetUnlockState(UnlockFuncType.SelectionGame) && SelectionData.IsInActivityTime)
			{
				m_SelectionCtrl.gameObject.SetActive(true);
				m_SelectionCtrl.ShowRedPoint(false);
			}
			else
			{
				m_SelectionCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void RefreshAdventure()
	{
		if (m_AdventureCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Adventure) && NewGuideData.GetUnlockState(UnlockFuncType.Adventure) && AdventureData.m_bIsOpen)
			{
				m_AdventureCtrl.gameObject.SetActive(true);
				m_AdventureCtrl.ShowRedPoint(false);
			}
			else
			{
				m_AdventureCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void RefreshThemeActivity()
	{
		if (m_ThemeActivityCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ThemeActivity) && NewGuideData.GetUnlockState(UnlockFuncType.ThemeActivity) && ThemeActivityData.m_nIsOpen)
			{
				m_ThemeActivityCtrl.gameObject.SetActive(true);
				// The dot also shows on the first entry in this session; OnClickThemeActivity
				// clears that flag.
				m_ThemeActivityCtrl.ShowRedPoint(ThemeActivityData.HasUnAward() || ThemeActivityData.m_nFirstInGame);
			}
			else
			{
				m_ThemeActivityCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void RefreshSpecialDiscount()
	{
		if (m_SpecialDiscountCtrl != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.SpecialDiscount) && NewGuideData.GetUnlockState(UnlockFuncType.SpecialDiscount))
			{
				m_SpecialDiscountCtrl.gameObject.SetActive(true);
				// The dot shows while the month card notice is unread, or while any of the month
				// card, growth month card or love fund offers asks to be shown.
				m_SpecialDiscountCtrl.ShowRedPoint(!MonthCardData.HasRead() || MonthCardData.IsShow() || GrowMonthCardData.IsShow() || LoveFundData.IsShow());
			}
			else
			{
				m_SpecialDiscountCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void OnRefreshLoveFund(GameMsgBase msg)
	{
		RefreshLoveFund();
	}

	private void OnGetOnlineRewardSuc(GameMsgBase msg)
	{
		SetOnlineState();
		// Only the second horizontal grid is laid out again, whereas the other reply handlers
		// reposition all three grids.
		m_SecondHorizontalGrid.Reposition();
	}

	private void OnUpdateOnlineTimeRewardInfo(GameMsgBase msg)
	{
		SetOnlineState();
		m_SecondHorizontalGrid.Reposition();
	}

	private void SetOnlineState()
	{
		if (!(m_OnlineRewardCtrl != null))
		{
			return;
		}
		if (AllActivityData.m_OnLineTimeInfo.m_ActivityOpen && NewGuideData.GetUnlockState(UnlockFuncType.OnlineTime))
		{
			// A zero reward index hides the icon. Otherwise "not yet" shows while the countdown
			// runs and "time up" shows once the reward can be claimed.
			bool flag = AllActivityData.m_OnLineTimeInfo.m_CurIndex != 0;
			m_OnlineRewardCtrl.gameObject.SetActive(flag);
			if (flag && !AllActivityData.m_OnLineTimeInfo.CanGetReward())
			{
				m_OnLineNotYet.gameObject.SetActive(true);
				m_OnLineTimeUp.gameObject.SetActive(false);
			}
			else
			{
				m_OnLineNotYet.gameObject.SetActive(false);
				m_OnLineTimeUp.gameObject.SetActive(true);
			}
		}
		else
		{
			m_OnlineRewardCtrl.gameObject.SetActive(false);
		}
	}

	private void OnRefreshFresherRewardEffect(GameMsgBase msg)
	{
		FresherRewardEffect();
	}

	private void OnRefreshFresherQuestEffect(GameMsgBase msg)
	{
		FresherQuestEffect();
	}

	private void OnBeUsePrivilege(GameMsgBase msg)
	{
		RefreshLWStarEffect();
	}

	private void OnSyncCharmInfoRes(GameMsgBase msg)
	{
		RefreshLWStarEffect();
	}

	private void OnGetLWStarMedalRes(GameMsgBase msg)
	{
		RefreshLWStarEffect();
	}

	private void OnGetParcloseBriefInfoResult(GameMsgBase Msg)
	{
		// This reply to the star mentor request does not open a window; it switches to the star
		// mentor scene.
		SceneSwitchMgr.TrySwitch(new StarMentorSceneSwitch());
	}

	private void OnGetMusiclistOpenState(GameMsgBase Msg)
	{
		// The query may have come from a button click or from elsewhere. Only a click opens the
		// window or shows the "not open" tip; otherwise the icon is just refreshed.
		if (m_MusicListClicked)
		{
			if (NewGuideData.MusicListIsOpened())
			{
				OpenUI(UIFlag.ui_musiclist);
			}
			else
			{
				TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("MusicList_UnOpen"), null);
			}
		}
		else
		{
			RefreshMusicList();
			Reposition();
		}
		// Cleared on every path, so a later unsolicited reply only refreshes the icon.
		m_MusicListClicked = false;
	}

	private void OnGetDiamondLeagueSync(GameMsgBase Msg)
	{
		RefreshDiamondLeague();
		Reposition();
	}

	private void OnGetSelectionInfo(GameMsgBase Msg)
	{
		RefreshSelection();
		Reposition();
	}

	private void OnGetAdventureConfig(GameMsgBase Msg)
	{
		RefreshAdventure();
		Reposition();
	}

	private void OnGetThemeActivityConfig(GameMsgBase Msg)
	{
		RefreshThemeActivity();
		Reposition();
	}

	private void RefreshLWStarEffect()
	{
		// Each of the three checks adds at most one, so num ranges from 0 to 3.
		int num = (LWStarData.IsHaveNewEvent ? 1 : 0);
		num += (LWStarData.IsCanPromote() ? 1 : 0);
		// The medal not yet gained today counts as a pending point.
		num += (LWStarData.IsGainMedal ? 0 : 1);
		m_RedPointsCount += num;
		if (m_LWStarEffectCtrl != null)
		{
			m_LWStarEffectCtrl.ShowRedPoint(num > 0);
		}
	}

	private void FresherRewardEffect()
	{
		FresherRewardData fresherRewardDataInfo = AllActivityData.m_FresherRewardDataInfo;
		if (fresherRewardDataInfo != null)
		{
			// The full number of unreceived rewards is added to the total, not just one per icon.
			int num = fresherRewardDataInfo.UnReceivedFresherRewardCount();
			if (m_FresherRewardCtrl != null)
			{
				m_FresherRewardCtrl.ShowRedPoint(num > 0);
			}
			m_RedPointsCount += num;
		}
		else
		{
			UnityEngine.Debug.LogError("WorldUI_MainCut.FresherRewardEffect.data can not be null");
		}
	}

	private void FresherQuestEffect()
	{
		int unAwardCount = FresherQuestData.GetUnAwardCount();
		if (m_FresherQuestCtrl != null)
		{
			m_FresherQuestCtrl.ShowRedPoint(unAwardCount > 0);
		}
		m_RedPointsCount += unAwardCount;
	}

	private void MonthCardEffect()
	{
		bool flag = false;
		// The dot shows when this player has never opened the month card, or when the card state
		// is 1 or 2 with m_GetGift at 0.
		if (!PlayerSetting.HasOpenMonthCard(CommonLogicData.MainPlayerID.ToString()))
		{
			m_RedPointsCount++;
			flag = true;
		}
		else if (MonthCardData.m_MonthCardState == 1 || MonthCardData.m_MonthCardState == 2)
		{
			if (MonthCardData.m_GetGift == 0)
			{
				m_RedPointsCount++;
				flag = true;
			}
		}

		if (m_MonthCardCtrl != null)
		{
			m_MonthCardCtrl.ShowRedPoint(flag);
		}
	}

	private void OnClickVipBtn()
	{
		OpenUI(UIFlag.ui_vip, true);
	}

	private void OnClickChatBtn()
	{
		OpenUI(UIFlag.ui_signin);
	}

	private void OnClickFresherRewardBtn()
	{
		OpenUI(UIFlag.ui_fresherreward);
	}

	private void OnClickFresherQuestBtn()
	{
		OpenUI(UIFlag.ui_fresherquest);
	}

	private void OnClickMonthCardBtn()
	{
		OpenUI(UIFlag.ui_monthcard);
		// Recording the open clears the first dot condition in MonthCardEffect on its next run.
		PlayerSetting.OpenMonthCard(CommonLogicData.MainPlayerID.ToString());
	}

	private void OnClickLuckyToFlip()
	{
		if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LuckyCard))
		{
			if (!LuckyToFlipData.IsOpen())
			{
				TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("LuckyToFlip_ActivityNotOpen"), null);
				return;
			}
			// The click is reported only while a dot is pending; the config and player-list
			// requests are sent every time.
			if (LuckyToFlipData.HasRedPoint)
			{
				MsgSender.SendMsg<GameMsg_C2S_ClickLuckyCard>();
			}
			MsgSender.SendMsg<GameMsg_C2S_SendFlipCardConfig>();
			MsgSender.SendMsg<GameMsg_C2S_GetLuckyPlayerList>(GameMsgType.MSG_S2C_LuckyPlayerInfo);
		}
	}

	private void OnClickStarMentor(GameObject go)
	{
		if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.StarMentor))
		{
			StarMentorMsgSender.Instance.EnterStarMentor();
		}
		else
		{
			TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("StarMentor_NotOpen"), null);
		}
	}

	private void OnClickMusicList()
	{
		MsgSender.SendMsg<GameMsg_C2S_MusicList_QueryOpen>();
		// The flag is raised here and consumed by OnGetMusiclistOpenState when the open-state
		// reply arrives.
		m_MusicListClicked = true;
	}

	private void OnClickStarLevel()
	{
		if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Starlevel) && NewGuideData.GetUnlockState(UnlockFuncType.StarLevel))
		{
			OpenUI(UIFlag.ui_starlevel);
		}
		else
		{
			TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("StarMentor_NotOpen"), null);
		}
	}

	private void OnClickDyeing()
	{
		// Storing the click time restarts the one-day wait that RefreshDyeing checks before
		// showing the dyeing dot again.
		PlayerSetting.SetLastClothDyeClickTime(CommonLogicData.MainPlayerID, DateTime.Now);
		OpenUI(UIFlag.ui_dyeing);
	}

	private void OnClickDiamondLeague()
	{
		PlayerSetting.SetLastDiamondClickTime(CommonLogicData.MainPlayerID, DateTime.Now);
		OpenUI(UIFlag.ui_diamondleague);
	}

	private void OnClickSelection()
	{
		OpenUI(UIFlag.ui_selection);
	}

	private void OnClickAdventure()
	{
		OpenUI(UIFlag.ui_adventure);
	}

	private void OnClickThemeActivity()
	{
		if (ThemeActivityData.m_nIsOpen)
		{
			OpenUI(UIFlag.ui_theme_activity, ThemeActivityData.m_ActivityType);
			// Clearing this flag removes one of the two reasons for the theme activity dot.
			ThemeActivityData.m_nFirstInGame = false;
		}
		else
		{
			TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("ThemeActivityTimeOver"), null);
		}
	}

	private void OnClickSpecialDiscount()
	{
		OpenUI(UIFlag.ui_special_discount);
		if (!MonthCardData.HasRead())
		{
			MonthCardData.SetRead();
		}
	}

	private void UpdateReceiveState(GameMsgBase msg)
	{
		// The window opens only when the love fund click started the request; any other
		// receive-state reply just refreshes and lays out again.
		if (m_IsOpenLoveFund)
		{
			OpenUI(UIFlag.ui_lovefund);
			m_IsOpenLoveFund = false;
			LoveFundLogic.UpdateReceiveState();
		}
		else
		{
			RefreshLoveFund();
			Reposition();
		}
	}

	private void OnRefreshVipEffect(GameMsgBase msg)
	{
		VIPEffect();
	}

	private void OnNoticeFreeCall(GameMsgBase msg)
	{
		MagicArrayEffect();
	}

	private void OnGetFirstReChargeGift(GameMsgBase msg)
	{
		RefreshShortCutArea();
	}

	private void OnFirstPaymentStateChange(GameMsgBase msg)
	{
		SetRechargeBtn();
	}

	private void OnRefreshActEffect(GameMsgBase msg)
	{
		ActivityEffect();
	}

	private void OnRefreshWelfare(GameMsgBase msg)
	{
		WelfareEffect();
	}

	private void OnRefreshCatTreasureFree(GameMsgBase msg)
	{
		CatTreasureEffect();
	}

	private void ShowPuzzleBtn(GameMsgBase msg)
	{
		PuzzleEffect();
	}

	private void OnSyncMagicArrayConfig(GameMsgBase msg)
	{
		// This is the reply to the config request sent by OnClickMagicArrayBtn, which waits on
		// this message type.
		if (MagicArrayData.IsOpen)
		{
			OpenUI(UIFlag.ui_magicarray);
		}
		else
		{
			TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("MagicArray_NotOpen"), null);
		}
	}

	private void OpenCatTreasureUI(GameMsgBase msg)
	{
		UIMgr.ShowUISync(UIFlag.ui_cattreasure, UIFlag.ui_world, UIFlag.ui_world);
		// ContainsKey guards the lookup against a missing key. Key 2 is the cat treasure
		// new-feature flag that ShowNewSprite reads; it is cleared both locally and on the server
		// the first time the window opens.
		if (PlayerSetting.FunctionIsNewDic.ContainsKey(2) && PlayerSetting.FunctionIsNewDic[2])
		{
			NetworkMgr.SendMsg(new GameMSG_C2S_CloseNewFuntionPoint
			{
				m_FunctionType = 2
			});
			PlayerSetting.FunctionIsNewDic[2] = false;
		}
	}

	private void OnGetHeadlineInfoRes(GameMsgBase msg)
	{
		// Key 1 is the star show new-feature flag; the headline reply clears it the same way key 2
		// is cleared for cat treasure.
		if (PlayerSetting.FunctionIsNewDic.ContainsKey(1) && PlayerSetting.FunctionIsNewDic[1])
		{
			NetworkMgr.SendMsg(new GameMSG_C2S_CloseNewFuntionPoint
			{
				m_FunctionType = 1
			});
			PlayerSetting.FunctionIsNewDic[1] = false;
		}
	}

	private void OnChangeOneyuanState(GameMsgBase msg)
	{
		// The cast requires the serialized control to be a ShowEffectControl_oneyuan; any other
		// control type would throw InvalidCastException.
		ShowEffectControl_oneyuan showEffectControl_oneyuan = (ShowEffectControl_oneyuan)m_OneYuanEffectCtrl;
		showEffectControl_oneyuan.RefreshUI();
	}

	private void MagicArrayEffect()
	{
		if (m_MagicArrayEffectCtrl != null)
		{
			bool flag = MagicArrayData.HasFreeCall();
			m_MagicArrayEffectCtrl.ShowRedPoint(flag);
			m_RedPointsCount += (flag ? 1 : 0);
		}
	}

	private void WelfareEffect()
	{
		int num = 0;
		// Every welfare type below 13 is asked for its handler. Null handlers are skipped, and a
		// type counts only when it is both open and its state is true.
		for (EWelfareType eWelfareType = EWelfareType.Activity; (int)eWelfareType < 13; eWelfareType++)
		{
			IWelfare walfareByType = WalfareFactory.GetWalfareByType(eWelfareType);
			if (walfareByType != null && walfareByType.IsOpening() && walfareByType.GetState())
			{
				num++;
			}
		}
		if (m_WelfareEffectCtrl != null)
		{
			if (num > 0)
			{
				m_ReceiveCount++;
			}
			// The dot also shows on the first entry in this session until OnClickWelfare clears
			// the flag. The total gains one per claimable type, while m_ReceiveCount gains only
			// one per pass.
			m_WelfareEffectCtrl.ShowRedPoint(num > 0 || AllActivityData.m_nFirstInGame);
			m_RedPointsCount += num;
		}
	}

	private void PuzzleEffect()
	{
		int num = 0;
		for (int i = 0; i < PuzzleData.m_PuzzleList.Count; i++)
		{
			uint allItemTotalCount = CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount(PuzzleData.m_PuzzleList[i].m_NormalItem.m_nItemID);
			uint allItemTotalCount2 = CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount(PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nItemID);
			// A puzzle qualifies when it is not yet complete and the player holds enough normal
			// pieces, or enough special pieces with a nonzero special requirement. Needing 5
			// normal with 3 held, and 2 special with 2 held, qualifies. A special requirement of 0
			// never counts.
			if (PuzzleData.m_PuzzleList[i].m_CompleteTime <= 0 && (allItemTotalCount >= PuzzleData.m_PuzzleList[i].m_NormalItem.m_nCount || (allItemTotalCount2 >= PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nCount && PuzzleData.m_PuzzleList[i].m_SpecialItem.m_nCount > 0)))
			{
				num++;
				// The loop stops at the first qualifying puzzle, so num is at most 1.
				break;
			}
		}
		if (m_PuzzleEffectCtrl != null)
		{
			m_PuzzleEffectCtrl.ShowRedPoint(num > 0);
		}
		m_RedPointsCount += num;
	}

	private void CatTreasureEffect()
	{
		int hasFree = 0;
		if (m_CatTreasureEffectCtrl != null)
		{
			// The free-times count is read only when the control exists; otherwise 0 is added.
			CatTreasureData.HasFreeTimes(out hasFree);
			m_CatTreasureEffectCtrl.ShowRedPoint(hasFree > 0);
		}
		m_RedPointsCount += hasFree;
	}

	private void ShowNewSprite()
	{
		// Keys 1 and 2 are the star show and cat treasure flags that the headline reply and
		// OpenCatTreasureUI clear.
		if (PlayerSetting.FunctionIsNewDic.ContainsKey(1) && m_StarShowEffectCtrl != null)
		{
			m_StarShowEffectCtrl.OpenNewSprite(PlayerSetting.FunctionIsNewDic[1]);
		}
		else
		{
			m_StarShowEffectCtrl.OpenNewSprite(false);
		}
		if (PlayerSetting.FunctionIsNewDic.ContainsKey(2) && m_CatTreasureEffectCtrl != null)
		{
			m_CatTreasureEffectCtrl.OpenNewSprite(PlayerSetting.FunctionIsNewDic[2]);
		}
		else
		{
			m_CatTreasureEffectCtrl.OpenNewSprite(false);
		}
		if (!LoveFundData.IsNewFund && NewGuideData.GetUnlockState(UnlockFuncType.LoveFund))
		{
			m_RedPointsCount++;
			m_LoveFundCtrl.OpenNewSprite(true);
		}
		else
		{
			m_LoveFundCtrl.OpenNewSprite(false);
		}
	}

	private void OnClickCatTreasure()
	{
		// The treasure type is chosen before the info request, and the reply is handled by
		// OpenCatTreasureUI, which opens the window.
		if (CatTreasureData.IsOpenBindMB)
		{
			CatTreasureData.TreasureType = CatTreasureType.BindMBTreasure;
		}
		else
		{
			CatTreasureData.TreasureType = CatTreasureType.MoneyTreasure;
		}
		CatTreasureLogic.RequestTreasureInfo();
	}

	private void OnClickStarShow()
	{
		if (StarShowData.CurGuideStep == StarShowGuideStep.EnterStarShow)
		{
			// Moves the guide forward only when it is waiting on this entry step. The headline
			// request goes out regardless, and its reply clears the new badge.
			StarShowData.GoToNextGuide();
		}
		StarShowMsgSender.SendHeadlineMsg();
	}

	private void OnClickLWStar()
	{
		if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LWStar))
		{
			LWStarMsgSender.SendGetFameOfHallInfoReq();
		}
	}

	private void OnClickMagicArrayBtn()
	{
		GlobalFunc.SendUmengEventName("xingyun_mf");
		if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicArray))
		{
			GameMsg_C2S_RequestMagicArrayConfig gameMsg_C2S_RequestMagicArrayConfig = new GameMsg_C2S_RequestMagicArrayConfig();
			NetworkMgr.SendMsg(gameMsg_C2S_RequestMagicArrayConfig);
			// The request waits on the config reply, which OnSyncMagicArrayConfig turns into the
			// window or a "not open" tip.
			MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
		}
	}

	private void OnClickWelfare()
	{
		OpenUI(UIFlag.ui_welfare);
		AllActivityData.m_nFirstInGame = false;
	}

	private void OnActivateGift()
	{
		OpenUI(UIFlag.ui_activity);
	}

	private void OnClickPuzzleBtn()
	{
		OpenUI(UIFlag.ui_puzzle);
	}

	private void OnClickLoveFund()
	{
		LoveFundLogic.SendLoveFundRequest();
		// The flag is set after the request is sent; UpdateReceiveState reads it when the reply
		// arrives.
		m_IsOpenLoveFund = true;
	}

	private void SetRechargeBtn()
	{
		if (m_RechargeBtn != null)
		{
			if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) && SystemSetting.IsOpenCharge())
			{
				m_RechargeBtn.gameObject.SetActive(true);
				string text = string.Empty;
				if (SystemManager.SysMgr.m_FirstRechargeOpen && !CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge)
				{
					text = "t_shouchong";
					m_Recharge.SetActive(false);
					m_FirstRecharge.SetActive(true);
					m_ShowParticle = ParticleHit.FirstRecharge;
				}
				else
				{
					text = "t_chongzhi";
					m_Recharge.SetActive(true);
					m_FirstRecharge.SetActive(false);
					m_ShowParticle = ParticleHit.None;
				}
				// The same sprite is set for the normal, hover and pressed states, so the button
				// does not change look when touched.
				m_RechargeBtn.target.spriteName = text;
				m_RechargeBtn.normalSprite = text;
				m_RechargeBtn.hoverSprite = text;
				m_RechargeBtn.pressedSprite = text;
			}
			else
			{
				m_RechargeBtn.gameObject.SetActive(false);
			}
		}
		if (m_RechargeTipObj != null)
		{
			// Uses the same calendar-day rule as dyeing. OnClickRecharge stores the click time
			// that this check compares against.
			bool flag = DateTime.Today.Subtract(PlayerSetting.LastRechargeClickTime) >= TimeSpan.FromDays(1.0);
			m_RedPointsCount += (flag ? 1 : 0);
			m_RechargeTipObj.SetActive(flag);
		}
		if (m_RechargeEffectCtrl != null)
		{
			if (NewGuideData.GetUnlockState(UnlockFuncType.FirstRechange))
			{
				m_RechargeEffectCtrl.gameObject.SetActive(true);
				// The recharge particle plays only when the first-recharge offer claimed the
				// particle above.
				m_RechargeEffectCtrl.PlayParticle(m_ShowParticle == ParticleHit.FirstRecharge);
			}
			else
			{
				m_RechargeEffectCtrl.gameObject.SetActive(false);
			}
		}
	}

	private void OnClickRecharge()
	{
		if (SystemManager.SysMgr.m_RechargeOpen && SystemSetting.IsOpenCharge())
		{
			// Players who have not done the first recharge get the first-recharge window instead
			// of the recharge request. The click time is stored either way, which hides the daily
			// tip.
			if (SystemManager.SysMgr.m_FirstRechargeOpen)
			{
				if (CommonLogicData.MainPlayer.RoleAttr.HasFirstReCharge)
				{
					RequestRechargeEnable();
				}
				else
				{
					OpenUI(UIFlag.ui_firstrecharge);
				}
			}
			else
			{
				RequestRechargeEnable();
			}
			PlayerSetting.LastRechargeClickTime = DateTime.Now;
		}
		else
		{
			TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Recharge_RechargeNotOpen"), null);
		}
	}

	private void RequestRechargeEnable()
	{
		// Once the rules have been shown, a player who is not yet VIP gets the VIP activation tips
		// instead, and nothing is sent to the server.
		if (VIPData.HasShowRules && !VIPData.Instance.HasBecomeVip())
		{
			VIPData.SetVipTipsType(VIPTipsType.VipRechange);
			UIMgr.ShowUISync(UIFlag.ui_vipactivetips, null);
			return;
		}
		GameMsg_C2S_RechargeRewardEnable gameMsg_C2S_RechargeRewardEnable = new GameMsg_C2S_RechargeRewardEnable();
		NetworkMgr.SendMsg(gameMsg_C2S_RechargeRewardEnable);
		MsgWaitMgr.StartWaiting((GameMsgType)1408);
	}

	private void OnClickOneYuanBtn()
	{
		OpenUI(UIFlag.ui_oneyuan);
		if (!OneYuanData.HasRead())
		{
			OneYuanData.SetRead();
		}
	}

	private void OneYuanEffect()
	{
		if (m_OneYuanEffectCtrl != null)
		{
			// The dot shows only while the one-yuan icon is meant to be shown and its notice is
			// unread; OnClickOneYuanBtn marks it read.
			bool flag = OneYuanData.IsShowIcon() && !OneYuanData.HasRead();
			m_RedPointsCount += (flag ? 1 : 0);
			m_OneYuanEffectCtrl.ShowRedPoint(flag);
		}
	}

	private void OnClickCumulativeRechargeBtn()
	{
		OnClickActivityCenter(ActivityType.Activity_ChargeReward);
	}

	private void OnClickCumulativeSpendBtn()
	{
		OnClickActivityCenter(ActivityType.Activity_SpendReward);
	}

	private void OnClickOnLineRewardBtn()
	{
		if (AllActivityData.m_OnLineTimeInfo.m_ActivityOpen)
		{
			ActCenWndParam actCenWndParam = new ActCenWndParam();
			actCenWndParam.m_ActType = 9;
			OpenUI(UIFlag.ui_activitycenter, actCenWndParam);
		}
	}

	private void CumulativeRechargeEffect(out bool isNotAllGet)
	{
		// Callers have already checked that m_CumulativeRechargeCtrl is not null. The out flag
		// tells RefreshShortCutArea whether any reward is still unclaimed.
		int chargeRewardNum = AllActivityData.GetChargeRewardNum(out isNotAllGet);
		m_CumulativeRechargeCtrl.ShowRedPoint(chargeRewardNum > 0);
		m_RedPointsCount += chargeRewardNum;
	}

	private void CumulativeSpendEffect(out bool isNotAllGet)
	{
		int spendRewardNum = AllActivityData.GetSpendRewardNum(out isNotAllGet);
		m_CumulativeSpendCtrl.ShowRedPoint(spendRewardNum > 0);
		m_RedPointsCount += spendRewardNum;
	}

	private void CumulativeLoveFund()
	{
		// The pending count is the reward count, plus one when an investment reward is waiting.
		int num = LoveFundData.RewardCount;
		if (LoveFundData.CurInvestState == FundInvestState.HasInvestReward)
		{
			num++;
		}
		m_RedPointsCount += num;
		m_LoveFundCtrl.ShowRedPoint(num > 0);
	}

	private void OnClickDailyRechargeSpendBtn()
	{
		OnClickActivityCenter(ActivityType.Activity_ExpenseAndRecharge);
	}

	private void DailyRechargeSpendEffect(out bool isNotAllGet, out AwardType awardType)
	{
		// The out values pass back whether rewards remain and the award type that
		// RefreshShortCutArea uses to pick a label.
		int spendRewardDayNum = AllActivityData.GetSpendRewardDayNum(out isNotAllGet, out awardType);
		if (m_DailyRechargeSpendCtrl != null)
		{
			m_DailyRechargeSpendCtrl.ShowRedPoint(spendRewardDayNum > 0);
			m_RedPointsCount += spendRewardDayNum;
		}
	}

	private void OnClickExchangeItemBtn()
	{
		OnClickActivityCenter(ActivityType.Activity_ItemReward);
	}

	private void ExchageItemEffect()
	{
		int canExchangeNum = AllActivityData.GetCanExchangeNum();
		m_ExchangeItemCtrl.ShowRedPoint(canExchangeNum > 0);
		m_RedPointsCount += canExchangeNum;
	}

	private void OnClickActivityCenter(ActivityType actType)
	{
		// The activity center opens only when the activity type appears in the activity list; if
		// it is absent the click does nothing. The window is parented to the owning window, not to
		// ui_world.
		foreach (AllActivityInfo allAct in AllActivityData.m_AllActList)
		{
			if (allAct != null && allAct.m_ActivityType == (byte)actType)
			{
				ActCenWndParam actCenWndParam = new ActCenWndParam();
				actCenWndParam.m_ActType = (byte)actType;
				UIMgr.ShowUISync(UIFlag.ui_activitycenter, actCenWndParam, m_BelongWnd.UIID);
				break;
			}
		}
	}

	private void ActivityReadState(ActivityType actType, ShowEffectControl control)
	{
		if (!(control != null))
		{
			return;
		}
		// Only the first matching entry sets the dot, which shows while that activity has not been
		// read.
		for (int i = 0; i < AllActivityData.m_AllActList.Count; i++)
		{
			AllActivityInfo allActivityInfo = AllActivityData.m_AllActList[i];
			if (allActivityInfo != null && allActivityInfo.m_ActivityType == (byte)actType)
			{
				control.ShowRedPoint(!allActivityInfo.m_hasRead);
				break;
			}
		}
	}

	private void OpenUI(UIFlag flag, object exData = null)
	{
		// Every window opened through here is parented to ui_world.
		UIMgr.ShowUISync(flag, exData, UIFlag.ui_world);
	}

	private void ShowStarShowTips(bool isShow)
	{
		if (m_StarShowEffectCtrl != null)
		{
			m_StarShowEffectCtrl.ShowRedPoint(isShow);
			// The star show tip callback registered in OnEnable also lands here, so each tip
			// change adds to the running total.
			m_RedPointsCount += (isShow ? 1 : 0);
		}
	}

	private void HideChildObj()
	{
		if (NewGuideData.UnlockInfo != null)
		{
			// Each function in the pending unlock list gets its child object closed until its
			// unlock animation finishes.
			List<uint> functionID = NewGuideData.UnlockInfo.m_FunctionID;
			for (int i = 0; i < functionID.Count; i++)
			{
				CloseChildObj(functionID[i], false);
			}
		}
	}

	private void OnStartOpenChildObj(uint funcID)
	{
		switch ((UnlockFuncType)funcID)
		{
		case UnlockFuncType.OnlineTime:
			// Only the online-time unlock needs a flag at the start of the animation, so that the
			// countdown labels stay hidden while the icon moves.
			m_OnlineRewardMoving = true;
			break;
		}
	}

	private void OpenChildObj(uint funcID)
	{
		// Revealing an icon changes the layout, so the grids are positioned again right away.
		CloseChildObj(funcID, true);
		Reposition();
	}

	private void CloseChildObj(uint funcID, bool open)
	{
		// Maps each unlock type to its control and opens or closes that control's child object.
		// Types that are not listed are ignored.
		switch ((UnlockFuncType)funcID)
		{
		case UnlockFuncType.Puzzle:
			if (m_PuzzleEffectCtrl != null)
			{
				m_PuzzleEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.MagicArray:
			if (m_MagicArrayEffectCtrl != null)
			{
				m_MagicArrayEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.CatTreasure:
			if (m_CatTreasureEffectCtrl != null)
			{
				m_CatTreasureEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.FirstRechange:
			if (m_RechargeEffectCtrl != null)
			{
				m_RechargeEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.TotalRechange:
			if (m_CumulativeRechargeCtrl != null)
			{
				m_CumulativeRechargeCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.DailyConsume:
			if (m_DailyRechargeSpendCtrl != null)
			{
				m_DailyRechargeSpendCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.Exchange:
			if (m_ExchangeItemCtrl != null)
			{
				m_ExchangeItemCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.StarShow:
			if (m_StarShowEffectCtrl != null)
			{
				m_StarShowEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.Activity:
			if (m_ActivityEffectCtrl != null)
			{
				m_ActivityEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.Welfare:
			if (m_WelfareEffectCtrl != null)
			{
				m_WelfareEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.TotalConsume:
			if (m_CumulativeSpendCtrl != null)
			{
				m_CumulativeSpendCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.OneYuan:
			if (m_OneYuanEffectCtrl != null)
			{
				m_OneYuanEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.LoveFund:
			if (m_LoveFundCtrl != null)
			{
				m_LoveFundCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.FresherReward:
			if (m_FresherRewardCtrl != null)
			{
				m_FresherRewardCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.FresherQuest:
			if (m_FresherQuestCtrl != null)
			{
				m_FresherQuestCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.OnlineTime:
			if (m_OnlineRewardCtrl != null)
			{
				m_OnlineRewardCtrl.IsOpenChildObj(open);
				// The moving flag is cleared on both hide and reveal, so HideChildObj also ends
				// it.
				m_OnlineRewardMoving = false;
			}
			break;
		case UnlockFuncType.MonthCard:
			if (m_MonthCardCtrl != null)
			{
				m_MonthCardCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.LWStar:
			if (m_LWStarEffectCtrl != null)
			{
				m_LWStarEffectCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.MusicList:
			if (m_MusicListCtrl != null)
			{
				m_MusicListCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.ClothDyeing:
			if (m_DyeingCtrl != null)
			{
				m_DyeingCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.StarLevel:
			if (m_StarLevelCtrl != null)
			{
				m_StarLevelCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.DiamondLeague:
			if (m_DiamondLeagueCtrl != null)
			{
				m_DiamondLeagueCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.SelectionGame:
			if (m_SelectionCtrl != null)
			{
				m_SelectionCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.Adventure:
			if (m_AdventureCtrl != null)
			{
				m_AdventureCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.ThemeActivity:
			if (m_ThemeActivityCtrl != null)
			{
				m_ThemeActivityCtrl.IsOpenChildObj(open);
			}
			break;
		case UnlockFuncType.SpecialDiscount:
			if (m_SpecialDiscountCtrl != null)
			{
				m_SpecialDiscountCtrl.IsOpenChildObj(open);
			}
			break;
		}
	}

	private void OnClickMenu()
	{
		// ChangeScale_ByiTween flips m_IsOn first, so the contract object shows after expanding
		// and the stretch object after collapsing. Without content nothing flips and both simply
		// follow the current state.
		ChangeScale_ByiTween();
		UIUtils.SetActive(m_Contract, m_IsOn);
		UIUtils.SetActive(m_Stretch, !m_IsOn);
	}

	private void ChangeScale_ByiTween()
	{
		if (!(m_ContentObj != null))
		{
			return;
		}
		// Tweens still running from an earlier click are stopped so that quick repeated clicks do
		// not stack up.
		iTween.Stop(m_ContentObj, "move");
		iTween.Stop(m_ContentObj, "scale");
		Vector3 vector = Vector3.zero;
		Vector3 zero = Vector3.zero;
		if (m_IsOn)
		{
			m_IsOn = false;
			// Collapsing shrinks the content to a tenth of its size while moving it to m_OpenPos.
			// Expanding grows it back to full size at the origin.
			vector = new Vector3(0.1f, 0.1f, 1f);
			zero = m_OpenPos;
		}
		else
		{
			m_IsOn = true;
			// The content is made active before expanding so the growth is visible. When
			// collapsing it is deactivated only after the tween, in OnCompleteScale.
			UIUtils.SetActive(m_ContentObj, m_IsOn);
			vector = Vector3.one;
		}
		Hashtable hashtable = new Hashtable();
		hashtable.Add("islocal", true);
		hashtable.Add("time", 0.1f);
		hashtable.Add("position", zero);
		iTween.MoveTo(m_ContentObj, hashtable);
		Hashtable hashtable2 = new Hashtable();
		hashtable2.Add("scale", vector);
		hashtable2.Add("time", 0.1f);
		hashtable2.Add("delay", 0f);
		hashtable2.Add("easetype", iTween.EaseType.linear);
		// iTween calls OnCompleteScale on this object when the scale tween ends.
		hashtable2.Add("oncomplete", "OnCompleteScale");
		hashtable2.Add("oncompletetarget", base.gameObject);
		iTween.ScaleTo(m_ContentObj, hashtable2);
	}

	private void OnCompleteScale()
	{
		UIUtils.SetActive(m_ContentObj, m_IsOn);
		InitShortCut();
		// When the bar is collapsed, the early return in RefreshShortCutArea skips the reset. The
		// tip therefore reflects red dots counted by the last full pass plus any added by handlers
		// and ShowNewSprite since then.
		if (!(m_TipObject != null) || m_IsOn)
		{
			return;
		}
		m_TipObject.SetActive(m_RedPointsCount > 0);
	}
}
