/*
 * Shows one star show tab at a time. Opening the window first rebuilds the guide's data, then
 * re-checks the last checked tab (Agent at first). Checking a tab marks the matching tab items and
 * activates and shows the matching pages. It hides and deactivates any other page that is still
 * active, then passes the tab to the guide.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.StarShow;

/// <summary>
/// The star show window: its tabs (StarShowTabItem) and the page of each tab (StarShowTableBase).
/// Checking a tab marks it, shows its page and hides the others, and tells the guide.
/// </summary>
public class StarShowCtrl : UIWnd
{
    [SerializeField]
    private StarShowTabItem[] m_Tabs;
    [SerializeField]
    private StarShowTableBase[] m_Pages;
    [SerializeField]
    private StarShowGuideMgr m_GuideMgr;

    /// <summary>
    /// Kept on the component, so showing the window again returns to this tab.
    /// </summary>
    private StarShowTabType m_CurTab = StarShowTabType.Agent;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_starshow; }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if (m_GuideMgr != null)
        {
            m_GuideMgr.BuildeDic();
        }
        OnCheckTab(m_CurTab);
    }

    public void OnCheckTab(StarShowTabType tabType)
    {
        m_CurTab = tabType;
        if (m_Tabs != null)
        {
            for (int i = 0; i < m_Tabs.Length; i++)
            {
                if (m_Tabs[i] != null)
                {
                    m_Tabs[i].SetState(m_Tabs[i].TabType == tabType);
                }
            }
        }
        if (m_Pages != null)
        {
            for (int i = 0; i < m_Pages.Length; i++)
            {
                StarShowTableBase page = m_Pages[i];
                if (page == null)
                {
                    continue;
                }
                if (page.TabType == tabType)
                {
                    page.gameObject.SetActive(true);
                    // A matching page gets OnShow again even if it was already active.
                    page.OnShow(null);
                }
                else if (page.gameObject.activeSelf)
                {
                    // Only pages still active get OnHide, so a page already hidden is not hidden
                    // twice.
                    page.OnHide();
                    page.gameObject.SetActive(false);
                }
            }
        }
        if (m_GuideMgr != null)
        {
            m_GuideMgr.SwitchTab(tabType);
        }
    }

    private void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}
