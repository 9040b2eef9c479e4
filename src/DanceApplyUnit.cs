/*
 * Renders one page of the application list as a cell of an overlapped grid. On creation a cell
 * reuses the parent DanceApplyGrid's shared DividePagUseCases and application manager, so all
 * cells read and move the same current page. Selecting or refreshing a cell sets the page to its
 * zero-based index plus one, pulls that page's entries and lays them out through a reusable item
 * cache. Refreshing also restores each entry's stored mark. Hiding or disabling the cell
 * deactivates every cached item.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network.DanceGroup;

/// <summary>
/// 每个显示申请列表的单元格
/// </summary>
[RequireComponent(typeof(UISimpleGrid))]
public class DanceApplyUnit : UIOverlappedCell
{
    MyDanceGroupUI_Manage_Application m_Application;

    [SerializeField]
    GameObject m_ApplyItemPrefab;

    [SerializeField]
    UISimpleGrid m_SimpleGrid;

    [SerializeField]
    Vector3 m_Shifting = Vector3.zero;
 
    DanceApplyGrid m_DanceApplyGrid;

    DividePagUseCases m_ApplyUse;

    DragpanelItemCache<MyDanceGroupUI_Manage_ApplyItem> m_ItemCache;

    /// <summary>
    /// 该页所在申请集合的页码数
    /// </summary>
    public int ApplyPageIndex
    {
        // Returns the base class's mCellIndex, which OnCellCreate sets to 0.
        get { return mCellIndex; }
    }

    /// <summary>
    /// unit界面消毁的时候强制关闭所有的子UI
    /// </summary>
    void OnDisable()
    {
        OnCellHide();
    }

    #region 重写父类的方法

    /// <summary>
    /// 创建单元格界面的执行程序
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="nCellIndex"></param>
    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        mCellIndex = 0;
        // The parent grid object must carry a DanceApplyGrid, since the next two lines read from
        // it.
        m_DanceApplyGrid = parent.GetComponent<DanceApplyGrid>();
        m_ApplyUse = m_DanceApplyGrid.DanceUseCases;
        m_Application = m_DanceApplyGrid.DanceApplication;
    }

    /// <summary>
    /// 更新所在集合当前界面的信息
    /// </summary>
    /// <param name="nCellIndex"></param>
    public override void OnCellSelect(int nCellIndex)
    {
        // The flash coroutine runs on this cell but toggles the spinner and blocker owned by
        // DanceApplyGrid.
        StartCoroutine(m_DanceApplyGrid.Loading());
        // Cell index 0 maps to page 1, and the setter clamps the value between 1 and the current
        // page count. For an empty page GetCurrentPageItems returns null, which GetApplyItems
        // treats as no entries.
        m_ApplyUse.CurPageNumber = nCellIndex + 1;
        List<ApplyMemberInfo> items = m_ApplyUse.GetCurrentPageItems();
        GetApplyItems(items);
        int pageNumber = m_ApplyUse.GetPageCount();
        mParentGrid.SyncCell(nCellIndex, pageNumber);
        //更新页码信息
        m_Application.ShowPageLabel(m_ApplyUse.CurPageNumber, pageNumber);
    }

    /// <summary>
    /// 刷新界面的显示
    /// </summary>
    public override void OnCellRefresh(int nCellIndex)
    {
        m_ApplyUse.CurPageNumber = nCellIndex + 1;
        // The cache is null only if GetApplyItems has never run, which means the cell was never
        // selected. In that case the refresh only sets the page.
        if (m_ItemCache != null)
        {
            int itemMaxCount = m_ItemCache.ItemList.Count;
            for (int i = 0; i < itemMaxCount; i++)
            {
                MyDanceGroupUI_Manage_ApplyItem item = m_ItemCache.ItemList[i];
                if (item != null)
                {
                    // Every slot is hidden first; GetApplyItems then fills slots for this page's
                    // entries only.
                    item.gameObject.SetActive(false);
                }
                else
                {
                    Debug.LogError("DanceApplyUnit OnCellRefresh failed." +
                        "MyDanceGroupUI_Manage_ApplyItem can not be null.");
                }

            }
            List<ApplyMemberInfo> refApply = m_ApplyUse.GetCurrentPageItems();
            GetApplyItems(refApply);
            itemMaxCount = m_ItemCache.ItemList.Count;
            for (int i = 0; i < itemMaxCount; i++)
            {
                MyDanceGroupUI_Manage_ApplyItem item = m_ItemCache.ItemList[i];
                if (item != null)
                {
                    // ItemMarkDic maps a role ID to a stored bool. A present entry restores that
                    // state, and a role without an entry is shown with false.
                    bool hasChanged = m_Application.ItemMarkDic.ContainsKey(item.RoleID);
                    if (hasChanged)
                    {
                        bool isAgree = m_Application.ItemMarkDic[item.RoleID];
                        item.SetItemState(isAgree);
                    }
                    else
                    {
                        item.SetItemState(false);
                    }
                }
                else
                {
                    Debug.LogError("DanceApplyUnit OnCellRefresh failed." +
                        "MyDanceGroupUI_Manage_ApplyItem can not be null.");
                }
            }
        }
    }

    /// <summary>
    /// unit单元格显示
    /// </summary>
    /// <param name="nCellIndex"></param>
    public override void OnCellShow(int nCellIndex)
    {
    }

    /// <summary>
    /// unit单元格隐藏
    /// </summary>
    public override void OnCellHide()
    {
        // Runs both from the grid and from OnDisable, so items are deactivated whenever this cell
        // goes away.
        if (m_ItemCache != null)
        {
            int itemMaxCount = m_ItemCache.ItemList.Count;
            for (int i = 0; i < itemMaxCount; i++)
            {
                MyDanceGroupUI_Manage_ApplyItem item = m_ItemCache.ItemList[i];
                if (item != null)
                {
                    item.gameObject.SetActive(false);
                }
                else
                {
                    Debug.LogError("DanceApplyUnit OnCellHide failed." +
                        "MyDanceGroupUI_Manage_ApplyItem can not be null.");
                }
            }
        }
    }

    #endregion 重写父类的方法

    #region 私有的方法

    /// <summary>
    /// The cache is created lazily from the prefab, grid and offset on first use, then reset on
    /// every call. One item is occupied per entry, and a null list (an empty page) occupies none.
    /// </summary>
    void GetApplyItems(List<ApplyMemberInfo> items)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<MyDanceGroupUI_Manage_ApplyItem>(m_ApplyItemPrefab, m_SimpleGrid, m_Shifting);
        }
        m_ItemCache.ResetCache();
        if (items != null)
        {
            int maxCount = items.Count;
            for (int i = 0; i < maxCount; i++)
            {
                MyDanceGroupUI_Manage_ApplyItem item = m_ItemCache.OccupyItem();
                if (item != null)
                {

                    // AttachData runs once per pooled item and passes the application manager as
                    // the list's only element. RefreshData binds the current entry on every call.
                    if (!item.HasInit())
                    {
                        List<object> TempList = new List<object>();
                        TempList.Add(m_Application);
                        item.AttachData(TempList);
                    }

                    item.RefreshData(items[i]);
                }
            }
        }
    }

    #endregion 私有的方法
}
