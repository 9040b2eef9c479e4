/*
 * Holds the ranking-rules overlapped grid and the rule units under it. The first InitGrid builds
 * the grid with two pages and collects each child's SelectionRankingRulesUnit; later calls only
 * reinitialise it. The scroll bar shows only when the total count exceeds one page. The control
 * reads the visible unit through CurrentActiveRulesList and receives drag events from OnDrag.
 */
using UnityEngine;
using System.Collections.Generic;

using LoveDance.Client.Logic.Selection;

public class SelectionRankingRulesGrid : MonoBehaviour
{
    [SerializeField]
    private UISelectionRankingRulesControl m_RulesControl;
    [SerializeField]
    private UIOverlappedGrid m_OverlappedGrid;
    /// <summary>
    /// Rules shown per page; it divides SelectionData.TotalCount in GetTotalPage.
    /// </summary>
    [SerializeField]
    private byte m_ElementCount = 0;
    [SerializeField]
    private GameObject m_RankRuleLoading;
    [SerializeField]
    private GameObject m_ScrollBar;

    private bool m_bHasInited = false;
    private List<SelectionRankingRulesUnit> m_RulesList = new List<SelectionRankingRulesUnit>();

    public List<SelectionRankingRulesUnit> RulesList
    {
        get
        {
            return m_RulesList;
        }
    }

    public UISelectionRankingRulesControl RankingRulesControl
    {
        get
        {
            return m_RulesControl;
        }
    }

    public byte ElementCount
    {
        get
        {
            return m_ElementCount;
        }
    }

    public bool RulesLoading
    {
        set
        {
            if (m_RankRuleLoading != null)
            {
                m_RankRuleLoading.gameObject.SetActive(value);
            }
            else
            {
                Debug.LogWarning("Can not find ranking rules loading animation");
            }
        }
    }

    /// <summary>
    /// Rounds the page count up and keeps it at least 1: 25 rules at 10 per page give 3, and 0
    /// rules give 1.
    /// </summary>
    public int GetTotalPage()
    {
        int totalCount = SelectionData.TotalCount;
        int eleCount = m_ElementCount;
        int result = totalCount % eleCount == 0 ? totalCount / eleCount : totalCount / eleCount + 1;
        if (result == 0)
        {
            result++;
        }
        return result;
    }

    public void InitGrid()
    {
        if (!m_bHasInited)
        {
            m_OverlappedGrid.InitGrid(2);
            // Children without a rules unit are logged and skipped, so RulesList can hold fewer
            // entries than the transform has children.
            for (int i = 0, j = transform.childCount; i < j; i++)
            {
                Transform child = transform.GetChild(i);
                SelectionRankingRulesUnit rulesItemList = child.GetComponent<SelectionRankingRulesUnit>();
                if (rulesItemList != null)
                {
                    m_RulesList.Add(rulesItemList);
                }
                else
                {
                    Debug.LogError("Can't find script component RankingTypeItemList.");
                }
            }
            m_bHasInited = true;
        }
        else
        {
            m_OverlappedGrid.ReInitGrid();
        }
        UIUtils.SetActive(m_ScrollBar, SelectionData.TotalCount > m_ElementCount);
    }

    /// <summary>
    /// Returns the first unit active in the hierarchy, or null when none is visible.
    /// </summary>
    public SelectionRankingRulesUnit CurrentActiveRulesList
    {
        get
        {
            for (int i = 0, j = m_RulesList.Count; i < j; i++)
            {
                if (m_RulesList[i].gameObject.activeInHierarchy)
                {
                    return m_RulesList[i];
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Forwards the drag to the rules control when one is assigned.
    /// </summary>
    private void OnDrag()
    {
        if (m_RulesControl != null)
        {
            m_RulesControl.OnDragItem();
        }
    }
}
