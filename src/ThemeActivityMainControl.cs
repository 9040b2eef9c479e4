/*
 * Window for the theme activity. It shows one of two pages, chosen by an index passed when the
 * window opens, and toggles both rank buttons together based on ThemeActivityData. Showing and
 * refreshing both run InitPage. Help, preview, rank and close actions are forwarded to other
 * controls or to UIMgr.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;

public class ThemeActivityMainControl : UIWnd
{
    [SerializeField]
    ThemeActivityUIControl m_ThemeActivityPage_1 = null;
    [SerializeField]
    ThemeActivityUIControl m_ThemeActivityPage_2 = null;
    [SerializeField]
    Glob_HelpCtrl m_HelpCtrl = null;
    [SerializeField]
    GlobUI_PreviewControl m_PreviewControl = null;
    [SerializeField]
    GameObject m_RankBtn_1 = null;
    [SerializeField]
    GameObject m_RankBtn_2 = null;

    private int m_Index;
    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_theme_activity;
        }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if (wndData.ExData != null)
        {
            // The index persists between shows, so opening without extra data keeps the last one.
            // The cast requires the payload to be a boxed int.
            m_Index = (int)(wndData.ExData);
        }
        this.InitPage();
    }

    public override void OnRefreshWnd()
    {
        this.InitPage();
        base.OnRefreshWnd();
    }

    void InitPage()
    {
        // Any index other than 1 or 2 leaves both pages' visibility unchanged and initializes
        // neither.
        if (m_Index == 1)
        {
            UIUtils.SetActive(m_ThemeActivityPage_1, true);
            UIUtils.SetActive(m_ThemeActivityPage_2, false);
            m_ThemeActivityPage_1.Init();
        }
        else if (m_Index == 2)
        {
            UIUtils.SetActive(m_ThemeActivityPage_1, false);
            UIUtils.SetActive(m_ThemeActivityPage_2, true);
            m_ThemeActivityPage_2.Init();
        }
        // Zero hides both rank buttons; any other value shows both.
        if (ThemeActivityData.m_isOpenRank == 0)
        {
            UIUtils.SetActive(m_RankBtn_1, false);
            UIUtils.SetActive(m_RankBtn_2, false);
        }
        else
        {
            UIUtils.SetActive(m_RankBtn_1, true);
            UIUtils.SetActive(m_RankBtn_2, true);
        }
    }
    /// <summary>
    /// 预览模型
    /// </summary>
    /// <param name="info">对应试衣间物品</param>
    public void OnClickPreview(CItemInfo info)
    {
        if (m_PreviewControl != null)
        {
            m_PreviewControl.OnClickPreview(info);
        }
    }

    void OnClickHelp()
    {
        if (m_HelpCtrl != null)
        {
            // The help object is activated before Show is called on it.
            m_HelpCtrl.gameObject.SetActive(true);
            m_HelpCtrl.Show();
        }
    }

    //排行
    void OnClickRank()
    {
        UIMgr.ShowUISync(UIFlag.ui_global_ranking, UIFlag.ui_theme_activity, null, UIFlag.ui_theme_activity);
    }
    void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}
