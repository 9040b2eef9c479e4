/*
 * One page cell of the overlapped grid for the player's own records. OnCellCreate finds the owning
 * grid and builds the row cache, and OnCellShow records which page the cell shows. OnCellSelect
 * asks the grid to request that page, with this cell as the target. The grid's response calls
 * InitRankingInfoList, which fills the rows and reports the page count back to the overlapped
 * grid.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Common;

    public class MusicListMyRankingDetailUnit : UIOverlappedCell
    {
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UISimpleGrid m_SimpleGrid;
        [SerializeField]
        private Vector3 m_Shifting = Vector3.zero;

        DragpanelItemCache<MusicListMyRankingDetailItem> m_ItemCache;
        MusicListMyRankingDetailGrid m_RankingDetailGrid;

        public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
        {
            mParentGrid = parent;
            // The index stays 0 until OnCellShow sets the real page.
            mCellIndex = default(int);

            m_RankingDetailGrid = parent.GetComponentInParent<MusicListMyRankingDetailGrid>();
            if (m_RankingDetailGrid == null)
            {
                Debug.LogError("MusicListMyRankingDetailUnit.OnCellCreate.Can not find m_RankingDetailGrid on parent");
            }
            m_ItemCache = new DragpanelItemCache<MusicListMyRankingDetailItem>(m_ItemPrefab, m_SimpleGrid, m_Shifting);
        }

        public override void OnCellSelect(int nCellIndex)
        {
            // A select is honoured only for the page recorded by OnCellShow; anything else is
            // logged and no request is sent.
            if (mCellIndex == nCellIndex)
            {
                if (m_RankingDetailGrid != null)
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
            if (m_ItemCache != null)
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
            // Hiding clears the page index and returns all rows to the cache.
            mCellIndex = 0;

            if (m_ItemCache != null)
            {
                m_ItemCache.ResetCache();
            }
        }

        public void InitRankingInfoList(int index, int count, int itemCount, List<MusicListRankingInfo> rankInfoList, string notInRank)
        {
            // A null list is treated as empty, and at most itemCount rows are shown.
            int _count = Mathf.Min(itemCount, rankInfoList != null ? rankInfoList.Count : 0);

            // The rows are cleared first, so a shorter page leaves no stale rows behind.
            m_ItemCache.ResetCache();
            MusicListRankingInfo rankInfo = null;
            MusicListMyRankingDetailItem item = null;
            string mode = null;

            for (int i = 0; i < _count; i++)
            {
                rankInfo = rankInfoList[i];

                if (rankInfo != null)
                {
                    item = m_ItemCache.OccupyItem();
                    if (item != null)
                    {
                        mode = CommonFunc.GetModeTips(rankInfo.mMode);
                        item.InitItem(mode, notInRank, rankInfo);
                    }
                }
            }

            // Pages needed for count entries, rounded up: count 13 with itemCount 6 gives 12/6+1 =
            // 3, count 12 gives 11/6+1 = 2, and count 0 gives 1 because integer division truncates
            // toward zero.
            int pageNum = (count - 1) / itemCount + 1;
            if (mParentGrid != null)
            {
                // index is the page number from the server response, not necessarily mCellIndex.
                mParentGrid.SyncCell(index, pageNum);
            }
        }
    }
