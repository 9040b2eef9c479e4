/*
 * One page cell in an overlapped, scrolling grid of ranking rows. On create it finds the ranking
 * grid above it and builds its item cache. When the cell is shown it stores its page index. When
 * that same index is selected, it asks the grid for the page and names itself as the target of the
 * reply. The reply fills up to one page of items and tells the parent grid how many pages there
 * are.
 */
using LoveDance.Client.Network.HitDuck;
using System.Collections.Generic;
using UnityEngine;

public class UIHitDuck_RankingDetailUnit : UIOverlappedCell
{
    [SerializeField]
    private GameObject m_ItemPrefab;

    [SerializeField]
    private UISimpleGrid m_SimpleGrid;

    [SerializeField]
    private Vector3 m_Shifting = Vector3.zero;

    private DragpanelItemCache<UIHitDuck_RankingDetailItem> m_ItemCache;

    private UIHitDuck_RankingDetailGrid m_RankingDetailGrid;

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        // The index is set by OnCellShow, so it is 0 until the cell is shown.
        mCellIndex = 0;
        m_RankingDetailGrid = parent.GetComponentInParent<UIHitDuck_RankingDetailGrid>();
        if (null == m_RankingDetailGrid)
        {
            Debug.LogError("UIHitDuck_RankingDetailUnit.OnCellCreate.Can not find m_RankingDetailGrid on parent");
        }
        m_ItemCache = new DragpanelItemCache<UIHitDuck_RankingDetailItem>(m_ItemPrefab, m_SimpleGrid, m_Shifting);
    }

    public override void OnCellSelect(int nCellIndex)
    {
        // A select for another index is logged and sends no request.
        if (mCellIndex == nCellIndex)
        {
            if(null != m_RankingDetailGrid)
            {
                m_RankingDetailGrid.RequestInit(nCellIndex, this);
            }
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }

    public override void OnCellRefresh(int nCellIndex)
    {
        if (null != m_ItemCache)
        {
            m_ItemCache.ResetCache();
        }
    }

    public override void OnCellShow(int nCellIndex)
    {
        mCellIndex = nCellIndex;
    }

    public override void OnCellHide()
    {
        // Resetting to 0 means a select for any page other than 0 fails until the cell is shown
        // again.
        mCellIndex = 0;
        if (null != m_ItemCache)
        {
            m_ItemCache.ResetCache();
        }
    }

    public void InitRankingInfoList(int index, int count, int itemCount, List<HitDuckRankingInfo> rankInfoList)
    {
        // Fills no more rows than one page, even if the server sends more; null entries are
        // skipped and leave no gap.
        int rankInfoCount = Mathf.Min(itemCount, rankInfoList.Count);
        m_ItemCache.ResetCache();
        HitDuckRankingInfo data = null;
        for (int i = 0; i < rankInfoCount; ++i)
        {
            data = rankInfoList[i];
            if (null != data)
            {
                UIHitDuck_RankingDetailItem item = m_ItemCache.OccupyItem();
                if (null != item)
                {
                    item.InitItem(data);
                }
            }
        }

        // Ceiling division for the page count. For 13 rows at 6 a page, 12/6 + 1 = 3 pages; for 12
        // rows, 11/6 + 1 = 2; for 0 rows, it gives 1.
        int sync = (count - 1) / itemCount + 1;
        if (null != mParentGrid)
        {
            mParentGrid.SyncCell(index, sync);
        }
    }
}
