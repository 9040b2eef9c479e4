/*
 * Requests one page of diamond league dance rankings from the server for an overlapped network
 * grid of DiamondLeagueDanceItem rows. Setting Period reactivates the grid and picks which ranking
 * period later page requests ask for.
 */
using UnityEngine;
using DG_RANK = LoveDance.Client.Network.DiamondLeague.DiamondLeagueDanceRank;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.DiamondLeague;

public class DiamondLeagueDanceGrid : UIOverlappedNetDetailGrid<DiamondLeagueDanceItem, DG_RANK>
{
  
    private DiamondLeagueRankPeriod m_Period;

    public DiamondLeagueRankPeriod Period
    {
        set
        {
            gameObject.SetActive(true);
            m_Period = value;
        }
    }

    /// <summary>
    /// The page index comes from the caller, and the page size is the grid's m_ItemCount.
    /// </summary>
    public override void RequestInit(int nCellIndex)
    {
        NetworkMgr.SendMsg(
            new GameMsg_C2S_DiamondLeague_DanceRankingList
            {
                m_PageIndex = nCellIndex,
                m_PageSize = m_ItemCount,
                m_RankPeriod = m_Period,
            });
    }
}
