/*
 * Drives the global ranking window. When shown, it sets the global ranking flag, hides the
 * info-card button and builds the ranking tabs that the theme activity setting allows. While
 * enabled, it listens for two messenger events and passes each one on to the detail control.
 * Closing clears the detail data, resets the flag and closes the window.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic.Rank;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Ranking;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 全局排行榜界面控制器，用于Lobby和房间界面的排行榜
/// </summary>
public class GlobUI_RankingDetailControl : UIWnd
{
    [SerializeField]
    private UIRankingDetailControl m_RankingDetailCtrl;
    [SerializeField]
    private RankingTabItemList m_RankingTabItemList;
    [SerializeField]
    private Glob_HelpCtrl m_HelpCtrl;

    /// <summary>
    /// UI标识,全局，无需实现
    /// </summary>
    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_global_ranking;
        }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        // Reset in OnClickClose, not in OnHideWnd.
        RankingData.IsGlobalRanking = true;
        // 隐藏弹窗按钮
        m_RankingDetailCtrl.HideInfoCardBtn();

        // Tab with TypeId 0. Its title and column headers are fixed here, and both tabs start as
        // not ready and not active.
        CRankingTypeInfo rankingInfo1 = new CRankingTypeInfo();
        rankingInfo1.TypeId = 0;
        rankingInfo1.TitleSprite = "消费M币";
        rankingInfo1.IsRankingReady = false;
        rankingInfo1.ActiveOpen = false;
        rankingInfo1.DetailColNames = new List<string> { "名次", "基础信息", "消费M币" };

        CRankingTypeInfo rankingInfo2 = new CRankingTypeInfo();
        rankingInfo2.TypeId = 1;
        rankingInfo2.TitleSprite = "道具收集";
        rankingInfo2.IsRankingReady = false;
        rankingInfo2.ActiveOpen = false;
        rankingInfo2.DetailColNames = new List<string> { "名次", "基础信息", "收集数量" };

        List<CRankingTypeInfo> datas = null;
        // A value of 1 shows only the TypeId 1 tab, 2 shows only the TypeId 0 tab, and 3 shows
        // both, in the order 0 then 1. Any other value passes null to InitData.
        switch (ThemeActivityData.m_isOpenRank)
        {
            case 1:
                datas = new List<CRankingTypeInfo> { rankingInfo2 };
                break;
            case 2:
                datas = new List<CRankingTypeInfo> { rankingInfo1 };
                break;
            case 3:
                datas = new List<CRankingTypeInfo> { rankingInfo1, rankingInfo2 };
                break;
            default:
                break;
        }

        m_RankingTabItemList.InitData(datas);
    }

    public override void OnRefreshWnd()
    {
        base.OnRefreshWnd();
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Paired with the removals in OnDisable, so a disabled window receives no ranking updates.
        Messenger.AddListener("On_Get_Global_RankingData", OnGetGlobalRankingData);
        Messenger.AddListener("On_Get_Global_PlayerInfo", OnGetGlobalPlayerInfo);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        Messenger.RemoveListener("On_Get_Global_RankingData", OnGetGlobalRankingData);
        Messenger.RemoveListener("On_Get_Global_PlayerInfo", OnGetGlobalPlayerInfo);
    }

    private void OnGetGlobalRankingData()
    {
        m_RankingDetailCtrl.OnGetGlobalRankingData();
    }

    private void OnGetGlobalPlayerInfo()
    {
        m_RankingDetailCtrl.OnGetGlobalPlayerInfo();
    }

    #region 按钮事件

    private void OnClickHelp()
    {
        UIUtils.SetActive<Glob_HelpCtrl>(m_HelpCtrl, true);
        m_HelpCtrl.Show();
        string title = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("GlobalRanking_HelpTitle");
        // Slot 0 stays null. Only slots 1 and 2 receive the start and end times, formatted as
        // year-month-day hour:minute.
        string[] datas = new string[3];
        datas[1] = ThemeActivityData.m_nStartTime.ToString("yyyy-MM-dd HH:mm");
        datas[2] = ThemeActivityData.m_nEndTime.ToString("yyyy-MM-dd HH:mm");
        string dateStr = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("GlobalRanking_AcitveTime", datas);
        // The help text key ends with the detail control's TypeId, for example
        // GlobalRanking_HelpContent_1 for the TypeId 1 tab, and it takes the activity item name as
        // its argument.
        string content = dateStr + "\n" + LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("GlobalRanking_HelpContent_" + m_RankingDetailCtrl.TypeId, ThemeActivityData.m_ItemName);
        m_HelpCtrl.SetHelp(title, content);
    }

    private void OnClickClose()
    {
        // Clears the data before the flag is reset and the window is closed.
        m_RankingDetailCtrl.ClearDatas();
        RankingData.IsGlobalRanking = false;
        UIMgr.CloseUI(this);
    }

    #endregion
}
