/*
 * A reusable page cell of the ranking list. When created, it clones PageSize ranking items from
 * the prefab of the SelectionRankingGrid on its parent and spaces them by ItemOffset along the up
 * axis. All clones start hidden. Selecting the cell for its page asks the grid's detail control to
 * request that page's data. UpdateItems, called from
 * SelectionRankingGrid.RefreshDetailRankingInfos, fills the items, syncs the parent grid with the
 * page and total, and updates the page label. Every show, hide and update first hides and clears
 * all items.
 */
using UnityEngine;
using LoveDance.Client.Network.Selection;
using System.Collections.Generic;

/// <summary>
/// 海选排行榜每页对应的实体对象
/// </summary>
public class SelectionRankingUnit : UIOverlappedCell
{
    [SerializeField]
    private UISimpleGrid m_SimpleGrid;

    private SelectionRankingItem[] m_DetailItemArr;

    /// <summary>
    /// The total page count last passed to UpdateItems. It is reset to 0 when the cell is created
    /// or hidden.
    /// </summary>
    private ushort m_nDetailPageCount;

    private SelectionRankingGrid m_DetailGrid;

    public override void OnCellCreate(UIOverlappedGrid parent,int nCellIndex)
    {
        this.mCellIndex = 0;
        this.m_nDetailPageCount = 0;
        this.mParentGrid = parent;        

        // This grid supplies the prefab, spacing and item count here, and the detail control
        // later, so the cell must sit under a SelectionRankingGrid.
        m_DetailGrid = parent.GetComponent<SelectionRankingGrid>();
        if (m_DetailGrid != null)
        {
            CreateItems(m_DetailGrid.DetailItemPrefab, m_DetailGrid.ItemOffset, m_DetailGrid.TypeId);
        }
        else
        {
            Debug.LogError("RankingDetailItemList's parent don't have component RankingDetailGrid");
        }
    }

    /// <summary>
    /// 被选中时的处理
    /// </summary>
    /// <param name="nCellIndex"></param>
    public override void OnCellSelect(int nCellIndex)
    {
        // A selection is only accepted for the page this cell currently shows. The page data is
        // then requested, not filled, here.
        if (mCellIndex == nCellIndex)
        {
            if (m_DetailGrid.DetailControl != null)
            {
                m_DetailGrid.DetailControl.RequestRankingDetailDatas((ushort)nCellIndex);
            }
            else
            {
                Debug.LogError("UIRankingDetailControl.DetailControl is null.");
            }
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }
    
    public override void OnCellRefresh(int nCellIndex)
    {
        
    }

    /// <summary>
    /// 当这个格子被再利用时的处理
    /// </summary>
    /// <param name="nCellIndex"></param>
    public override void OnCellShow(int nCellIndex)
    {
        // On reuse for another page, all items are cleared until UpdateItems delivers the new
        // page's entries.
        mCellIndex = nCellIndex;
        HideAll();
    }

    /// <summary>
    /// 当这个格子被回收时的处理
    /// </summary>
    public override void OnCellHide()
    {
        mCellIndex = 0;
        m_nDetailPageCount = 0;
        HideAll();
    }

    //------------------------------Update更新数据-----------------------------//    

    /// <summary>
    /// 更新当前页的数据
    /// </summary>
    /// <param name="infos"></param>
    public void UpdateItems(List<SelectionRankingInfo> infos, ushort totalPage, ushort curPage)
    {
        // All items are cleared first, so when a page has fewer entries than the last one, the
        // leftover items stay hidden and empty.
        HideAll();

        m_nDetailPageCount = totalPage;
        mCellIndex = curPage;
        if (infos != null)
        {
            if (m_DetailItemArr != null)
            {
                // With 7 items and 4 entries, items 0 to 3 are filled and items 4 to 6 stay
                // hidden. Extra entries beyond the item count are ignored.
                int num = (infos.Count < m_DetailItemArr.Length) ? infos.Count : m_DetailItemArr.Length;
                SelectionRankingItem item = null;
                for (int i = 0; i < num; i++)
                {
                    item = m_DetailItemArr[i];
                    item.gameObject.SetActive(true);
                    item.InitDatas(infos[i], m_DetailGrid.DetailControl);
                }
            }
        }
        else
        {
            Debug.LogError("Function InitItems's parameter is null.");
        }
        // The parent grid and the page label are updated even when infos is null.
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(mCellIndex, totalPage);
        }
        if (m_DetailGrid != null)
        {
            // mCellIndex is the zero-based page. UpdatePageLabel adds one for display.
            m_DetailGrid.UpdatePageLabel(mCellIndex, m_nDetailPageCount);
        }
    }

