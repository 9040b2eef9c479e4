/*
 * Represents one page cell of the bottom overlapped grid. Selecting or refreshing the cell at its
 * current index marks the list as loading and asks the preview control for that page. The
 * control's reply comes back through InitPreviews, which fills pooled item cells, records the page
 * index and tells the parent grid the page count. Hiding the cell resets its index, detaches it
 * from the control and returns its items to the pool.
 */
using System.Collections.Generic;
using LoveDance.Client.Network.MagicArray;

using UnityEngine;


public class MagicArray_PreviewUnit : UIOverlappedCell
{
    [SerializeField]
    private UISimpleGrid m_SimpleGrid           = null;
    [SerializeField]
    private GameObject m_GoPreviewPrefab        = null;

    private MagicArray_PreviewControl m_PreviewControl     = null;
    private MagicArray_PreviewList m_PreviewList           = null;
    private DragpanelItemCache<MagicArray_PreviewItem> m_ItemCache    = null;
    [SerializeField]
    private int  m_nPreviewCount                = 7;
    [SerializeField]
    private Vector3 m_VectShifting              = Vector3.zero;

    /// <summary>
    /// Returns the cell index, which is sent as the page number in the request.
    /// </summary>
    public int PreviewPage
    {
        get
        {
            return mCellIndex;
        }
    }

    public int PreviewCount
    {
        get
        {
            return m_nPreviewCount;
        }
    }

    private void Awake()
    {
        // Clamped to at least 1, so dividing by the page size here and in InitList never divides
        // by zero.
        if(m_nPreviewCount < 1)
        {
            m_nPreviewCount = 1;
        }
    }

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        // Every cell starts at index 0 until OnCellShow or InitPreviews sets the real page.
        mCellIndex = 0;
        m_PreviewControl = NGUITools.FindInParents<MagicArray_PreviewControl>(gameObject);
        m_PreviewList = NGUITools.FindInParents<MagicArray_PreviewList>(gameObject);
    }

    public override void OnCellSelect(int nCellIndex)
    {
        // A request is made only when the grid selects the page this cell already holds; a
        // mismatch is logged and nothing is sent.
        if (mCellIndex == nCellIndex)
        {
            if (m_PreviewList != null)
            {
                m_PreviewList.IsLoading = true;
            }
            RequestInit();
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
            if (m_PreviewList != null)
            {
                m_PreviewList.IsLoading = true;
            }
            RequestInit();
        }
        else
        {
            Debug.LogError("Overlapped cell refresh error!");
        }            
    }

    public override void OnCellShow(int nCellIndex)
    {
        mCellIndex = nCellIndex;
        if (m_PreviewList != null)
        {
            m_PreviewList.IsLoading = false;
        }
    }

    public override void OnCellHide()
    {
        mCellIndex = 0;
        if (m_PreviewControl != null)
        {
            // Clears the control's reference so later general-level replies are not routed to this
            // hidden cell.
            m_PreviewControl.DestorySearch(this);
        }
        HideAllPreview();
    }

    public void InitPreviews(int curPage, int totalCount, List<MagicArrayPreviewItem> previewList)
    {
        if (m_PreviewList != null)
        {
            m_PreviewList.IsLoading = false;
        }
        if (m_ItemCache == null)
        {
            // The pool is created on first use and reused for later pages.
            m_ItemCache = new DragpanelItemCache<MagicArray_PreviewItem>(m_GoPreviewPrefab, m_SimpleGrid, m_VectShifting);
        }
        HideAllPreview();
        // Fills at most m_nPreviewCount items; for example, with 7 slots and 4 entries, 4 items
        // are filled.
        for (int i = 0, count = (m_nPreviewCount > previewList.Count) ? previewList.Count : m_nPreviewCount; i < count; ++i)
        {
            MagicArray_PreviewItem tempItem = m_ItemCache.OccupyItem();
            if (tempItem != null)
            {
                tempItem.InitPreview(previewList[i], transform, m_PreviewControl);
            }
        }
        mCellIndex = curPage;
        // Rounds up. With 7 per page, 14 items give 2 pages, 15 give 3 and 0 give 0.
        int totalPage = (totalCount % m_nPreviewCount == 0) ? (totalCount / m_nPreviewCount) : (totalCount / m_nPreviewCount + 1);
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(curPage, totalPage);
        }
    }

    private void OnDestory()
    {
        // Clears the control's reference to this cell, as OnCellHide does.
        if (m_PreviewControl != null)
        {
            m_PreviewControl.DestorySearch(this);
        }
    }

    private void RequestInit()
    {
        if (m_PreviewControl != null)
        {
            m_PreviewControl.RequestSearch(this);
        }
    }

    private void HideAllPreview()
    {
        if (m_ItemCache != null)
        {
            m_ItemCache.ResetCache();
        }
    }
}
