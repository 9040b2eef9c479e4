/*
 * Runs the judge screen. On show it sends a forced ranking request, shows the theme and resets the
 * praise and refresh labels and buttons. A refresh reply fills up to two player panels, or shows a
 * tip when the list is empty. A praise reply spends one praise and shows a reward. The counters
 * live in SelectionData and are decremented here on successful replies, so labels and button
 * states are recomputed from them after each change. Paid refreshes go through a yes/no box that
 * calls the same request method with false.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Data.Tips;

public class UISelectionJudgeControl : UIWnd
{
    [SerializeField] 
    SelectionJudgePlayerCtrl m_PlayerCtrl_1;
    [SerializeField]
    SelectionJudgePlayerCtrl m_PlayerCtrl_2;
    [SerializeField]
    UILabel m_TipsLbl;
    [SerializeField]
    UILabel m_ThemeLbl;
    [SerializeField]
    UILabel m_RefreshFreeCountLbl;
    [SerializeField]
    UILabel m_PraiseFreeCountLbl;
    [SerializeField]
    UILabel m_RewardRemainCountLbl;
    [SerializeField]
    UIImageButton m_RefreshBtn;
    [SerializeField]
    Glob_HelpCtrl m_HelpCtrl;

    [SerializeField]
    UIImageButton[] m_PraiseBtns;

    List<SelectionRankingInfo> m_SelectionRankingList;


    public override UIFlag UIID { get { return UIFlag.ui_selectionjudge; } }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        Init();
        SelectionData.RefreshVipInfo();

        UIUtils.LabelShow(m_ThemeLbl,SelectionData.m_TimeInfo.Theme);

        ResetPraise();

        ResetRefresh();
    }

    public override void OnRefreshWnd()
    {
        base.OnRefreshWnd();
    }
    

	// Use this for initialization
	void Start () {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_RefreshRes, OnGetSelectionRefreshRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_PraiseRes, OnGetPraiseRes);
	}

	
    void Init()
    {
        RequestRankingDetailDatas(true);
    }

    /// <summary>
    /// The parameter is an object so the method can also serve as the tip box callback. The bool
    /// passed there is unboxed here.
    /// </summary>
    void RequestRankingDetailDatas(object obj)
    {
        bool bForceUpdate = (bool)obj;
        // True marks the forced load made on show. The reply handler spends no refresh for it.
        NetworkMgr.SendMsg(new GameMsg_C2S_Selection_Refresh()
        {
            m_nSpecial = bForceUpdate
        });
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_C2S_Selection_Refresh);
    }

    void OnGetSelectionRefreshRes(GameMsgBase msg)
    {
        GameMsg_S2C_Selection_RefreshRes response = msg as GameMsg_S2C_Selection_RefreshRes;

        if (response != null && response.m_nError == 0)
        {
            // Only non-special replies spend a refresh: free ones first, then bought ones, and the
            // daily count always rises. For example, 0 free and 2 bought leaves 1 bought.
            if (response.m_nSpecial == false)
            {
                if (SelectionData.RefreshFreeCount > 0)
                {
                    SelectionData.RefreshFreeCount--;
                }
                else if (SelectionData.m_BuyRefreshCount > 0)
                {
                    SelectionData.m_BuyRefreshCount--;
                }

                SelectionData.m_DailyRefreshCount ++;
                
                ResetRefresh();
            }

            m_SelectionRankingList = response.RankingDatas;

            // The panels are rebuilt from the new list only after the counters are updated.
            InitPlayer();
        }
        else
        {
            // The error tip is keyed by the reply's code. Code 4 also closes the window.
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Selection_Refresh_"+response.m_nError));
            if (response.m_nError == 4)
            {
                UIMgr.CloseUI(this);
            }
        }

    }

    void InitPlayer()
    {
        if (m_SelectionRankingList != null)
        {
            int count = m_SelectionRankingList.Count;
            // Only counts of 0, 1 and 2 are handled. Any other count leaves the panels as they
            // were.
            if (count == 0)
            {
                UIUtils.SetActive(m_PlayerCtrl_1, false);
                UIUtils.SetActive(m_PlayerCtrl_2, false);
                UIUtils.SetActive(m_TipsLbl, true);
            }
            else if (count == 1)
            {
                UIUtils.SetActive(m_PlayerCtrl_1, true);
                UIUtils.SetActive(m_PlayerCtrl_2, false);
                UIUtils.SetActive(m_TipsLbl, false);
                m_PlayerCtrl_1.InitPlayer(m_SelectionRankingList[0]);
            }
            else if (count == 2)
            {
                UIUtils.SetActive(m_PlayerCtrl_1, true);
                UIUtils.SetActive(m_PlayerCtrl_2, true);
                UIUtils.SetActive(m_TipsLbl, false);
                m_PlayerCtrl_1.InitPlayer(m_SelectionRankingList[0]);
                m_PlayerCtrl_2.InitPlayer(m_SelectionRankingList[1]);
            }
        }
    }

    void ResetRefresh()
    {
        UIUtils.LabelShow(m_RefreshFreeCountLbl, SystemTips.GetTipsContent("SelectionRefreshFreeCount", SelectionData.RefreshFreeCount, StaticData.SelectionExtraMgr.RefreshFreeLimit));
        // The button stays enabled while either free or bought refreshes remain.
        bool bEnable = !(SelectionData.RefreshFreeCount == 0 && SelectionData.m_BuyRefreshCount == 0);
        UIUtils.SetButtonEnable(m_RefreshBtn, bEnable);
    }

    void ResetPraise()
    {
        // Free praises and bought praises are checked the same way as refreshes, and one flag sets
        // every praise button.
        UIUtils.LabelShow(m_PraiseFreeCountLbl, SystemTips.GetTipsContent("SelectionPraiseFreeCount", SelectionData.PraiseFreeCount));

        bool bEnable = !(SelectionData.PraiseFreeCount == 0 && SelectionData.m_BuyPraiseCount == 0);
        for (int i = 0; i < m_PraiseBtns.Length; i++)
        {
            UIUtils.SetButtonEnable(m_PraiseBtns[i], bEnable);
        }

        // The remaining reward count is looked up from the daily praise count and shown with a
        // suffix appended.
        UIUtils.LabelShow(m_RewardRemainCountLbl, StaticData.SelectionPraiseCountMgr.GetRewardRemainCount(SelectionData.m_DailyPraiseCount) + "次");
    }

    void OnGetPraiseRes(GameMsgBase msg)
    {
        GameMsg_S2C_Selection_PraiseRes response = msg as GameMsg_S2C_Selection_PraiseRes;
        if (response.m_nError == 0)
        {
            // A successful praise spends a free praise first, then a bought one, then raises the
            // daily count before the labels are reset.
            if (SelectionData.PraiseFreeCount > 0)
            {
                SelectionData.PraiseFreeCount--;
            }
            else if (SelectionData.m_BuyPraiseCount > 0)
            {
                SelectionData.m_BuyPraiseCount--;
            }
            SelectionData.m_DailyPraiseCount ++;
            ResetPraise();
            SelectionData.ShowReward();
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Selection_Praise_" + response.m_nError));
            // Code 5 also closes the window after the tip.
            if (response.m_nError == 5)
            {
                UIMgr.CloseUI(this);
            }
        }
    }

    void OnClickRefresh()
    {
        SelectionData.RefreshVipInfo();
        // With free refreshes left the request goes straight out. Otherwise a bought refresh is
        // offered with its money type, cost and remaining count. With neither, nothing happens.
        if (SelectionData.RefreshFreeCount > 0)
        {
            RequestRankingDetailDatas(false);
        }
        else if (SelectionData.m_BuyRefreshCount > 0)
        {
            // The money type enum is cast to byte to build the tip key for its display name.
            string moneyType = SystemTips.GetTipsContent("Money_Type_" + (byte)SelectionData.m_BuyRefreshCost.moneyType) ;
            uint cost = SelectionData.m_BuyRefreshCost.cost;
            TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("SelectionRefreshFreeCountOver",moneyType,cost,SelectionData.m_BuyRefreshCount),RequestRankingDetailDatas,false,null, null);
        }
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
        // Both panels release their models and photos before the window closes.
        m_PlayerCtrl_1.HidePlayer();
        m_PlayerCtrl_2.HidePlayer();

        UIMgr.CloseUI(this);
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

}
