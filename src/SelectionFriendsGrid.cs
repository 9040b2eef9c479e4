/*
 * Manages the paged friends-ranking grid. It rebuilds its child cells through UIOverlappedGrid on
 * first use or after a different item prefab is assigned; otherwise it only re-inits the existing
 * grid. Ranking data goes to whichever child SelectionFriendsUnit is active in the hierarchy,
 * along with a page count derived from the total and the page size. UpdatePageLabel renders a
 * one-based page indicator.
 */
using UnityEngine;

using System.Collections.Generic;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Data.Tips;

public class SelectionFriendsGrid : MonoBehaviour {
    [SerializeField]
    private UISelectionFriendsDetailControl m_DetailControl;
    [SerializeField]
    private UIOverlappedGrid m_OverlappedGrid;

    private bool m_bHasInited = false;
    private bool m_bNeedReinit = false;

    [SerializeField]
    private int m_DefualtModelIndex = 0;
    [SerializeField]
    private UILabel m_PageLabel;
    [SerializeField]
    private GameObject m_DetailItemPrefab;
    /// <summary>
    /// Rows per page, used to turn the ranking total into a page count.
    /// </summary>
    private byte m_PageSize = 8;

    public byte PageSize {
        set { m_PageSize = value; }
        get { return m_PageSize; }
    }
    public float ItemOffset { set; get; }
    public byte TypeId { set; get; }
    public GameObject DetailItemPrefab
    {
        // Only a different prefab marks the grid for rebuilding. Assigning the same prefab again
        // clears any pending rebuild.
        set 
        {
            if (m_DetailItemPrefab == null)
            {
                m_DetailItemPrefab = value;
                m_bNeedReinit = true;
            }
            else
            { 
                if (value == m_DetailItemPrefab)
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
        get { return m_DetailItemPrefab; }
    }
    public UISelectionFriendsDetailControl DetailControl { get { return m_DetailControl; } }

    /// <summary>
    /// Rebuilds from scratch on the first call or after a prefab change; otherwise it keeps the
    /// current cells.
    /// </summary>
    public void InitGrid()
    {
        if (!m_bHasInited || m_bNeedReinit)
        {
            Transform childT = null;
            // Each pass detaches child 0 before destroying it. Destroy only takes effect later, so
            // the detaching is what lowers childCount and moves the next child to index 0.
            for (int i = base.transform.childCount; i > 0; --i)
            {
                childT = base.transform.GetChild(0);
                childT.parent = childT.root;
                if (childT != null)
                {
                    Destroy(childT.gameObject);
                }
            }
            this.m_OverlappedGrid.InitGrid(2);
            m_bHasInited = true;
            m_bNeedReinit = false;
        }
        else
        {
            this.m_OverlappedGrid.ReInitGrid();
        }
    }

    /// <summary>
    /// Refreshs the detail ranking infos.
    /// </summary>
    /// <param name="infos">Infos.</param>
    /// <param name="curPage">Current page.</param>
    public void RefreshDetailRankingInfos(List<SelectionRankingInfo> infos, ushort total, 
        ushort curPage, bool needModel)
    {
        SelectionFriendsUnit unit = this.CurrentActiveDetailList();
        if (unit != null)
        {
            // The page count is total divided by page size, rounded up. A total of 17 with 8 per
            // page gives 2 full pages plus 1 partial, so 3; a total of 0 gives 0.
            int subPage = (total % this.m_PageSize == 0) ? 0 : 1;
            subPage += (total / this.m_PageSize);
            // When needModel is true, m_DefualtModelIndex is also passed to the unit.
            if (needModel)
            {
                unit.UpdateItems(infos, (ushort)subPage, curPage, m_DefualtModelIndex);
            }
            else
            {
                unit.UpdateItems(infos, (ushort)subPage, curPage);
            }
        }
        else
        {
            Debug.LogError("There is no valid RankingDetailItemList object.");
        }
    }

    /// <summary>
    /// curPage is zero-based and shown plus one. When there are no pages, "1" and "1" are passed
    /// instead.
    /// </summary>
    public void UpdatePageLabel(int curPage, int totalPage)
    {
        if (m_PageLabel != null)
        {
            if (totalPage > 0)
            {
                m_PageLabel.text = SystemTips.GetTipsContent("Lobby_Page", string.Empty
                    , (1 + curPage).ToString(), totalPage.ToString());
            }
            else
            {
                m_PageLabel.text = SystemTips.GetTipsContent("Lobby_Page", string.Empty
                    , "1", "1");
            }
        }
    }

    /// <summary>
    /// Returns the first active child's SelectionFriendsUnit, or null when no child is active or
    /// that child lacks the component.
    /// </summary>
    private SelectionFriendsUnit CurrentActiveDetailList()
    {
        int count = this.transform.childCount;
        Transform detailT = null;
        for (int i = 0; i < count; i++)
        {
            detailT = this.transform.GetChild(i);
            if (detailT.gameObject.activeInHierarchy)
            {
                return detailT.GetComponent <SelectionFriendsUnit>();
            }
        }
        return null;
    }
}
