/*
 * One page cell of the overlapped grid for the overall ranking; it follows the same cycle as the
 * personal-records cell. OnCellShow records the page, and OnCellSelect asks the grid to request it
 * with this cell as the target. The reply calls InitRankingInfoList, which refills the rows from
 * the cache and reports the page count to the parent grid. Hiding or refreshing returns the rows
 * to the cache.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Common;

    public class MusicListRankingDetailUnit : UIOverlappedCell
    {
        [SerializeField]
        private GameObject m_ItemPrefab;
        [SerializeField]
        private UISimpleGrid m_SimpleGrid;
        [SerializeField]
        private Vector3 m_Shifting = Vector3.zero;

        DragpanelItemCache<MusicListRankingDetailItem> m_ItemCache;
        MusicListRankingDetailGrid m_RankingDetailGrid;

        public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
        {
            mParentGrid = parent;
            mCellIndex = default(int);

            m_RankingDetailGrid = parent.GetComponentInParent<MusicListRankingDetailGrid>();
            if (m_RankingDetailGrid == null)
            {
                Debug.LogError("MusicListRankingDetailUnit.OnCellCreate.Can not find m_RankingDetailGrid on parent");
            }
            m_ItemCache = new DragpanelItemCache<MusicListRankingDetailItem>(m_ItemPrefab, m_SimpleGrid, m_Shifting);
        }

        public override void OnCellSelect(int nCellIndex)
        {
            // A request is sent only when the selected page matches the index from OnCellShow;
            // otherwise an error is logged.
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
            // Reset to 0, the same value OnCellCreate starts with.
            mCellIndex = 0;

            if (m_ItemCache != null)
            {
                m_ItemCache.ResetCache();
            }
        }

        public void InitRankingInfoList(int index, int count, int itemCount, List<MusicListRankingInfo> rankInfoList)
        {
            // Shows at most itemCount rows from the list.
            int _count = Mathf.Min(itemCount, rankInfoList.Count);

            m_ItemCache.ResetCache();
            MusicListRankingInfo rankInfo = null;
            MusicListRankingDetailItem item = null;
            string mode = null;

            for (int i = 0; i < _count; i++)
            {
                rankInfo = rankInfoList[i];

                if (rankInfo != null)
                {
                    // Null entries are skipped without using a row, so later rows move up.
                    item = m_ItemCache.OccupyItem();
                    if (item != null)
                    {
                        mode = CommonFunc.GetModeTips(rankInfo.mMode);
                        item.InitItem(mode, rankInfo);
                    }
                }
            }

            // Rounded-up page count: count 7 with itemCount 6 gives 6/6+1 = 2, and count 0 gives
            // 1.
            int pageNum = (count - 1) / itemCount + 1;
            if (mParentGrid != null)
            {
                // The parent grid is told both the page this data belongs to and the total number
                // of pages.
                mParentGrid.SyncCell(index, pageNum);
            }
        }
    }
