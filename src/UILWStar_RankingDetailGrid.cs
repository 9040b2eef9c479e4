using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.LWStar;
using LoveDance.Client.Logic.Loading;

/// <summary>
/// The fame ranking's pages as the server sends them: the page shown, its place in the whole
/// (page n of the pages the total number of roles fills) and the arrows that ask for the page
/// before or after.
/// </summary>
public class UILWStar_RankingDetailGrid : MonoBehaviour
{
    [SerializeField]
    private UILWStar_RankingDetailUnit m_Unit;
    [SerializeField]
    private UILabel m_PageLabel;
    [SerializeField]
    private GameObject m_PrePage;
    [SerializeField]
    private GameObject m_NextPage;

    private int m_PageIndex = 0;
    private int m_TotalPage = 0;

    public void InitData(List<LWStarRankingInfo> infos, int pageIndex, int totalShowNum)
    {
        int pageSize = m_Unit != null ? m_Unit.ItemCount : 0;
        m_PageIndex = pageIndex;
        m_TotalPage = pageSize > 0 ? (totalShowNum + pageSize - 1) / pageSize : 0;
        if (m_Unit != null)
        {
            m_Unit.ShowPage(infos, pageIndex * pageSize + 1);
        }
        UIUtils.LabelShow(m_PageLabel, (m_TotalPage > 0 ? m_PageIndex + 1 : 0) + "/" + m_TotalPage);
        UIUtils.SetActive(m_PrePage, m_PageIndex > 0);
        UIUtils.SetActive(m_NextPage, m_PageIndex + 1 < m_TotalPage);
    }

    private void OnClickPrePage()
    {
        RequestPage(m_PageIndex - 1);
    }

    private void OnClickNextPage()
    {
        RequestPage(m_PageIndex + 1);
    }

    private void RequestPage(int pageIndex)
    {
        if (pageIndex < 0 || pageIndex >= m_TotalPage || m_Unit == null)
        {
            return;
        }
        GameMsg_C2S_LWStar_SeeRankingList request = new GameMsg_C2S_LWStar_SeeRankingList();
        request.m_PageIndex = pageIndex;
        request.m_PageSize = m_Unit.ItemCount;
        NetworkMgr.SendMsg(request);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_LWStar_SeeRankingList);
    }
}
