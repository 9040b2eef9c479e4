/*
 * Overall ranking grid: it shows the my-rank area, passes each received page to the requesting
 * cell, and labels the player's own rank.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;

    public class MusicListRankingDetailGrid : MusicListRankingDetailGridBase<MusicListRankingDetailUnit>
    {
        [SerializeField]
        private UILabel m_Rank;

        protected override void OnEnable()
        {
            base.OnEnable();

            UIUtils.SetActive(m_MyRankRoot, true);
        }

        protected override void InitData(List<MusicListRankingInfo> data, int myRank, int page, int total)
        {
            if (data != null && m_CurUnit != null)
            {
                m_CurUnit.InitRankingInfoList(page, total, m_ItemCount, data);
            }
            
            // Updated even when the page data is null; a rank of zero or below shows the
            // not-in-rank text.
            UIUtils.LabelShow(m_Rank, myRank > 0 ? myRank.ToString() : m_NotInRank);
        }
    }
