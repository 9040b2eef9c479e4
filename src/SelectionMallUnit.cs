/*
 * Acts as one page cell of an overlapped grid, where the cell index is the page number. Selecting
 * or refreshing the cell shows the list's loading state and asks the shop window for data. The
 * window calls back InitExchanges, which fills the cell with pooled items, records the page and
 * tells the parent grid the total page count.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Common;

public class SelectionMallUnit : UIOverlappedCell
{
	[SerializeField]
	private UISimpleGrid m_SimpleGrid;
	/// <summary>
	/// Items per page; Awake keeps it at least 1, so the page-count divisions here and in the shop
	/// window never divide by zero.
	/// </summary>
	[SerializeField]
	private int m_nExchangeCount = 6;
	[SerializeField]
	private Vector3 m_VectShifting = Vector3.zero;
	[SerializeField]
	private GameObject m_GoExchangePrefab;

	private SelectionShopType m_Type;

	private int m_nShowCount;

	private SelectionMallCtrl m_ExchangeControl;

	private SelectionMallList m_ExchangeList;

	private DragpanelItemCache<SelectionMallItem> m_ItemCache;

	public int ExchangePage
	{
		get
		{
			return mCellIndex;
		}
	}

	public int ExchangeCount
	{
		get
		{
			return m_nExchangeCount;
		}
	}

	/// <summary>
	/// Finds the shop window and the owning list in its parents; the list's page type decides which
	/// shop this cell requests.
	/// </summary>
	public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
	{
		mParentGrid = parent;
		mCellIndex = 0;
		m_ExchangeControl = NGUITools.FindInParents<SelectionMallCtrl>(base.gameObject);
		m_ExchangeList = NGUITools.FindInParents<SelectionMallList>(base.gameObject);
		m_Type = m_ExchangeList.PageType;
	}

	public override void OnCellSelect(int nCellIndex)
	{
		if (mCellIndex == nCellIndex)
		{
			if (m_ExchangeList != null)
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

	/// <summary>
	/// Unlike selection, a refresh also resets the shown count before requesting again.
	/// </summary>
	public override void OnCellRefresh(int nCellIndex)
	{
		m_nShowCount = 0;
		if (mCellIndex == nCellIndex)
		{
			if (m_ExchangeList != null)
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

	/// <summary>
	/// Stores the shown page index and clears the loading state.
	/// </summary>
	public override void OnCellShow(int nCellIndex)
	{
		mCellIndex = nCellIndex;
		if (m_ExchangeList != null)
		{
			m_ExchangeList.Loading = false;
		}
	}

	public override void OnCellHide()
	{
		mCellIndex = 0;
		m_nShowCount = 0;
		HideAllExchange();
	}

	public void InitExchanges(int curPage, int totalCount, List<SelectionMallExchangeInfo> exchangeList)
	{
		if (m_ExchangeList != null)
		{
			m_ExchangeList.Loading = false;
		}
		if (m_ItemCache == null)
		{
			m_ItemCache = new DragpanelItemCache<SelectionMallItem>(m_GoExchangePrefab, m_SimpleGrid, m_VectShifting);
		}
		HideAllExchange();
		// Shows at most one page of items: with 6 per page and 4 entries, 4 items are taken from
		// the cache.
		m_nShowCount = ((m_nExchangeCount <= exchangeList.Count) ? m_nExchangeCount : exchangeList.Count);
		for (int i = 0; i < m_nShowCount; i++)
		{
			SelectionMallItem selectionMallItem = m_ItemCache.OccupyItem();
			if (selectionMallItem != null)
			{
				selectionMallItem.InitExchaneItem(exchangeList[i], m_ExchangeControl);
			}
		}
		mCellIndex = curPage;
		// Rounds the page count up; 13 entries at 6 per page give 13 / 6 = 2, plus 1 for the
		// remainder, so 3 pages.
		int num = (totalCount % m_nExchangeCount == 0) ? (totalCount / m_nExchangeCount) : (totalCount / m_nExchangeCount + 1);
		if (mParentGrid != null)
		{
			mParentGrid.SyncCell(curPage, num);
		}
	}

	private void Awake()
	{
		if (m_nExchangeCount < 1)
		{
			m_nExchangeCount = 1;
		}
	}

	private void OnDestory()
	{
	}

	private void RequestInit()
	{
		if (m_ExchangeControl != null)
		{
			m_ExchangeControl.RequestInit(this, m_Type);
		}
	}

	private void HideAllExchange()
	{
		if (m_ItemCache != null)
		{
			m_ItemCache.ResetCache();
		}
	}
}
