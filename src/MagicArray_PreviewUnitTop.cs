/*
 * A page cell of an overlapped grid that shows up to PreviewCount advanced reward previews from
 * pooled items. Selecting or refreshing the cell at its current index sets the list's loading flag
 * and asks the preview control for this page through RequestSearchTop. InitPreview, given that
 * page's data, clears the flag, fills the pool, records the page and reports the page count to the
 * parent grid. Hiding drops this cell's pending search on the control and returns every pooled
 * item.
 */
using System.Collections.Generic;
using LoveDance.Client.Network.MagicArray;

using UnityEngine;

/// <summary>
/// One page of the magic array's advanced rewards, as MagicArray_PreviewUnit is one of the general
/// ones: each preview with its icon and name.
/// </summary>
public class MagicArray_PreviewUnitTop : UIOverlappedCell
{
    [SerializeField]
    private UISimpleGrid m_SimpleGrid           = null;
    [SerializeField]
    private GameObject m_GoPreviewPrefab        = null;
    [SerializeField]
    private int  m_nPreviewCount                = 3;
    [SerializeField]
    private Vector3 m_VectShifting              = Vector3.zero;

    private MagicArray_PreviewControl m_PreviewControl     = null;
    private MagicArray_PreviewListTop m_PreviewList        = null;
    private DragpanelItemCache<MagicArray_PreviewItemPreTop> m_ItemCache = null;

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
        // Clamped to at least 1 because InitPreview divides by it to count pages, and a zero from
        // the inspector would throw there.
        if (m_nPreviewCount < 1)
        {
            m_nPreviewCount = 1;
        }
    }

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        // Stays 0 until OnCellShow or InitPreview sets the real page.
        mCellIndex = 0;
        m_PreviewControl = NGUITools.FindInParents<MagicArray_PreviewControl>(gameObject);
        m_PreviewList = NGUITools.FindInParents<MagicArray_PreviewListTop>(gameObject);
    }

    public override void OnCellSelect(int nCellIndex)
    {
        // Acts only when the grid's index matches the one this cell last took; otherwise it logs
        // and requests nothing.
        if (mCellIndex == nCellIndex)
        {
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
            m_PreviewList.Loading = false;
        }
    }

    public override void OnCellHide()
    {
        mCellIndex = 0;
        if (m_PreviewControl != null)
        {
            // Cancels this cell's outstanding request on the control before the pooled items are
            // returned.
            m_PreviewControl.DestorySearch(this);
        }
        HideAllPreview();
    }

    public void InitPreview(int curPage, int totalCount, List<MagicArrayPreviewItem> previewList, List<string> iconNameList, List<string> previewNameList)
    {
        if (m_PreviewList != null)
        {
            m_PreviewList.Loading = false;
        }
        if (m_ItemCache == null)
        {
            // Built on the first fill only; HideAllPreview skips the reset while it is still null.
            m_ItemCache = new DragpanelItemCache<MagicArray_PreviewItemPreTop>(m_GoPreviewPrefab, m_SimpleGrid, m_VectShifting);
        }
        HideAllPreview();
        // Fills min(PreviewCount, previews given) items: with 3 per page and 5 previews only the
        // first 3 show. A missing icon or name entry passes null.
        for (int i = 0, count = Mathf.Min(m_nPreviewCount, previewList.Count); i < count; ++i)
        {
            MagicArray_PreviewItemPreTop tempItem = m_ItemCache.OccupyItem();
            if (tempItem != null)
            {
                tempItem.InitUI(previewList[i], i < iconNameList.Count ? iconNameList[i] : null, i < previewNameList.Count ? previewNameList[i] : null, m_PreviewControl);
            }
        }
        mCellIndex = curPage;
        // Ceiling division: 7 previews at 3 per page gives (7 + 2) / 3 = 3 pages, and 0 previews
        // gives 0 pages.
        int totalPage = (totalCount + m_nPreviewCount - 1) / m_nPreviewCount;
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(curPage, totalPage);
        }
    }

    private void RequestInit()
    {
        if (m_PreviewList != null)
        {
            m_PreviewList.Loading = true;
        }
        if (m_PreviewControl != null)
        {
            m_PreviewControl.RequestSearchTop(this);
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
