/*
 * Implements one cell of an overlapped grid that shows a page of items from the OverlappedGrid on
 * its parent. OnCellCreate finds that component and creates the fixed item set, and OnCellShow
 * toggles items by the current shown count. OnCellSelect starts a coroutine that syncs the page
 * count, registers this cell as the current unit and fills each visible item from its slice of
 * InfoList. OnCellHide, which OnDisable also calls, resets the page state and destroys and hides
 * every item.
 */
using UnityEngine;
using System.Collections;
using LoveDance.Client.Common;
using System.Collections.Generic;

//! \brief 重叠对象的实现类。将def与3d美术的点美工设置关联
public class UIOverlappedCellImp : UIOverlappedCell
{
    [SerializeField]
    private OverlappedGridItemMgr m_ItemMgr;

    /// <summary>
    /// Number of items on the current page, from 0 to m_ItemCount; loops over the visible items
    /// stop at this count.
    /// </summary>
    private int mShowCount;
    private OverlappedGrid mItemGrid;
    
    [SerializeField]
    private int m_ItemCount = 8;
    public OverlappedGridItemMgr ItemMgr
    {
        get{return m_ItemMgr;}
    }
    public int ItemCount
    {
        get{ return m_ItemCount; }
    }

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        
        // The cell index starts at 0 whatever nCellIndex is passed; OnCellShow sets the real index
        // later.
        mCellIndex = 0;
        mShowCount = 0;
        mItemGrid = parent.GetComponent<OverlappedGrid>();

        if(m_ItemMgr != null && mItemGrid != null)
        {
            m_ItemMgr.CreateItems(m_ItemCount, mItemGrid.ItemCtrl, mItemGrid.Grid);
        }
    }

    public override void OnCellSelect(int nCellIndex)
    {
        // Selection is accepted only for the index this cell last showed; any other index is
        // logged as an error.
        if (mCellIndex == nCellIndex)
        {
            if(mItemGrid != null)
            {
                StartCoroutine(InitlUnitItems(mCellIndex, mItemGrid.InfoList.Count, mItemGrid.InfoList));
            }
            else
            {
                Debug.LogError("mItemGrid can not be null in UIOverlappedCellImp OnCellSelect.");
            }
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }

    public override void OnCellRefresh(int nCellIndex)
    {
        if (mCellIndex == nCellIndex)
        {
            RefreshItem();
        }
        else
        {
            Debug.LogError("Overlapped cell refresh error!");
        }
    }

    public override void OnCellShow(int nCellIndex)
    {
        mCellIndex = nCellIndex;

        if (mItemGrid != null)
        {
            mItemGrid.Loading = true;
            if (m_ItemMgr != null)
            {
                OverlappedItemBase item = null;
                for (int i = 0; i < m_ItemCount; ++i)
                {
                    item = m_ItemMgr.GetItem(i);
                    if (item != null)
                    {
                        // Only the first mShowCount items are shown; after creation or a hide that
                        // count is 0, so every item stays hidden until a selection fills them.
                        if (i < mShowCount)
                        {
                            item.gameObject.SetActive(true);
                        }
                        else
                        {
                            item.gameObject.SetActive(false);
                        }
                    }
                }                   
            }
            mItemGrid.Loading = false;
        }
        else
        {
            Debug.LogError("mItemGrid can not be null in  OnCellRefresh.");
        }
    }

    public override void OnCellHide()
    {
        mCellIndex = 0;
        mShowCount = 0;
        HideItems();
    }

    public void RefreshState()
    {
        RefreshItem();
    }

    public void RefreshState(int index)
    {
        if (m_ItemMgr != null)
        {
            OverlappedItemBase item = m_ItemMgr.GetItem(index);
            if (item != null)
                item.RefreshItem();
        }
        else
        {
            Debug.LogError("mItemGrid can not be null in  OnCellRefresh.");
        }
    }

    private void RefreshItem()
    {
        if (m_ItemMgr != null)
        {
            OverlappedItemBase item = null;
            for (int i = 0; i < mShowCount; ++i)
            {
                item = m_ItemMgr.GetItem(i);
                if (item != null)
                    item.RefreshItem();
            }
        }
        else
        {
            Debug.LogError("mItemGrid can not be null in  OnCellRefresh.");
        }
    }

    /// <summary>
    /// Clamps the page size to at least 1 so the page arithmetic never divides by zero.
    /// </summary>
    void Awake()
    {
        if (m_ItemCount < 1)
        {
            m_ItemCount = 1;
        }
    }

    protected void OnDisable()
    {
        OnCellHide();
    }

    private void HideItems()
    {
        if (m_ItemMgr != null)
        {
            for (int i = 0; i < m_ItemCount; ++i)
            {
                OverlappedItemBase item = m_ItemMgr.GetItem(i);
                if (item != null)
                {
                    item.DestroyItem();
                    item.gameObject.SetActive(false);
                }
            }
        }
    }

    IEnumerator InitlUnitItems(int curPage, int nTotalCount, List<object> infoList)
    {
        if (mItemGrid != null)
        {
            mItemGrid.Loading = true;
        }
        mCellIndex = curPage;
        // Ceiling division: 17 items at 8 per page gives 16/8+1 = 3 pages, and 0 items gives -1/8
        // truncated to 0, plus 1, so 1 page.
        int nTotalPage = ((nTotalCount - 1) / m_ItemCount + 1);
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(curPage, nTotalPage);
        }
        if (mItemGrid != null)
        {
            mItemGrid.SetCurUnit(this);
            mItemGrid.UpdatePageLabel(curPage, nTotalPage);
            mItemGrid.Loading = false;
        }
        // Clamps the page's last index to the list: page 2 of 17 items at 8 per page spans 16 to
        // 23, which is clamped to 16, so mShowCount is 1.
        int startIndex = curPage * m_ItemCount;
        int endIndex = startIndex + m_ItemCount - 1;
        if (endIndex >= nTotalCount)
        {
            endIndex = nTotalCount - 1;
        }
        mShowCount = endIndex - startIndex + 1;
        // Old item contents are destroyed before waiting a frame; the visible items are then
        // re-activated and given their data.
        HideItems();
        yield return new WaitForEndOfFrame();
        int nIndex = 0;
        if (m_ItemMgr != null)
        {
            while (nIndex < mShowCount)
			{
				OverlappedItemBase curGoodsItem = m_ItemMgr.GetItem(nIndex);
				if(null != curGoodsItem)
				{
					curGoodsItem.gameObject.SetActive(true);
					int tmpIndex = startIndex + nIndex;
					curGoodsItem.InitItem(infoList[tmpIndex]);
				}					
				++nIndex;
			}
        }
    }
}
