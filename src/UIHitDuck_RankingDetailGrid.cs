/*
 * Requests one page of a ranking from the server and hands the reply to the cell that asked. Pages
 * hold m_ItemCount rows of this grid's ranking type. HitDuckCtrl sends the reply into InitData,
 * which fills whichever cell last called RequestInit.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.HitDuck;
using System.Collections.Generic;
using UnityEngine;

public class UIHitDuck_RankingDetailGrid : MonoBehaviour
{
    [SerializeField]
    private UIOverlappedGrid m_OverlapGird = null;

    [SerializeField]
    private HitDuckRankingType m_RankingType;

    [SerializeField]
    private byte m_ItemCount = 6;

    private UIHitDuck_RankingDetailUnit m_CurUnit = null;

    private bool m_Started = false;

    private void Start()
    {
        m_Started = true;
    }

    private void OnEnable()
    {
        // The grid is only rebuilt on later enables; the first enable comes before Start and is
        // skipped.
        if(m_Started && null != m_OverlapGird)
        {
            m_OverlapGird.InitGrid(2);
        }
    }

    public void InitData(List<HitDuckRankingInfo> data, int page, int total)
    {
        // Replies that come before any cell has requested a page are dropped.
        if(null != data && null != m_CurUnit)
        {
            m_CurUnit.InitRankingInfoList(page, total, m_ItemCount, data);
        }
    }

    public void RequestInit(int nCellIndex, UIHitDuck_RankingDetailUnit unit)
    {
        m_CurUnit = unit;
        RequestInit(nCellIndex);
    }

    public void RequestInit(int nCellIndex)
    {
        GameMsg_C2S_HitDuck_RankingList req = new GameMsg_C2S_HitDuck_RankingList();
        req.m_PageIndex = nCellIndex;
        req.m_PageSize = m_ItemCount;
        req.m_RankingType = m_RankingType;
        NetworkMgr.SendMsg(req);
    }
}
