/*
 * Shows one page of a ranking list inside an overlapped grid whose child item lists take turns
 * being the visible page. InitGrid builds the grid once; later calls only re-init it, first
 * rebuilding the items in every list if a different item prefab was assigned. Replies from the
 * game server and from the global ranking both go through RefreshDetailRankingInfos. It turns the
 * entry total into a page count and hands the page to whichever child list is active.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network.Ranking;

/// <summary>
/// 排行榜详细界面的分页列表：两个RankingDetailItemList轮流显示当前页
/// </summary>
public class RankingDetailGrid : MonoBehaviour
{
    [SerializeField]
    private UIRankingDetailControl m_DetailControl;

    [SerializeField]
    private UIOverlappedGrid m_OverlappedGrid;

    [SerializeField]
    private int m_DefualtModelIndex;

    [SerializeField]
    private UILabel m_PageLabel;

    /// <summary>
    /// Also the divisor for the page count in RefreshDetailRankingInfos.
    /// </summary>
    private byte m_PageSize = 7;
    private byte m_TypeId;
    private float m_ItemOffset;
    private GameObject m_DetailItemPrefab;
    private bool m_bHasInited = false;
    /// <summary>
    /// Set when a different prefab is assigned; cleared by the next InitGrid.
    /// </summary>
    private bool m_bNeedReinit = false;

    /// <summary>
    /// 每页的条数，新建的页按它建条目
    /// </summary>
    public byte PageSize
    {
        get { return m_PageSize; }
        set { m_PageSize = value; }
    }

    public byte TypeId
    {
        get { return m_TypeId; }
        set { m_TypeId = value; }
    }

    public float ItemOffset
    {
        get { return m_ItemOffset; }
        set { m_ItemOffset = value; }
    }

    /// <summary>
    /// 换了条目Prefab后下次InitGrid重建各页
    /// </summary>
    public GameObject DetailItemPrefab
    {
        get { return m_DetailItemPrefab; }
        set
        {
            // Assigning the same prefab leaves nothing to rebuild.
            m_bNeedReinit = m_DetailItemPrefab != value;
            m_DetailItemPrefab = value;
        }
    }

    public UIRankingDetailControl DetailControl
    {
        get { return m_DetailControl; }
    }

    /// <summary>
    /// 初始化格子列表，显示第一页（第一页由格子向详细界面请求）；换了条目Prefab时各页先重建条目
    /// </summary>
    public void InitGrid()
    {
        if (m_bHasInited == false)
        {
            // The first call also clears any rebuild request, since the grid has just been built.
            m_OverlappedGrid.InitGrid(2);
            m_bHasInited = true;
            m_bNeedReinit = false;
        }
        else
        {
            if (m_bNeedReinit == true)
            {
                // Inactive lists are included, so every page, not only the shown one, gets new
                // items.
                foreach (RankingDetailItemList cell in m_OverlappedGrid.GetComponentsInChildren<RankingDetailItemList>(true))
                {
                    cell.CreateItems();
                }
                m_bNeedReinit = false;
            }
            m_OverlappedGrid.ReInitGrid();
        }
    }

    /// <summary>
    /// 游戏服务器回复的一页排行
    /// </summary>
    public void RefreshDetailRankingInfos(List<CRankingDataInfo> infos, ushort total, ushort curPage, bool needModel)
    {
        RankingDetailItemList currentDetailList = CurrentActiveDetailList();

        if (currentDetailList != null)
        {
            // Ceiling division: 15 entries at 7 per page give 3 pages.
            int tempTotalPage = total % PageSize == 0 ? 0 : 1;
            // E.g. 14 entries give 0 + 2 = 2 pages, and 0 entries give 0 pages, which
            // UpdatePageLabel shows as page 1 of 1.
            tempTotalPage += (int)total / PageSize;

            if (needModel == true)
            {
                // Only this branch passes the default model index, for pages that show a model.
                currentDetailList.UpdateItems(infos, (ushort)tempTotalPage, curPage, m_DefualtModelIndex);
            }
            else
            {
                currentDetailList.UpdateItems(infos, (ushort)tempTotalPage, curPage);
            }
        }
        else
        {
            Debug.LogError("There is no valid RankingDetailItemList object.");
        }
    }

    /// <summary>
    /// 全服排行榜（PostMgr）回复的一页排行，显示方式与游戏服务器的一样
    /// </summary>
    public void RefreshGlobalDetailRankingInfos(List<CRankingDataInfo> infos, ushort total, ushort curPage, bool needModel)
    {
        RefreshDetailRankingInfos(infos, total, curPage, needModel);
    }

    public void UpdatePageLabel(int curPage, int totalPage)
    {
        if (m_PageLabel != null)
        {
            if (totalPage > 0)
            {
                // curPage is zero-based, so page 0 of 3 reads as page 1 of 3; the first argument
                // is left empty.
                m_PageLabel.text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Lobby_Page", new string[] { string.Empty, (1 + curPage).ToString(), totalPage.ToString() });
            }
            else
            {
                m_PageLabel.text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Lobby_Page", new string[] { string.Empty, "1", "1" });
            }
        }
    }

    /// <summary>
    /// 当前显示的页
    /// </summary>
    private RankingDetailItemList CurrentActiveDetailList()
    {
        // Only direct children are checked, and the first active one that has a list is returned.
        foreach (Transform trans in m_OverlappedGrid.transform)
        {
            // activeInHierarchy is also false when the grid itself is inactive, which leads to
            // null and the error log in RefreshDetailRankingInfos.
            if (trans.gameObject.activeInHierarchy && trans.GetComponent<RankingDetailItemList>() != null)
            {
                return trans.GetComponent<RankingDetailItemList>();
            }
        }
        return null;
    }
}
