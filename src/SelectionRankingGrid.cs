/*
 * Builds and refreshes a paged ranking list on top of an overlapped grid of page cells. InitGrid
 * either destroys all existing children and builds the cells again, or only reinitializes the
 * cells that already exist. RefreshDetailRankingInfos turns a total entry count into a page count
 * and pushes one page of entries into whichever child page cell is currently active.
 * UpdatePageLabel formats the page indicator. Page cells read PageSize, ItemOffset, TypeId,
 * DetailItemPrefab and DetailControl from this component through their parent grid when they are
 * created or selected.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network.Selection;

/// <summary>
/// 海选排行榜界面的奖励列表
/// </summary>
public class SelectionRankingGrid : MonoBehaviour
{
    [SerializeField]
    private UISelectionRankingDetailControl m_DetailControl;

    [SerializeField]
    private UIOverlappedGrid m_OverlappedGrid;

    [SerializeField]
    private int m_DefualtModelIndex;

    /// <summary>
    /// Number of entries per page. It sizes each page cell's item array, so it is at most 255, and
    /// it is the divisor when the page count is computed, so it must be nonzero.
    /// </summary>
    private byte m_PageSize = 7;
    public byte PageSize
    {
        get { return m_PageSize; }
        set { m_PageSize = value; }
    }

    public byte TypeId { get; set; }

    public float ItemOffset { get; set; }


    [SerializeField]
    private UILabel m_PageLabel;

    [SerializeField]
    private GameObject m_DetailItemPrefab;
    public GameObject DetailItemPrefab
    {
        get { return m_DetailItemPrefab; }
        // Assigning a first or a different prefab marks the grid for a full rebuild on the next
        // InitGrid. Reassigning the same prefab clears any pending rebuild request.
        set
        {
            if (m_DetailItemPrefab == null)
            {
                m_DetailItemPrefab = value;
                m_bNeedReinit = true;
            }
            else if (value == m_DetailItemPrefab)
            {
                m_bNeedReinit = false;
            }
            else
            {
                m_DetailItemPrefab = value;
                m_bNeedReinit = true;
            }
        }
    }
    /// <summary>
    /// Set after the first full build. Together with m_bNeedReinit, it decides whether InitGrid
    /// rebuilds the cells or only reinitializes them.
    /// </summary>
    private bool m_bHasInited = false;
    private bool m_bNeedReinit = false;

    public UISelectionRankingDetailControl DetailControl
    {
        get { return m_DetailControl; }
    }

    /// <summary>
    /// 初始化格子列表
    /// </summary>
    public void InitGrid()
    {
        // On the first call, or after a prefab change, every child cell is destroyed and new cells
        // are built from the current prefab. Otherwise the existing cells are reused.
        if (m_bHasInited == false || m_bNeedReinit == true)
        {
            Transform trans = null;
            // The loop counts down childCount but always takes child 0. Reparenting the child to
            // the root detaches it at once, so the next GetChild(0) returns the next child.
            // Destroy only takes effect at the end of the frame, so without the reparent the same
            // child would be fetched on every pass.
            for (int rankingDetailCount = transform.childCount; rankingDetailCount > 0; rankingDetailCount--)
            {
                trans = transform.GetChild(0);
                trans.parent = trans.root;
                if (trans != null)
                {
                    Destroy(trans.gameObject);
                }
            }
            m_OverlappedGrid.InitGrid(2);
            m_bHasInited = true;
            m_bNeedReinit = false;
        }
        else
        {
            m_OverlappedGrid.ReInitGrid();
        }
    }

    /// <summary>
    /// 显示格子列表
    /// </summary>
    public void ShowGrid()
    {
        UIUtils.SetActive(this.gameObject,true);
        m_OverlappedGrid.ShowGrid();
    }

    public void RefreshCurrent()
    {
        m_OverlappedGrid.ReInitGrid();
    }

    /// <summary>
    /// 关闭格子列表
    /// </summary>
    public void CloseGrid()
    {
        UIUtils.SetActive(this.gameObject, false);
    }

    /// <summary>
    /// 更新排行榜数据
    /// </summary>
    /// <param name="infos"></param>
    /// <param name="curPage"></param>
    public void RefreshDetailRankingInfos(List<SelectionRankingInfo> infos, ushort total, ushort curPage, bool needModel)
    {
        // Only the first child page cell that is active in the hierarchy receives the data.
        SelectionRankingUnit currentDetailList = CurrentActiveDetailList();

        if (currentDetailList != null)
        {
            // This is ceiling division. Total 15 with PageSize 7 gives 1 + 2 = 3 pages. Total 14
            // gives 0 + 2 = 2 pages. Total 0 gives 0 pages.
            int tempTotalPage = total % PageSize == 0 ? 0 : 1;
            tempTotalPage += (int)total / PageSize;

            // With needModel set, the overload also opens the entry at m_DefualtModelIndex after
            // the items are filled.
            if (needModel == true)
            {
                currentDetailList.UpdateItems(infos, (ushort)tempTotalPage, curPage, m_DefualtModelIndex);
            }
            else
            { currentDetailList.UpdateItems(infos, (ushort)tempTotalPage, curPage); }
        }
        else
        {
            Debug.LogError("There is no valid RankingDetailItemList object.");
        }
    }

    public void UpdatePageLabel(int curPage, int totalPage)
    {
        if (m_PageLabel != null)
        {
            // curPage is zero-based, so it is shown plus one. A total of 0, meaning no pages,
            // still displays page 1 of 1.
            if (totalPage > 0)
            {
                m_PageLabel.text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Lobby_Page", new string[] { string.Empty, (1 + curPage).ToString(), totalPage.ToString() });
            }
            else
            {
                m_PageLabel.text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Lobby_Page", new string[] { string.Empty, "1", "1" });
            }
        }
    }

    /// <summary>
    /// Returns the SelectionRankingUnit of the first child that is active in the hierarchy. Returns
    /// null when no child is active, or when that child has no such component.
    /// </summary>
    private SelectionRankingUnit CurrentActiveDetailList()
    {
        int childCount = transform.childCount;
        Transform trans = null;
        for (int i = 0; i < childCount; i++)
        {
            trans = transform.GetChild(i);
            if (trans.gameObject.activeInHierarchy)
            {
                return trans.GetComponent<SelectionRankingUnit>();
            }
        }
        return null;
    }

}
