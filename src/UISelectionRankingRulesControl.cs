/*
 * Drives the reward-rules window. InitRulesWnd resets the page counters and hides the explanation
 * panel. During activity time it then builds the rules grid and shows the page indicators;
 * otherwise it clears every cell's reward icons, clears RulesLoading, and hides the indicators.
 * Page cells call RefreshRewardPage when selected, and it stores the current page and the total
 * and rewrites the page label. Event handlers toggle the explanation panel, and closing the window
 * deactivates it and resets the counters.
 */
using UnityEngine;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Logic.Selection;

public class UISelectionRankingRulesControl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_RuleLabel;

    [SerializeField]
    private UILabel m_PageLabel;

    [SerializeField]
    private GameObject m_PageSprite;

    [SerializeField]
    private SelectionRankingRulesGrid m_RuleGrid;

    [SerializeField]
    private GameObject m_Explain;

    [SerializeField]
    private UILabel m_ExplainLabel;

    [SerializeField]
    private PlayMakerFSM m_ItemCountFSM;

    /// <summary>
    /// The zero-based page currently displayed.
    /// </summary>
    private int m_nCurrentPage;

    private int m_nPageCount;

    public void InitRulesWnd()
    {
        ClearData();
        if (m_RuleGrid != null)
        {
            m_Explain.gameObject.SetActive(false);
            if (SelectionData.IsInActivityTime == true)
            {
                m_RuleGrid.InitGrid();
                UIUtils.SetActive<UILabel>(m_PageLabel, true);
                UIUtils.SetActive(m_PageSprite, true);
            }
            else
            {
                ReleaseIcon();
                // Outside activity time no cells are filled, so the loading flag is cleared here
                // directly.
                m_RuleGrid.RulesLoading = false;
                UIUtils.SetActive<UILabel>(m_PageLabel, false);
                UIUtils.SetActive(m_PageSprite, false);
            }
        }
        else
        {
            Debug.LogError("m_RuleGrid is null, you may lost the reference in UIRankingRulesControl.");
        }
    }

    public void RefreshRewardPage(ushort currentPage)
    {
        if (m_RuleGrid != null)
        {
            m_nCurrentPage = currentPage;
            m_nPageCount = m_RuleGrid.GetTotalPage();           
            // currentPage is zero-based. Page 0 of 3 pages is displayed with the values "1" and
            // "3".
            m_PageLabel.text = SystemTips.GetTipsContent("Lobby_Page", new string[] { string.Empty, (m_nCurrentPage + 1).ToString() + string.Empty, m_nPageCount + string.Empty });
        }
        else
        {
            Debug.LogWarning("m_RuleGrid is null, you may lost the reference in UIRankingRulesControl.");
        }
    }

    /// <summary>
    /// 释放奖品图标
    /// </summary>
    public void ReleaseIcon()
    {
        if (m_RuleGrid != null)
        {
            // Every page cell of the grid hides its reward items, whichever page it holds.
            int tempCount = m_RuleGrid.RulesList.Count;
            for (int i = 0; i < tempCount; ++i)
            {
                m_RuleGrid.RulesList[i].HideAllItems();
            }
        }
    }

    public void OnDragItem()
    {
        if (m_ItemCountFSM != null)
        {
            m_ItemCountFSM.SendEvent("ShowRulePage");
        }
    }

    //------------------------------Event处理函数-----------------------------//
    private void OnOpenExplain()
    {
        m_Explain.gameObject.SetActive(true);
    }

    private void OnCloseExplain()
    {
        m_Explain.gameObject.SetActive(false);
    }

    private void OnClickClose()
    {
        gameObject.SetActive(false);
        ClearData();
    }

    /// <summary>
    /// Resets only the page counters. The grid and the label keep their current content until the
    /// next refresh.
    /// </summary>
    public void ClearData()
    {
        m_nCurrentPage = 0;
        m_nPageCount = 0;  
    }
}
