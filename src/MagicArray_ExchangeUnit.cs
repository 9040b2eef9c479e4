/*
 * Acts as one page cell of the overlapped exchange grid, with the cell index used as the page
 * number. When the grid selects or refreshes the cell, it turns on loading and asks the parent
 * exchange control for its page; the control later calls InitExchanges with that page's offers.
 * InitExchanges places up to m_nExchangeCount pooled items, works out the page total and syncs it
 * back to the grid. Hiding or destroying the cell detaches it from the control so a pending search
 * is dropped.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network.MagicArray;

public class MagicArray_ExchangeUnit : UIOverlappedCell
{
    [SerializeField] private UISimpleGrid m_SimpleGrid;
    [SerializeField] private GameObject m_GoExchangePrefab; 
    /// <summary>
    /// Items per page; Awake clamps it to at least 1, which also keeps the page-count division
    /// valid.
    /// </summary>
    [SerializeField] private int m_nExchangeCount = 6;
    [SerializeField] private Vector3 m_VectShifting = Vector3.zero;

    private int m_nShowCount;

    private MagicArray_ExchangeControl m_ExchangeControl;
    private MagicArray_ExchangeList m_ExchangeList;

    private DragpanelItemCache<MagicArray_ExchangeItem> m_ItemCache;

    public int ExchangePage
    {
        get { return mCellIndex; }
    }

    public int ExchangeCount
    {
        get { return m_nExchangeCount; }
    }

    /// <summary>
    /// The controller and the list are found by searching up the hierarchy; if either is missing,
    /// its calls are skipped.
    /// </summary>
    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        mCellIndex = 0;    
        m_ExchangeControl = NGUITools.FindInParents<MagicArray_ExchangeControl>(gameObject);
        m_ExchangeList = NGUITools.FindInParents<MagicArray_ExchangeList>(gameObject);
    }

    public override void OnCellSelect(int nCellIndex)
    {
        // Acts only when the grid's index matches the one the cell last showed; a mismatch is only
        // logged.
        if (mCellIndex == nCellIndex)
        {
            if(m_ExchangeList!=null)
            {
                m_ExchangeList.Loading = true;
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
        m_nShowCount = 0;
        
        if (mCellIndex == nCellIndex)
        {
            if(m_ExchangeList!=null)
            {
                m_ExchangeList.Loading = true;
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
        // Records the page shown so that later select and refresh calls can be matched against it.
        mCellIndex = nCellIndex;
        if(m_ExchangeList!=null)
        {
            m_ExchangeList.Loading = false;
        }
    }

    public override void OnCellHide()
    {
        mCellIndex = 0;
        m_nShowCount = 0;
        if(m_ExchangeControl!=null)
        {
           m_ExchangeControl.DestorySearch(this); 
        }

        HideAllExchange();
    }

    //total是件数
    public void InitExchanges(int curPage, int totalCount , List<MagicArrayExchangeInfo> exchangeList)
    {
        // Turns off the loading state the select or refresh turned on, then rebuilds the items
        // from the pool.
        if(m_ExchangeList!=null)
        {
            m_ExchangeList.Loading = false;
        }

        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<MagicArray_ExchangeItem>(
                                        m_GoExchangePrefab, m_SimpleGrid, m_VectShifting);
        }

        HideAllExchange();

        // Shows at most one page of items; a shorter list, such as a final page of 4 with 6 slots,
        // shows only 4.
        m_nShowCount = m_nExchangeCount > exchangeList.Count ? exchangeList.Count : m_nExchangeCount;
        for (int i = 0; i < m_nShowCount; i++) 
        {
            MagicArray_ExchangeItem item = m_ItemCache.OccupyItem();
            if (item != null)
            {
                item.InitExchaneItem(exchangeList[i], m_ExchangeControl);                
            }
        }

        mCellIndex = curPage;
        // Rounds up. For example, 13 offers at 6 per page gives 13 / 6 = 2 with a remainder, so 3
        // pages, while 0 offers gives 0 pages.
        int TotalPageCount = (totalCount % m_nExchangeCount) == 0 ? (totalCount / m_nExchangeCount) : (totalCount / m_nExchangeCount + 1);
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(curPage, TotalPageCount);
        }
    }

    void Awake()
    {
        if (m_nExchangeCount < 1)
        {
            m_nExchangeCount = 1;
        }
    }

    void OnDestroy()
    {
        if(m_ExchangeControl!=null)
        {
            m_ExchangeControl.DestorySearch(this);
        }
    }

    void RequestInit()
    {
        if(m_ExchangeControl!=null)
        {
            m_ExchangeControl.RequestSearch(this);
        }       
    }

    void HideAllExchange()
    {
        if (m_ItemCache != null)
        {
            m_ItemCache.ResetCache();
        }
    }

 
}
