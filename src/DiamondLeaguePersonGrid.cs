/*
 * Requests one page of diamond league personal rankings for an overlapped network grid of
 * DiamondLeaguePersonItem rows. It uses the page index it is given, the grid's m_ItemCount as page
 * size, and the period stored through Period.
 */
using LoveDance.Client.Common;
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.DiamondLeague;
using PR_RANK = LoveDance.Client.Network.DiamondLeague.DiamondLeaguePersonRank;

public class DiamondLeaguePersonGrid : UIOverlappedNetDetailGrid<DiamondLeaguePersonItem, PR_RANK>
{
    private DiamondLeagueRankPeriod m_Period;

    public DiamondLeagueRankPeriod Period
    {
        get
        {
            return m_Period;
        }
        set
        {
            m_Period = value;
        }
    }

    public override void RequestInit(int nCellIndex)
    {
        NetworkMgr.SendMsg(
            new GameMsg_C2S_DiamondLeague_PersonRankingList
            {
                m_PageIndex = nCellIndex,
                m_PageSize = m_ItemCount,
                m_RankPeriod = m_Period,
            });
    }

}
