/*
 * Manages one page cell of an overlapped grid that holds a fixed pool of friend ranking item views
 * and fills them with one page of ranking data. OnCellCreate finds the SelectionFriendsGrid on the
 * parent and builds the pool from that grid's prefab, offset and page size. OnCellSelect asks the
 * grid's detail control to request the page matching the cell index. The response comes back
 * through UpdateItems, which clears every slot, fills as many as the data allows, and then syncs
 * the parent grid and page label. mCellIndex is set on show and by UpdateItems, and reset to 0 on
 * create and hide; OnCellSelect only sends a request when it matches the incoming index.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// RankingDetailGrid中的数据层，0-9或10-19或20-29等（处在重叠区域内的数据）.
/// </summary>
public class SelectionFriendsUnit : UIOverlappedCell
{
    /// <summary>
    /// Layout container for the pool; if it is null, items are still created and stored but not
    /// placed in the grid.
    /// </summary>
    [SerializeField] private UISimpleGrid m_SimpleGrid = null;

    /// <summary>
    /// Sized to the grid's PageSize and filled once by CreateItems; a slot whose instance lacked
    /// the item component stays null, and HideAll logs it.
    /// </summary>
    private SelectionFriendsItem[] m_DetailItemArr = null;

    /// <summary>
    /// Set from the totalPage of the last UpdateItems and passed to the page label; create and hide
    /// reset it to 0.
    /// </summary>
    private ushort m_nDetailPageCount = 0;      // 请求数据的总页数.

    /// <summary>
    /// Looked up on the parent grid; supplies the prefab, offset, type id, page size and detail
    /// control that the rest of the class depends on.
    /// </summary>
    private SelectionFriendsGrid m_DetailGrid = null;
    /*************************************************
     * 标准接口
     *************************************************/
    /* UIOverlappedCell Func */
    // Init.
    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mCellIndex = 0;
        m_nDetailPageCount = 0;
        mParentGrid = parent;
        // This must be assigned before CreateItems runs, because CreateItems reads PageSize from
        // it and otherwise logs an error without creating anything.
        m_DetailGrid = parent.GetComponent<SelectionFriendsGrid>();
        if (m_DetailGrid != null)
        {
            // Create RankingDetailItems.
            CreateItems(m_DetailGrid.DetailItemPrefab, m_DetailGrid.ItemOffset, m_DetailGrid.TypeId);
        }
        else
        {
            Debug.LogError("RankingDetailItemList's parent don't have component RankingDetailGrid");
        }
    }
    // Select.
    public override void OnCellSelect(int nCellIndex)
    {
        // Only the index recorded by OnCellShow triggers a request; any other index is logged and
        // nothing is sent.
        if (mCellIndex == nCellIndex)
        {
            if (m_DetailGrid.DetailControl != null)
            {
                // Request Ranking data.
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
    // Refresh.
    public override void OnCellRefresh(int nCellIndex){}
    // Show.
    public override void OnCellShow(int nCellIndex)
    {
        // Show only records the index and empties the slots; data arrives later through
        // UpdateItems.
        mCellIndex = nCellIndex;

        HideAll();
    }
    // Hide.
    public override void OnCellHide()
    {
        // Resetting here lets a reused cell start with no page and no item data.
        mCellIndex = 0;
        m_nDetailPageCount = 0;

        HideAll();
    }

    /*************************************************
     * 逻辑接口
     *************************************************/
    #region Refresh
    public void UpdateItems(List<LoveDance.Client.Network.Selection.SelectionRankingInfo> infos, ushort totalPage, ushort curPage)
    {
        // Clearing first keeps slots beyond the new data count hidden and free of data from the
        // previous page.
        HideAll();
        m_nDetailPageCount = totalPage;
        // The page reported by the server replaces the index set on show, and that page is what
        // gets synced below.
        mCellIndex = curPage;
        // UpdateItems.
        if (infos != null)
        {
            if (m_DetailItemArr != null)
            {
                // Fills min(data count, pool size) slots: 10 infos with a pool of 8 fill all 8,
                // while 3 infos fill 3 and leave 5 hidden.
                int itemCount = (infos.Count < m_DetailItemArr.Length) ? infos.Count : m_DetailItemArr.Length;
                SelectionFriendsItem item = null;
                for (int i = 0; i < itemCount; ++i)
                {
                    item = m_DetailItemArr[i];
                    item.gameObject.SetActive(true);
                    // Each filled item receives its info together with the grid's detail control.
                    item.InitDatas(infos[i], m_DetailGrid.DetailControl);
                }
            }
        }
        else
        {
            Debug.LogError("Function InitItems's parameter is null.");
        }
        // Sync parent grid.
        if (mParentGrid != null)
        {
            // Parent grid and page label are synced after the items are filled, using curPage and
            // totalPage.
            mParentGrid.SyncCell(mCellIndex, totalPage);
        }
        // Sync detail grid.
        if (m_DetailGrid != null)
        {
            m_DetailGrid.UpdatePageLabel(mCellIndex, m_nDetailPageCount);
        }
    }
    /// <summary>
    /// UpdateItems, show fill item at index(showIndex).
    /// </summary>
    /// <param name="infos"></param>
    /// <param name="totalPage"></param>
    /// <param name="curPage"></param>
    /// <param name="showIndex"></param>
    public void UpdateItems(List<LoveDance.Client.Network.Selection.SelectionRankingInfo> infos, ushort totalPage, ushort curPage, int showIndex)
    {
        // Runs the normal fill first, then clicks the slot at showIndex in code.
        UpdateItems(infos, totalPage, curPage);
        if (infos != null && infos.Count > 0 && m_DetailItemArr != null)
        {
            // An index outside the pool gives null, so with a pool of 8 both -1 and 8 lead to the
            // error log below.
            SelectionFriendsItem tempItem = (showIndex >= 0 && showIndex < m_DetailItemArr.Length) ? m_DetailItemArr[showIndex] : null;
            // The slot must hold ranking info before its click handler runs.
            if (showIndex < m_DetailItemArr.Length && tempItem != null && tempItem.RankingInfo != null)
            {
                tempItem.OnClickRankingDetail();
            }
            else
            {
                Debug.LogError("Init player model falied. m_DetailItemArr.Length=" + m_DetailItemArr.Length + ", showIndex=" + showIndex);
            }
        }
    }
    #endregion

    #region Tool
    // 隐藏全部.
    private void HideAll()
    {
        if (m_DetailItemArr != null)
        {
            SelectionFriendsItem item = null;
            // Every slot is deactivated and its data cleared; null slots are logged and skipped.
            for (byte i = 0; i < m_DetailItemArr.Length; ++i)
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

    // 创建item.
    private void CreateItems(GameObject itemPrefab, float offset, byte typeId)
    {
        if (itemPrefab != null)
        {
            // The pool is built only once, so later calls with an existing array do nothing.
            if (m_DetailItemArr == null)
            {
                if (m_DetailGrid != null)
                {
                    m_DetailItemArr = new SelectionFriendsItem[m_DetailGrid.PageSize];
                    GameObject instance = null;
                    SelectionFriendsItem itemComp = null;
                    for (byte i = 0; i < m_DetailItemArr.Length; ++i)
                    {
                        // Each copy starts at the prefab's own position and rotation before the
                        // grid places it.
                        instance = (GameObject)Object.Instantiate(itemPrefab, itemPrefab.transform.position, itemPrefab.transform.rotation);
						itemComp = instance.GetComponent<SelectionFriendsItem>();
                        if (itemComp != null)
                        {
                            // Add item to grid.
                            if (m_SimpleGrid != null)
                            {
                                // Items are spaced along the up axis by the grid's ItemOffset.
                                m_SimpleGrid.AddItemToGrid(instance, offset *Vector3.up);
                            }
                            else
                            {
                                Debug.LogWarning("Lost the reference of UISimpleGrid.");
                            }

                            m_DetailItemArr[i] = itemComp;
                            itemComp.gameObject.SetActive(false);
                        }
                        else
                        {
                            Debug.LogWarning("Can't find RankingDetailItem component in the instance of prefab.");
                            if (instance != null)
                            {
                                // An instance without the item component is destroyed, and its
                                // slot stays null.
                                Object.Destroy(instance);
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
    #endregion
}
