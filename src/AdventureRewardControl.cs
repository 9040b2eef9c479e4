/*
 * Drives the level-reward page of the adventure screen. It builds a horizontal list of per-level
 * reward rows, keeps only a thirty-level window of them active, and updates their buttons and the
 * red point from server replies. RefreshGrid creates m_RewardItemDic and starts AddItemList,
 * during which rows register themselves through AddDic, and the list is then centred on the
 * player's level. Scroll-bar changes call OnNeedActiveItem, which shifts the window ten levels
 * through RefreshItemList, while m_isRefreshing blocks overlapping shifts. Buy-level and claim
 * replies update AdventureData and request reward info again, and that reply refreshes the row
 * buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Adventure;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Reward;

public class AdventureRewardControl : NetMonoBehaviour
{
	//父
	[SerializeField]
	private AdventureUIControl m_Control = null;
	//Grid
	[SerializeField]
	private DraggablePanelImp m_Imp = null;
	//当前噢噢点
	[SerializeField]
	private UILabel m_BonusPointLbl = null;
	//滚动条
	[SerializeField]
	private UIScrollBar m_ScrollBar = null;
	//结束时间
	[SerializeField]
	private UILabel m_EndTimeLbl = null;
	//抽大奖的时间
	[SerializeField]
	private UILabel m_RewardTimeLbl = null;
	//当前噢噢点
	[SerializeField]
	private UILabel m_CurBonusPointLbl = null;
	//预览区域
	[SerializeField]
	private GameObject m_PreviewArea = null;
	/// <summary>
	/// Grid inside the preview area, filled by OnClickPreviewReward with the activity's reward
	/// list.
	/// </summary>
	[SerializeField]
	private DraggablePanelImp m_PreviewImp = null;
	/// <summary>
	/// Receives the item clicks forwarded by OnClickPreview.
	/// </summary>
	[SerializeField]
	private GlobUI_PreviewControl m_PreviewControl = null;
	//购买按钮
	[SerializeField]
	private UIImageButton m_BuyLevelBtn = null;
	//红点
	[SerializeField]
	private GameObject m_RedPoint = null;
	
	//等级为关键字，Item为value的字典
	private Dictionary<int, AdventureRewardItem> m_RewardItemDic;
	//当前滑动列表中元素数量
	private int m_CurItemCount = 0;
	//当前位置，默认为第一位
	private int m_CurIndex = 1;
	/// <summary>
	/// Changed by RefreshItemList when the window moves. m_CurIndex is the first level of the
	/// middle ten of the thirty active rows, which run from m_CurIndex - 10 to m_CurIndex + 19.
	/// </summary>
	private int CurIndex
	{
		get
		{
			return m_CurIndex;
		}
		set
		{
			value = Mathf.Clamp(1, value, System.Convert.ToInt32(Mathf.Ceil(AdventureData.MaxLevel / 10)) * 10 + 1);
			m_CurIndex = value;
		}
	}
	//是否正在刷新中
	private bool m_isRefreshing = false;

	/// <summary>
	/// The reward-info, buy-level and claim reply handlers are registered once here, not in
	/// OnEnable.
	/// </summary>
	void Start()
	{
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestRewardInfoRes, OnGetRewardInfo);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestBuyLevelRes, OnBuyLevelRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestGetLevelRewardRes, OnGetLevelRewardRes);
	}

	/// <summary>
	/// Runs on every scroll-bar change and does nothing until the grid exists or while a shift or
	/// the first build is running. A scroll value of exactly 1 means the far end and moves the
	/// window forward; exactly 0 means the start and moves it back.
	/// </summary>
	void OnNeedActiveItem(UIScrollBar sb)
	{
		if (m_RewardItemDic == null || m_isRefreshing)
		{
			return;
		}

		//下到底了
		if (sb.scrollValue == 1f && (m_CurIndex < AdventureData.MaxLevel - 10))
		{	
			// Stopping by name before starting keeps at most one shift running. The string
			// overload of StartCoroutine is what lets StopCoroutine(string) stop it.
			StopCoroutine("RefreshItemList");
			StartCoroutine("RefreshItemList", 0);
		}
		//上到顶了
		else if (sb.scrollValue == 0f && m_CurIndex > 1)
		{
			StopCoroutine("RefreshItemList");
			StartCoroutine("RefreshItemList", 1);
		}
	}

	/// <summary>
	/// dir 0 moves the active window forward ten levels and dir 1 moves it back. Each row toggled
	/// yields one frame, so a shift is spread over up to twenty frames, and the window stays thirty
	/// levels wide.
	/// </summary>
	IEnumerator RefreshItemList(int dir)
	{
		if (dir == 0)
		{
			m_isRefreshing = true;
			// Going forward, the block just behind the current start is hidden before CurIndex
			// moves ten levels on. With CurIndex 21, levels 11 to 20 are hidden and 41 to 50 are
			// shown.
			for (int i = m_CurIndex - 10; i < m_CurIndex; i++)
			{
				if (m_RewardItemDic != null && m_RewardItemDic.ContainsKey(i))
				{
					UIUtils.SetActive(m_RewardItemDic[i], false);
					yield return null;
				}
			}
			CurIndex += 10;
			for (int i = m_CurIndex + 10; i < m_CurIndex + 20; i++)
			{
				if (m_RewardItemDic != null && m_RewardItemDic.ContainsKey(i))
				{
					UIUtils.SetActive(m_RewardItemDic[i], true);
					// Rows are hidden while outside the window, so their icons are applied again
					// when they are shown.
					m_RewardItemDic[i].RefreshIcon();
					yield return null;
				}
			}
			m_isRefreshing = false;
		}
		else if (dir == 1)
		{
			m_isRefreshing = true;
			// Going back from CurIndex 31, levels 41 to 50 are hidden, CurIndex becomes 21, and
			// levels 11 to 20 are shown.
			for (int i = m_CurIndex + 10; i < m_CurIndex + 20; i++)
			{
				if (m_RewardItemDic != null && m_RewardItemDic.ContainsKey(i))
				{
					UIUtils.SetActive(m_RewardItemDic[i], false);
					yield return null;
				}
			}
			CurIndex -= 10;
			for (int i = m_CurIndex - 10; i < m_CurIndex; i++)
			{
				if (m_RewardItemDic != null && m_RewardItemDic.ContainsKey(i))
				{
					UIUtils.SetActive(m_RewardItemDic[i], true);
					m_RewardItemDic[i].RefreshIcon();
					yield return null;
				}
			}
			m_isRefreshing = false;
		}
	}

	/// <summary>
	/// The reply is handled by OnGetRewardInfo, which updates the row buttons and the red point.
	/// </summary>
	public void RequestRewardInfo()
	{
		GameMsg_C2S_Adventure_RequestRewardInfo msg = new GameMsg_C2S_Adventure_RequestRewardInfo();
		NetworkMgr.SendMsg(msg);
	}
	
	/// <summary>
	/// Both times are unsigned seconds since 1970, converted to dates for display.
	/// </summary>
	public void InitUI()
	{
		AdventureActivityInfo info = AdventureActivityData.AdventureActivityInfo;

		UIUtils.LabelShow(m_EndTimeLbl, CommonFunc.GetActivityDateTime(CommonFunc.GetDateTimeByUnsignedInt32From1970(info.m_nEndTime)));
		UIUtils.LabelShow(m_RewardTimeLbl, CommonFunc.GetActivityDateTime(CommonFunc.GetDateTimeByUnsignedInt32From1970(info.m_nRewardTime)));
	}

	//刷新噢噢点
	public void RefreshBonusPoint()
	{
		// Below the maximum level, the label shows current points against the next level's
		// requirement; level 5, for example, reads the required points of level 6. At the maximum
		// it shows 0 and 0 and disables the buy button, so OnClickBuyLevel is not offered when
		// there is no next level.
		AdventurePlayerInfo info = AdventureData.m_PlayerInfo;

		string text = null;
		if (info.m_nLevel < AdventureData.MaxLevel)
		{
			AdventureRewardInfo info1 = AdventureRewardData.GetAdventureRewardInfo(info.m_nLevel + 1);
		
			int curBonusPoint = info.m_nBonusPoint;
			int bonusPoint = info1.m_nRequiredPoint;
			text = SystemTips.GetTipsContent("Adventure_CurBonusPoint", new object[] { curBonusPoint, bonusPoint});
		
			UIUtils.SetButtonEnable(m_BuyLevelBtn, true);
		}
		else
		{
			text = SystemTips.GetTipsContent("Adventure_CurBonusPoint", new object[] { 0, 0 });

			UIUtils.SetButtonEnable(m_BuyLevelBtn, false);
		}

		UIUtils.LabelShow(m_CurBonusPointLbl, text);
	}

	void OnGetRewardInfo(GameMsgBase msg)
	{
		GameMsg_S2C_Adventure_RequestRewardInfoRes res = msg as GameMsg_S2C_Adventure_RequestRewardInfoRes;
		if (res == null)
		{
			return;
		}

		// m_RewardItemDic is null before RefreshGrid and after OnDisable, and in that case the
		// reply changes nothing on screen.
		if (m_RewardItemDic != null)
		{
			RefreshBtnState();
		}
	}

	/// <summary>
	/// Applies every player reward record to its row. It turns on the red point if any level has a
	/// normal or senior reward waiting to be claimed. Once one is found, later records skip that
	/// check, but their rows are still updated.
	/// </summary>
	void RefreshBtnState()
	{
		RoleAdventureReward reward = null;
		bool hasReward = false;
		List<RoleAdventureReward> temp = AdventureRewardData.m_PlayerRewardInfos;
		for (int i = 0; i < temp.Count; i++)
		{
			reward = temp[i];
			if (reward == null)
			{
				continue;
			}
			SetBtnState(reward);

			if (hasReward)
			{
				continue;
			}
			if (reward.m_nNormalRewardState == AdventureRewardState.NeedGet || reward.m_nSeniorRewardState == AdventureRewardState.NeedGet)
			{
				hasReward = true;
			}
		}
		UIUtils.SetActive(m_RedPoint, hasReward);
	}

	void SetBtnState(RoleAdventureReward reward)
	{
		AdventureRewardItem item = null;
		// Levels whose row is not registered are skipped.
		if (m_RewardItemDic != null)
		{
			m_RewardItemDic.TryGetValue(reward.m_nLevel, out item);
		}
		if (item != null)
		{
			item.SetBtnState(reward);
		}
	}

	void OnBuyLevelRes(GameMsgBase msg)
	{
		GameMsg_S2C_Adventure_RequestBuyLevelRes res = msg as GameMsg_S2C_Adventure_RequestBuyLevelRes;
		if (res == null)
		{
			return;
		}
		// On success the new level and points are stored, and the parent refreshes its level
		// label, progress bar and point text. Reward info is then requested again so the row
		// buttons follow the new level. Errors show a tip whose key is built from the error code.
		if (res.m_nError == (byte)EAdventureBuyLevelError.eAdventureBuyLevelError_OK)
		{
			AdventureData.RefreshLevelAndPoint(res.m_nLevel, res.m_nBonusPoint);
			m_Control.InitUI();
			RequestRewardInfo();	//刷新显示
		}
		else
		{
			TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("EAdventureBuyLevelError_" + res.m_nError));
		}
	}

	public void OnClickPreview(CItemInfo info)
	{
		if (m_PreviewControl != null)
		{
			m_PreviewControl.OnClickPreview(info);
		}
	}

	/// <summary>
	/// Builds the parameter for the reward window shown after a successful claim. Numerical rewards
	/// are added by coin type and amount, and item rewards go into the item list, all inside a
	/// single RewardItemAndMoney.
	/// </summary>
	public RewardWithVipWndParam GetShowRewardData(CommonFunc.RewardParam param)
	{
		string title = SystemTips.GetTipsContent("RewardWithVip_Title");
		string content = SystemTips.GetTipsContent("RewardWithVip_Content");
		byte nRewardType = 6;
		RewardWithVipWndParam curReward = new RewardWithVipWndParam(title,content,nRewardType);

		RewardItemAndMoney rewardMoney = new RewardItemAndMoney();
		for (int i = 0; i < param.Rewards.Count; ++i)
		{
		    if (param.Rewards[i] is INumericalInfo)
		    {
                INumericalInfo data = param.Rewards[i] as INumericalInfo;
                rewardMoney.AddNumericalReward(data.CoinType, data.Value);
				
		    }
		    else if ((param.Rewards[i] is IItemBriefInfo))
		    {
                rewardMoney.m_ListRewardItems.Add(param.Rewards[i] as RewardItemElem);
		    }
		}
		
		curReward.SetReward(new List<RewardItemAndMoney>{ rewardMoney });
		return curReward;
	}

	void OnGetLevelRewardRes(GameMsgBase msg)
	{
		GameMsg_S2C_Adventure_RequestGetlevelRewardRes res = msg as GameMsg_S2C_Adventure_RequestGetlevelRewardRes;
		if (res == null)
		{
			return;
		}
		// AdventureData.CurShowReward is set by AdventureRewardItem when the claim is sent. On
		// success it is shown in the reward window, reward info is requested again to refresh the
		// buttons, and the field is cleared.
		if (res.m_nError == (byte)EAdventureGetLevelRewardError.eAdventureGetLevelRewardError_OK)
		{
            UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, AdventureData.CurShowReward);
            RequestRewardInfo();
			AdventureData.CurShowReward = null;
		}
		else
		{
			TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("EAdventureGetLevelRewardError_" + res.m_nError));
		}
	}

	protected override void OnEnable()
	{
		// Scroll handling is attached only while the page is active.
		m_ScrollBar.onChange += OnNeedActiveItem;

		base.OnEnable();
	}

	protected override void OnDisable()
	{
		m_ScrollBar.onChange -= OnNeedActiveItem;
		// A stopped coroutine never reaches its own m_isRefreshing = false, so the flag and the
		// list state are reset here. The next RefreshGrid then starts from an empty dictionary.
		StopCoroutine("AddItemList");
		StopCoroutine("RefreshItemList");

		m_CurIndex = 1;
		m_CurItemCount = 0;
		m_RewardItemDic = null;
		m_isRefreshing = false;
		base.OnDisable();
	}

	//刷新列表
	public void RefreshGrid()
	{
		// The dictionary must exist before AddItemList runs, because AddDic ignores rows while it
		// is null.
		m_RewardItemDic = new Dictionary<int, AdventureRewardItem>();
		StopCoroutine("AddItemList");
		StartCoroutine("AddItemList");

	}

	IEnumerator AddItemList()
	{
        // m_isRefreshing stays true for the whole build, so scrolling cannot start a shift in the
        // meantime. The grid's own iterator is advanced one step per frame.
        m_isRefreshing = true;
		m_Imp.Init(this);
		IEnumerator itor = m_Imp.AddItemList(AdventureRewardData.AdventureRewardList);
		while (itor.MoveNext())
		{
		    yield return null;
		}

		// m_CurIndex becomes the first level of the player's block of ten, with a multiple of ten
		// counted as the end of its block: level 37 gives 31, and level 40 also gives 31. Rows
		// m_CurIndex - 10 to m_CurIndex + 19 are then shown, which is 21 to 50 in both cases.
		int playerLev = AdventureData.m_PlayerInfo.Level;
		if (playerLev % 10 != 0)
		{
            m_CurIndex = playerLev / 10 * 10 + 1;
		}
		else
		{
            m_CurIndex = (playerLev / 10 - 1) * 10 + 1;
		}
		for (int i = m_CurIndex - 10; i < m_CurIndex + 20; i++ )
		{
		    if (m_RewardItemDic != null && m_RewardItemDic.ContainsKey(i))
		    {
		        UIUtils.SetActive(m_RewardItemDic[i], true);
		        m_RewardItemDic[i].RefreshIcon();
		    }
		}

	    // The panel is scrolled to the player's row by moving the clip range by x and the panel by
	    // -x, at 90 units per level. The level index is kept between 0 and MaxLevel - 5, so level
	    // 37 gives x = 3240.
	    UIPanel panel = m_Imp.DraggablePanel.panel;
		m_Imp.DraggablePanel.dragEffect = UIDraggablePanel.DragEffect.None;
        int val = playerLev - 1;
        if (val == -1)
            val = 0;
        if (val > AdventureData.MaxLevel - 5)
            val = AdventureData.MaxLevel - 5;
        int x = (val) * 90;
        Vector4 cr = panel.clipRange;
	    cr.x = x;
	    panel.clipRange = cr;
	    Vector3 pos = panel.transform.localPosition;
	    pos.x = -x;
	    panel.transform.localPosition = pos;

            // Button states are applied only after the rows have registered.
            RefreshBtnState();
	    
        m_isRefreshing = false;
	}

	/// <summary>
	/// The first row registered for a level is kept; later rows with the same level are ignored.
	/// </summary>
	public void AddDic(AdventureRewardItem item)
	{
		if (m_RewardItemDic != null && !m_RewardItemDic.ContainsKey(item.Level))
		{
			m_RewardItemDic.Add(item.Level, item);
		}
	}

    /// <summary>
    /// Fills m_Imp directly with the first ten reward entries and records their count, so
    /// AdventureRewardList must hold at least ten entries.
    /// </summary>
    void LoadReward()
    {
        if (m_Imp != null)
        {
            List<AdventureRewardInfo> rewardInfoList = new List<AdventureRewardInfo>();
            for (int i = 0; i < 10; i++)
            {
                rewardInfoList.Add(AdventureRewardData.AdventureRewardList[i]);
            }
            m_Imp.RefreshGrid(rewardInfoList, this);
            m_CurItemCount = rewardInfoList.Count;
        }
    }

	/// <summary>
	/// Shows the next level's money type and cost in a yes/no box, and RequestBuyLevel runs on
	/// confirmation. This needs a next level to exist.
	/// </summary>
	void OnClickBuyLevel()
	{
		AdventureRewardInfo info = AdventureRewardData.GetAdventureRewardInfo(AdventureData.m_PlayerInfo.m_nLevel + 1);

		string moneyType = SystemTips.GetTipsContent("Money_Type_" + (int)info.m_nLevelUpMoneyType);
		string moneyCost = info.m_nLevelUpMoneyCost.ToString();

		string text = SystemTips.GetTipsContent("Adventure_BuyLevel", new object[]{moneyType, moneyCost});
		TipsBoxMgr.ShowYesNoTipsBox(text, RequestBuyLevel);
	}

	void RequestBuyLevel()
	{
		GameMsg_C2S_Adventure_RequestBuyLevel msg = new GameMsg_C2S_Adventure_RequestBuyLevel();
		NetworkMgr.SendMsg(msg);

		// Waits for the buy reply, which OnBuyLevelRes handles.
		MsgWaitMgr.StartWaiting((GameMsgType)GameMsgType.MSG_S2C_Adventure_RequestBuyLevelRes);
	}

	void OnClickBuyAdventureSuit()
	{
		UIMgr.ShowUISync(UIFlag.ui_adventuresuit, UIFlag.ui_adventure, null, UIFlag.ui_adventure);
	}

	void OnClickPreviewReward()
	{
		// The preview grid shows the activity's overall reward list, and OnClickClosePreview hides
		// the area again.
		UIUtils.SetActive(m_PreviewArea, true);
		m_PreviewImp.RefreshGrid(AdventureActivityData.AdventureActivityInfo.RewardList.Rewards, this);
	}

	void OnClickClosePreview()
	{
		UIUtils.SetActive(m_PreviewArea, false);
	}
}
