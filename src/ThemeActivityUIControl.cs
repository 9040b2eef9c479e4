/*
 * Drives a theme activity panel that shows the activity's quest list, its reward grid, a
 * background picture and the start-to-end date text. Init fills all of these, and Start registers
 * handlers for three server replies. When a quest reward claim succeeds, the quest list is redrawn
 * and the reward window opens with m_CurParam, which must be set through SetCurParam before each
 * claim because it is cleared after use. After every reward reply the panel asks for fresh quest
 * states, and that reply redraws the quest grid's buttons. A config reply closes the window with a
 * tip once the activity is no longer open.
 */
using LoveDance.Client.Common;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Network.MiShu;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Loading;

public class ThemeActivityUIControl : NetMonoBehaviour, IShowRewardControl, IPreviewControl, IUpdatePageHandler
{
    [SerializeField]
    private ThemeActivityMainControl m_MainControl;

    [SerializeField]
    private OverlappedGrid m_RewardGrid;

    [SerializeField]
    private OverlappedGrid m_QuestGrid;

    [SerializeField]
    private UILabel m_TimeLabel;

    [SerializeField]
    private UITexture m_BackgroundTex;

    [SerializeField]
    private UILabel m_QuestOverLabel;
    
    /// <summary>
    /// Parameters for the reward window shown after a successful claim; set through SetCurParam and
    /// nulled once shown.
    /// </summary>
    public RewardWithVipWndParam m_CurParam = new RewardWithVipWndParam(null, null, 0);

	void Start () 
    {
        // Of these three handlers, only the reward result reads the message itself; the other two
        // act on shared data classes or the grid.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ThemeActivity_ConfigRes, new NetMsgProcessor(OnGetThemeActivityConfig));
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestStateRes, new NetMsgProcessor(OnRefreshBtnState));
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestRewardResult, new NetMsgProcessor(OnGetQuestReward));
	}
	
	/// <summary>
	/// Called by the owner to fill the panel; the grids and the date label are filled at once,
	/// while the background loads over several frames in a coroutine.
	/// </summary>
	public void Init()
	{
        RefreshQuestGrid();
        RefreshRewardGrid();
        StartCoroutine(InitTexBackground());
        InitTime();
	}

    IEnumerator InitTexBackground()
    {
        // Steps the loader's enumerator once per frame, yielding null between steps, then fetches
        // the texture by name; if none is found, the current background stays.
        IEnumerator itor = LoveDance.Client.Loader.ExtraLoader.LoadExtraTextureSync(ThemeActivityData.m_strActivityPicure);
        while (itor.MoveNext())
        {
            yield return null;
        }

        Texture tempNewTex = LoveDance.Client.Loader.ExtraLoader.GetExtraTexture(ThemeActivityData.m_strActivityPicure);
        if (tempNewTex != null)
        {
            m_BackgroundTex.mainTexture = tempNewTex;
        }
    }

    void InitTime()
    {
        // Both times are formatted by CommonFunc.GetActivityDateTime and joined with "至" into one
        // label.
        string startTime = CommonFunc.GetActivityDateTime(ThemeActivityData.m_nStartTime);
        string endTime = CommonFunc.GetActivityDateTime(ThemeActivityData.m_nEndTime);
        UIUtils.LabelShow(m_TimeLabel, startTime + "至" + endTime);
    }

    public void OnClickPreview(CItemInfo info)
    {
        if (m_MainControl != null)
        {
            m_MainControl.OnClickPreview(info);
        }
    }

    /// <summary>
    /// Gives IShowRewardControl callers the reward grid's transform to use as their radio-button
    /// root.
    /// </summary>
    public Transform RadioButtonRoot()
    {
        return m_RewardGrid.transform;
    }
	
	public void SetCurParam(RewardWithVipWndParam param)
	{
		m_CurParam = param;
	}
	
	///--------Net MSG--------///
    void OnGetThemeActivityConfig(GameMsgBase msg)
    {
        // When the config marks the activity closed, an OK tip is shown and the theme activity
        // window closes only after the player confirms.
        if (!ThemeActivityData.m_nIsOpen)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("ThemeActivityTimeOver"), ()=>{
                UIMgr.CloseUI(UIMgr.GetUIWnd(UIFlag.ui_theme_activity));
            
            });
        }

    }

    void OnRefreshBtnState(GameMsgBase msg)
    {
        m_QuestGrid.RefreshState();
    }

    void OnGetQuestReward(GameMsgBase msg)
    {
        GameMsg_S2C_GetQuestRewardResult result = msg as GameMsg_S2C_GetQuestRewardResult;

        if (result != null)
        {
            // Code 0 refreshes the quest list and opens the reward-with-VIP window with
            // m_CurParam; any other code only shows an error tip.
            if (result.m_nResult == 0)
            {
                RefreshQuestGrid();
                UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, m_CurParam);
				// Cleared so a later claim cannot reuse these params; the next claim needs a new
				// SetCurParam.
				m_CurParam = null;
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Quest_HaveRewardError"));
            }
        }
        // Runs even when the message is not a reward result: every quest id from QuestData goes
        // into a state request, and a wait starts for MSG_S2C_GetQuestStateRes, which
        // OnRefreshBtnState handles.
        List<ushort> questIDList = new List<ushort>();
        QuestData.GetQuests(ref questIDList);
        GameMsg_C2S_GetQuestState msgToSend = new GameMsg_C2S_GetQuestState();
        msgToSend.m_QuestIDList.AddRange(questIDList);
        NetworkMgr.SendMsg(msgToSend);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetQuestStateRes);
    }
	///--------Net MSG--------///


    void RefreshQuestGrid()
    {
        if (m_QuestGrid != null)
        {
            // Sorting comes before reading so the grid follows QuestData's sorted order; when no
            // theme-activity quests remain, the "quest over" label is shown.
            QuestData.SortQuestList(EQuestType.THEMEACTIVITY);
            List<ushort> QuestList = QuestData.GetQuestListByType(EQuestType.THEMEACTIVITY, EKindType.None);
            m_QuestGrid.RefreshGrid(QuestList, this, this);
            UIUtils.SetActive(m_QuestOverLabel, QuestList.Count == 0);
        }
    }

    void RefreshRewardGrid()
    {
        // The rewards are copied into a List<object> because the grid takes untyped data; nothing
        // happens while m_RewardParam is null.
        if (m_RewardGrid != null && ThemeActivityData.m_RewardParam != null)
        {
            List<object> list = new List<object>();
            list.AddRange(ThemeActivityData.m_RewardParam.Rewards);
        
            m_RewardGrid.RefreshGrid(list, this, this);
        }
    }

    void OnClickNext()
    {
        if (m_RewardGrid != null)
        {
            // Page buttons move the reward grid directly; OnUpdatePage is empty, so page changes
            // need no extra work here.
            m_RewardGrid.ShowNext();
        }
    }

    void OnClickPre()
    {
        if (m_RewardGrid != null)
        {
            m_RewardGrid.ShowPre();
        }
    }

    #region Interface Member

    public void OnUpdatePage(int curPage, int totalPage)
    {

    }
    #endregion
}
