/*
 * Opens the global ranking window with ThemeActivityData.m_isOpenRank set to 3 or 1. Checks the
 * tabs it builds, the ranking type it starts on, the tips it raises and that closing it ends
 * global ranking. The constructor destroys every window and runs a frame. Dispose sets the static
 * flag back to 0, so it doesn't carry into other tests.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Rank;
using LoveDance.Client.Logic.Tips;
using UnityEngine;
using Xunit;

public class RankingTests : System.IDisposable
{
    public RankingTests()
    {
        UIMgr.DestoryAllUI();
        EngineLoop.RunFrame();
    }

    public void Dispose()
    {
        ThemeActivityData.m_isOpenRank = 0;
    }

    static GlobUI_RankingDetailControl OpenGlobalRanking(int openRank)
    {
        // The flag is set before the window opens. With 3 there are two tabs and type 0 comes
        // first; with 1 there is one tab, of type 1.
        ThemeActivityData.m_isOpenRank = openRank;
        UIMgr.ShowUISync(UIFlag.ui_global_ranking);
        EngineLoop.RunFrame();
        return (GlobUI_RankingDetailControl)UIMgr.GetUIWnd(UIFlag.ui_global_ranking);
    }

    [Fact]
    public void GlobalRankingAsksForItsFirstTabAndSaysThePostWentNowhere()
    {
        List<string> tips = new List<string>();
        // Collects tip texts. The listener is removed right after opening, so only tips raised
        // while the window opened are caught.
        Callback<string, CallBKNoData> onTip = delegate(string text, CallBKNoData ok) { tips.Add(text); };
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", onTip);
        GlobUI_RankingDetailControl wnd = OpenGlobalRanking(3);
        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", onTip);

        UIRankingDetailControl detail = TestUtil.Get<UIRankingDetailControl>(wnd, "m_RankingDetailCtrl");
        Assert.True(RankingData.IsGlobalRanking);
        Assert.Equal(0, detail.TypeId);
        // With no ranking received, the player's own rank label shows the out-of-ranking text.
        Assert.Equal(SystemTips.GetTipsContent("Ranking_OutOfRanking"), TestUtil.Get<UILabel>(detail, "m_MyRankingLabel").text);
        Assert.Equal(new[] { SystemTips.GetTipsContent("PostException") }, tips);

        wnd.SendMessage("OnClickClose");
        Assert.False(RankingData.IsGlobalRanking);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_global_ranking));
    }

    // The tabs of the window's tab list (its radio group).
    static List<UICheckboxExtern> Tabs(GlobUI_RankingDetailControl wnd)
    {
        Transform tabList = TestUtil.Get<RankingTabItemList>(wnd, "m_RankingTabItemList").transform;
        // Keeps only checkboxes whose radio group root is the tab list itself, so checkboxes of
        // other groups nested below it are left out.
        return new List<UICheckboxExtern>(tabList.GetComponentsInChildren<UICheckboxExtern>()).FindAll(delegate(UICheckboxExtern tab) { return tab.radioButtonRoot == tabList; });
    }

    [Fact]
    public void TheOpenRankingsGiveTheTabsAndAClickedTabShowsItsRanking()
    {
        GlobUI_RankingDetailControl wnd = OpenGlobalRanking(1);
        UIRankingDetailControl detail = TestUtil.Get<UIRankingDetailControl>(wnd, "m_RankingDetailCtrl");
        Assert.Single(Tabs(wnd));
        Assert.Equal(1, detail.TypeId);
        wnd.SendMessage("OnClickClose");

        wnd = OpenGlobalRanking(3);
        detail = TestUtil.Get<UIRankingDetailControl>(wnd, "m_RankingDetailCtrl");
        List<UICheckboxExtern> tabs = Tabs(wnd);
        Assert.Equal(2, tabs.Count);
        Assert.Equal(0, detail.TypeId);
        // A click on the second tab switches the ranking to type 1 and unchecks the first tab.
        tabs[1].SendMessage("OnClick");
        Assert.Equal(1, detail.TypeId);
        Assert.False(tabs[0].isChecked);
        wnd.SendMessage("OnClickClose");
    }
}