    /// <summary>
    /// After filling the page, this overload triggers the item at showIndex as if it were clicked,
    /// so the detail control shows that entry. Unlike the three-argument overload, it reads
    /// infos.Count, so infos must not be null.
    /// </summary>
    public void UpdateItems(List<SelectionRankingInfo> infos, ushort totalPage, ushort curPage, int showIndex)
    {
        UpdateItems(infos, totalPage, curPage);
        if (infos.Count > 0 && m_DetailItemArr != null)
        {
            // An index outside the array, or an item left without data, is logged as an error.
            // With 3 entries and showIndex 5, item 5 was cleared by HideAll, so its CurDataInfo is
            // null.
            var itemObj = (showIndex >= 0 && showIndex < m_DetailItemArr.Length) ? m_DetailItemArr[showIndex] : null;
            if (itemObj != null && itemObj.CurDataInfo != null)
            {
                itemObj.OnClickRankingDetail();
            }
            else
            {
                Debug.LogError("Init player model falied. m_DetailItemArr.Length=" + m_DetailItemArr.Length + ", showIndex=" + showIndex);
            }
        }
    }

    private void HideAll()
    {
        if (m_DetailItemArr != null)
        {
            SelectionRankingItem item = null;
            // A byte counter is enough, because the array length comes from the byte PageSize.
            for (byte i = 0; i < m_DetailItemArr.Length; i++)
            {
                item = m_DetailItemArr[i];
                if (item != null)
                {
                    item.gameObject.SetActive(false);
                    item.ClearItemDatas();
                }
                else
                {
                    Debug.LogError("item " + i + " in m_DetailItemArr is null.");
                }
            }
        }
    }

    /// <summary>
    /// 创建对应的游戏对象
    /// </summary>
    void CreateItems(GameObject itemPrefab, float offset, byte typeId)
    {
        if (itemPrefab != null)
        {
            if (m_DetailItemArr == null)
            {
                if (m_DetailGrid != null)
                {
                    // One item is created per entry of a page, using the grid's PageSize.
                    m_DetailItemArr = new SelectionRankingItem[m_DetailGrid.PageSize];
                    GameObject cloneObj = null;
                    SelectionRankingItem item = null;
                    for (byte i = 0; i < m_DetailItemArr.Length; i++)
                    {
                        cloneObj = Instantiate(itemPrefab, itemPrefab.transform.position, itemPrefab.transform.rotation) as GameObject;
                        item = cloneObj.GetComponent<SelectionRankingItem>();
                        if (item != null)
                        {
                            if (m_SimpleGrid != null)
                            {
                                // Each clone is added with the grid's ItemOffset applied along the
                                // up axis.
                                m_SimpleGrid.AddItemToGrid(cloneObj, offset * Vector3.up);
                            }
                            else
                            {
                                Debug.LogWarning("Lost the reference of UISimpleGrid.");
                            }                            
                            // The item is kept even without a simple grid to place it in, so page
                            // data can still be filled into it.
                            m_DetailItemArr[i] = item;
                            item.gameObject.SetActive(false);
                        }
                        else
                        {
                            Debug.LogWarning("Can't find RankingDetailItem component in the instance of prefab.");
                            if (cloneObj != null)
                            {
                                Destroy(cloneObj);
                            }
                        }
                    }
                }
                else
                {
                    Debug.LogError("m_DetailGrid is null in RankingDetailItemList.");
                }
            }
        }
        else
        {
            Debug.LogWarning("itemPrefab is null, you may lose the reference in RankingDetailItemList.");
        }
    }
}
