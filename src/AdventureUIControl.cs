/*
 * Hosts the adventure window, which has a reward page and a quest page. Showing or refreshing the
 * window requests config and player info and rebuilds the reward grid. The player-info reply fills
 * the header and starts the reward and quest requests. Tabs are switched by moving the inactive
 * page to a y of 10000 rather than by deactivating it.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Adventure;
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Adventure;


public class AdventureUIControl : UIWnd
{
	[SerializeField]
	private Glob_HelpCtrl m_HelpCtrl = null;
	[SerializeField]
	private GameObject m_RewardObj = null;
	[SerializeField]
	private GameObject m_QuestObj = null;
	[SerializeField]
	private UISprite m_ProgressSprite = null;
	[SerializeField]
	private UILabel m_LevelLbl = null;
	[SerializeField]
	private UICheckboxExtern m_RewardCheckbox = null;
	[SerializeField]
	private AdventureRewardControl m_RewardControl = null;
	[SerializeField]
	private AdventureQuestControl m_QuestControl = null;
	[SerializeField]
	private UIImageButton m_QuestBtn = null;

	public override UIFlag UIID
	{
		get { return UIFlag.ui_adventure; }
	}
	
	void Start()
	{
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestPlayerInfoRes, OnGetPlayerInfo);
	}

	public override void OnShowWnd(WndData wndData)
	{
		base.OnShowWnd(wndData);

		RequestConfig();
		RequestPlayerInfo();

		UIUtils.SetButtonEnable(m_QuestBtn, AdventureData.m_bIsQuestOpen);

		// Each opening starts on the reward tab, with the quest page moved off screen.
		m_RewardCheckbox.CheckedInstantly = true;
		UIUtils.SetLocalPersition(m_QuestObj.transform, new Vector3(0f, 10000f, 0f));
		UIUtils.SetLocalPersition(m_RewardObj.transform, new Vector3(0f, 0f, 0f));

		m_RewardControl.RefreshGrid();
	}

    public override void OnRefreshWnd()
    {
        RequestConfig();
        RequestPlayerInfo();

        m_RewardControl.RefreshGrid();

        base.OnRefreshWnd();
	}

	public override void OnHideWnd()
	{
		base.OnHideWnd();
	}

	void RequestConfig()
	{
		GameMsg_C2S_Adventure_RequestConfig msg = new GameMsg_C2S_Adventure_RequestConfig();
		NetworkMgr.SendMsg(msg);
	}

	/// <summary>
	/// Progress is current points over the next level's requirement, so 30 of 120 fills 0.25. A
	/// requirement of 0 leaves the fill untouched, and at the maximum level the bar is emptied.
	/// </summary>
	public void InitUI()
	{
		AdventurePlayerInfo playerInfo = AdventureData.m_PlayerInfo;

		UIUtils.LabelShow(m_LevelLbl, playerInfo.m_nLevel);

		if (playerInfo.m_nLevel < AdventureData.MaxLevel)
		{
			AdventureRewardInfo levelNext = AdventureRewardData.GetAdventureRewardInfo(playerInfo.m_nLevel + 1);
			int curPoint = playerInfo.m_nBonusPoint;
			int reqPoint = levelNext.m_nRequiredPoint;
			if (reqPoint != 0)
			{
				m_ProgressSprite.fillAmount = (float)curPoint / (float)reqPoint;
			}
		}
		else
		{
			m_ProgressSprite.fillAmount = 0f;
		}

		m_RewardControl.RefreshBonusPoint();
	}

	void RequestPlayerInfo()
	{
		GameMsg_C2S_Adventure_RequestPlayerInfo msg = new GameMsg_C2S_Adventure_RequestPlayerInfo();
		NetworkMgr.SendMsg(msg);
	}

	void OnGetPlayerInfo(GameMsgBase msg)
	{
		GameMsg_S2C_Adventure_RequestPlayerInfoRes res = msg as GameMsg_S2C_Adventure_RequestPlayerInfoRes;
		if (res == null)
		{
			return;
		}

		// The header is refreshed first; then the reward and quest pages request their data and
		// show their activity times.
		InitUI();
		m_RewardControl.RequestRewardInfo();
		m_QuestControl.RequestQuestInfo();

		m_RewardControl.InitUI();
		m_QuestControl.InitUI();
	}

	void OnCheckRewardBtn()
	{
		// Config is requested again on every tab switch.
		RequestConfig();
		UIUtils.SetLocalPersition(m_QuestObj.transform, new Vector3(0f, 10000f, 0f));
		UIUtils.SetLocalPersition(m_RewardObj.transform, new Vector3(0f, 0f, 0f));

		m_RewardControl.RequestRewardInfo();
	}

	void OnCheckQuestBtn()
	{
		RequestConfig();
		UIUtils.SetLocalPersition(m_QuestObj.transform, new Vector3(0f, 0f, 0f));
		UIUtils.SetLocalPersition(m_RewardObj.transform, new Vector3(0f, 10000f, 0f));
 
    	m_QuestControl.RequestQuestInfo();
	}

	void OnClickHelp()
	{
		if (m_HelpCtrl != null)
		{
			m_HelpCtrl.gameObject.SetActive(true);
			m_HelpCtrl.Show();
		}
	}
	
	void OnClickClose()
	{
		UIMgr.CloseUI(this);
	}
}
