/*
 * Controls the diamond league window. It switches between a popularity ranking node and a
 * best-dance ranking node, each for the current or previous period, and handles ranking, vote,
 * sync and challenge messages registered in Start. Each tab handler sets the grid's Period before
 * showing its node. The ranking replies then fill that grid, and the person-list reply uses the
 * Period to decide whether vote buttons appear. RegisterCallback stores one vote callback per
 * role, which OnGetVoteForRes calls once and then discards.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.DiamondLeague;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.DiamondLeague;
using UnityEngine;

public class UIDiamondLeagueWnd : UIWnd
{
	// UI
	[SerializeField] private GameObject m_PersonNode;			//人气榜物体
	[SerializeField] private GameObject m_DanceNode;			//最佳舞蹈榜物体
	[SerializeField] private DiamondLeaguePersonGrid m_PersonGrid;	//人气榜Grid
	[SerializeField] private DiamondLeagueDanceGrid m_DanceGrid;	//最佳舞蹈榜Grid
	[SerializeField] private GameObject m_MyRank;				//我的排名
	[SerializeField] private UILabel m_MyRankLbl;				//我的排名文本
	/// <summary>
	/// This is a format string whose {0} receives the player's rank number.
	/// </summary>
	[SerializeField] private string m_InRank;					//处于排名
	[SerializeField] private string m_NoRank;					//暂未排名
	[SerializeField] private UICheckboxExtern m_PrePersonCheckbox;		//人气上期
	[SerializeField] private UICheckboxExtern m_CurPersonCheckbox;		//人气本期
	[SerializeField] private Glob_HelpCtrl m_HelpCtrl;			//大联赛规则
	[SerializeField] private GameObject m_RewardPanel;			//查看奖励
	[SerializeField] private DiamondLeagueRewardCheckbox m_PersonRewardbox;	//个人赛奖励选择

	[SerializeField] private DiamondLeagueStageMgr m_StageMgr;	//阶段管理器

	// 数据
	private System.Collections.Generic.Dictionary<uint, Callback<uint>> m_VoteCallbackDict		//key:被投者Id, value:投票回调
		= new System.Collections.Generic.Dictionary<uint, Callback<uint>>();

	public override UIFlag UIID
	{
		get { return UIFlag.ui_diamondleague; }
	}
	
	#region 基础

	/// <summary>
	/// 唤醒
	/// </summary>
	protected override void Awake()
	{
		base.Awake ();

		// Both ranking nodes start hidden; one is shown only when a tab handler calls SetState.
		UIUtils.SetActive(m_PersonNode, false);
		UIUtils.SetActive(m_DanceNode, false);
	}

	/// <summary>
	/// 开始
	/// </summary>
	private void Start()
	{
		// 消息处理器
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DiamondLeague_VoteForRes, OnGetVoteForRes);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DiamondLeague_PersonRankingList, OnGetPersonRankingList);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DiamondLeague_DanceRankingList, OnGetDanceRankingList);

		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DiamondLeague_Sync, OnGetDiamondLeagueSync);
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DiamondLeague_ChallengeRoom, OnDiamondLeagueChallengeRoom);
		// A successful ChallengeRoom reply disables the challenge button, and StartRoomSuc enables
		// it again.
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StartRoomSuc, OnStartRoomSuc);
	}

	/// <summary>
	/// 打开窗体时调用
	/// </summary>
	public override void OnShowWnd(WndData wndData)
	{
		base.OnShowWnd(wndData);
		OnRefreshWnd();
	}

	/// <summary>
	/// 刷新窗体时调用
	/// </summary>
	public override void OnRefreshWnd()
	{
		// 刷新UI
		RefreshUI();

		// 设置帮助
		if (m_HelpCtrl != null)
		{
			// The help panel is hidden and loaded with the rules title and content;
			// OnClickRewardHelp shows it later.
			m_HelpCtrl.gameObject.SetActive(false);
			m_HelpCtrl.SetHelp(SystemTips.GetTipsContent("DiamondLeague_RuelsTitle"), StaticData.DiamondLeagueDataMgr.RulesContent);
		}

		// 设置领奖面板
		UIUtils.SetActive<Glob_HelpCtrl>(m_HelpCtrl, false);
		UIUtils.SetActive(m_RewardPanel, false);
		// SetPersonChecked chooses which tab opens by default.
		SetPersonChecked();
		base.OnRefreshWnd();
	}

	/// <summary>
	/// 关闭窗口时调用
	/// </summary>
	public override void OnHideWnd()
	{
		base.OnHideWnd();

		// Both lists are hidden, so neither shows until SetPersonChecked picks a tab on the next
		// show.
		UIUtils.SetActive(m_PersonNode, false);
		UIUtils.SetActive(m_DanceNode, false);
	}
	#endregion	//基础

	/// <summary>
	/// 添加投票回调
	/// </summary>
	/// <param name="roleId">被投者Id</param>
	/// <param name="callback">投票回调</param>
	public void RegisterCallback(uint roleId, Callback<uint> callback)
	{
		// The indexer overwrites, so a second registration for the same role replaces the earlier
		// callback.
		m_VoteCallbackDict[roleId] = callback;
	}

	#region 刷新UI

	/// <summary>
	/// 刷新UI
	/// </summary>
	private void RefreshUI()
	{
		// 设置阶段
		if (m_StageMgr != null)
		{
			m_StageMgr.DoInitUI();
		}
	}

	/// <summary>
	/// 设置人气/最佳舞蹈榜
	/// </summary>
	/// <param name="isPerson">是否为人气榜</param>
	private void SetState(bool isPerson)
	{
		UIUtils.SetActive(m_PersonNode, isPerson);
		UIUtils.SetActive(m_DanceNode, !isPerson);
	}

	/// <summary>
	/// 选中默认打开的条目
	/// </summary>
	private void SetPersonChecked()
	{
		// 不处于海选阶段 默认打开人气本期
		if (DiamondLeagueData.TimeInfo.Stage != MatchStage.Close)
		{
			// In any stage other than Close, the current-period popularity tab is the default; in
			// the Close stage, the previous period is.
			if (m_CurPersonCheckbox != null)
			{
				// If the checkbox is already checked, the handler is called directly; otherwise
				// setting CheckedInstantly checks it.
				if(m_CurPersonCheckbox.isChecked)
				{
					OnClickCurPerson(true);
				}
				else
				{
					m_CurPersonCheckbox.CheckedInstantly = true;
				}
			}
		}
		// 处于海选阶段 默认打开人气上期
		else
		{
			if (m_PrePersonCheckbox != null)
			{
				if(m_PrePersonCheckbox.isChecked)
				{
					OnClickPrevPerson(true);
				}
				else
				{
					m_PrePersonCheckbox.CheckedInstantly = true;
				}
			}
		}
	}
	#endregion	//刷新UI

	#region 选择页签

	/// <summary>
	/// 点击人气本期
	/// </summary>
	/// <param name="isChecked">是否选中</param>
	private void OnClickCurPerson(bool isChecked)
	{
		// An unchecked event is ignored, so only the newly selected tab acts.
		if (isChecked)
		{
			if (m_PersonGrid != null)
			{
				m_PersonGrid.Period = DiamondLeagueRankPeriod.PersonCurrent;
			}

			// The node is turned off and then back on by SetState, so it cycles even when it was
			// already active, for example when switching between the current and previous
			// popularity tabs.
			UIUtils.SetActive(m_PersonNode, false);
			SetState(true);
		}

	}

	/// <summary>
	/// 点击人气上期
	/// </summary>
	/// <param name="isChecked">是否选中</param>
	private void OnClickPrevPerson(bool isChecked)
	{
		if (isChecked)
		{
			if (m_PersonGrid != null)
			{
				m_PersonGrid.Period = DiamondLeagueRankPeriod.PersonPrev;
			}

			UIUtils.SetActive(m_PersonNode, false);
			SetState(true);
		}
	}

	/// <summary>
	/// 点击最佳舞蹈本期
	/// </summary>
	/// <param name="isChecked">是否选中</param>
	private void OnClickCurDance(bool isChecked)
	{
		if (isChecked)
		{
			if (m_DanceGrid != null)
			{
				m_DanceGrid.Period = DiamondLeagueRankPeriod.DanceCurrent;
			}

			// This is the same off-then-on cycle as the popularity tabs, applied to the dance
			// node.
			UIUtils.SetActive(m_DanceNode, false);
			SetState(false);
		}
	}

	/// <summary>
	/// 点击最佳舞蹈上期
	/// </summary>
	/// <param name="isChecked">是否选中</param>
	private void OnClickPrevDance(bool isChecked)
	{
		if (isChecked)
		{
			if (m_DanceGrid != null)
			{
				m_DanceGrid.Period = DiamondLeagueRankPeriod.DancePrev;
			}

			UIUtils.SetActive(m_DanceNode, false);
			SetState(false);
		}
	}
	#endregion	//选择页签

	#region 查看奖励

	/// <summary>
	/// 点击查看奖励
	/// </summary>
	private void OnClickShowReward()
	{
		// Opening the reward panel also selects the personal reward checkbox.
		UIUtils.SetActive(m_RewardPanel, true);
		if(m_PersonRewardbox != null)
		{
			m_PersonRewardbox.SetChecked();
		}
	}

	/// <summary>
	/// 点击关闭查看奖励
	/// </summary>
	private void OnClickCloseReward()
	{
		UIUtils.SetActive(m_RewardPanel, false);
	}

	/// <summary>
	/// 显示奖励帮助
	/// </summary>
	private void OnClickRewardHelp()
	{
		if(m_HelpCtrl != null)
		{
			m_HelpCtrl.gameObject.SetActive(true);
			m_HelpCtrl.Show();
		}
	}
	#endregion	//查看奖励

	#region 网络

	/// <summary>
	/// 点击关闭UI
	/// </summary>
	private void OnClickClose()
	{
		UIMgr.CloseUI(this);
	}

	/// <summary>
	/// 获取投票结果
	/// </summary>
	private void OnGetVoteForRes(GameMsgBase Msg)
	{
		GameMsg_S2C_DiamondLeague_VoteForRes voteForResMsg = Msg as GameMsg_S2C_DiamondLeague_VoteForRes;
		if (voteForResMsg == null)
		{
			return;
		}

		if (voteForResMsg.Error != DiamondVoteError.Success)
		{
			// The error value's enum name is used as the tips key.
			TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent(voteForResMsg.Error.ToString()), null);
		}
		else
		{
			// The callback receives the server's vote count and is then removed, so each
			// registration fires at most once; replies for unregistered roles do nothing.
			if (m_VoteCallbackDict.ContainsKey(voteForResMsg.VoteRoleId))
			{
				Callback<uint> callback = m_VoteCallbackDict[voteForResMsg.VoteRoleId];
				if (callback != null)
				{
					callback(voteForResMsg.VoteNum);
				}
				m_VoteCallbackDict.Remove(voteForResMsg.VoteRoleId);
			}
		}
	}

	/// <summary>
	/// 获取人气榜排名
	/// </summary>
	private void OnGetPersonRankingList(GameMsgBase Msg)
	{
		GameMsg_S2C_DiamondLeague_PersonRankingList personRankingListMsg = Msg as GameMsg_S2C_DiamondLeague_PersonRankingList;
		if (personRankingListMsg != null)
		{
			bool showVoteBtn = false;
			MatchStage curStage = DiamondLeagueData.TimeInfo.Stage;
			// The result tag is shown only in the Vote stage.
			bool showResultTag = (curStage == MatchStage.Vote);
			if (m_PersonGrid.Period == DiamondLeagueRankPeriod.PersonCurrent)
			{
				// The vote button appears only on the current-period list, and only when m_MyRank
				// is zero or less.
				showVoteBtn = (personRankingListMsg.m_MyRank <= 0);
			}

			UIUtils.SetActive(m_MyRank, true);
			// A positive rank such as 5 is formatted into m_InRank; zero or less shows m_NoRank.
			UIUtils.LabelShow(m_MyRankLbl, (personRankingListMsg.m_MyRank > 0) ? string.Format(m_InRank, personRankingListMsg.m_MyRank) : m_NoRank);
			m_PersonGrid.FillData(personRankingListMsg.m_RankingInfos, personRankingListMsg.m_PageIndex, personRankingListMsg.m_TotalShowNum, this, showVoteBtn, showResultTag);
		}
	}

	/// <summary>
	/// 获取最佳舞蹈排名
	/// </summary>
	private void OnGetDanceRankingList(GameMsgBase Msg)
	{
		GameMsg_S2C_DiamondLeague_DanceRankingList danceRankingListMsg = Msg as GameMsg_S2C_DiamondLeague_DanceRankingList;
		if (danceRankingListMsg != null)
		{
			// The dance list has no personal rank, so the my-rank panel is hidden.
			UIUtils.SetActive(m_MyRank, false);
			m_DanceGrid.FillData(danceRankingListMsg.m_RankingInfos, danceRankingListMsg.m_PageIndex, danceRankingListMsg.m_TotalShowNum);
		}
	}

	/// <summary>
	/// 获取钻石联赛同步结果
	/// </summary>
	private void OnGetDiamondLeagueSync(GameMsgBase msg)
	{
		// A sync refreshes only the stage UI, not the ranking grids.
		RefreshUI();
	}

	/// <summary>
	/// 返回挑战海选赛短信
	/// </summary>
	/// <param name="msg"></param>
	private void OnDiamondLeagueChallengeRoom(GameMsgBase msg)
	{
		GameMsg_S2C_DiamondLeague_ChallengeRoom challengeRoomMsg = msg as GameMsg_S2C_DiamondLeague_ChallengeRoom;
		// Only a successful challenge reply disables the button; failures and other message types
		// are ignored.
		if (challengeRoomMsg != null && challengeRoomMsg.ChallengeError == DiamondChallengeError.Success)
		{
			if (m_StageMgr != null)
			{
				m_StageMgr.SetChallengeBtn(false);
			}
			else
			{
				Debug.LogError("UIDiamondLeagueWnd.OnEntryChallengeRoom m_StageMgr can not null");
			}
		}
	}

	/// <summary>
	/// 挑战成功
	/// </summary>
	private void OnStartRoomSuc(GameMsgBase msg)
	{
		if (m_StageMgr != null)
		{
			m_StageMgr.SetChallengeBtn(true);
		}
		else
		{
			Debug.LogError("UIDiamondLeagueWnd.OnStartRoomSuc m_StageMgr can not null");
		}
	}
	#endregion	//网络
}
