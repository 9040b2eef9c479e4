/*
 * Ranking grid for the player's own records: it hides the my-rank area and passes each received
 * page, with the not-in-rank text, to the requesting cell. The myRank value is not used here.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network.MusicList;

    public class MusicListMyRankingDetailGrid : MusicListRankingDetailGridBase<MusicListMyRankingDetailUnit>
    {
        protected override void OnEnable()
        {
            base.OnEnable();

            UIUtils.SetActive(m_MyRankRoot, false);
        }

        protected override void InitData(List<MusicListRankingInfo> data, int myRank, int page, int total)
        {
            if (data != null && m_CurUnit != null)
            {
                m_CurUnit.InitRankingInfoList(page, total, m_ItemCount, data, m_NotInRank);
            }
        }
    }
