/*
 * Window for the duck-hitting mini game. It resets the start, quit and restart buttons when shown
 * and sets a global flag while the game is open. It hands game start and quit on to the
 * CHitDuckMatch. Ranking list replies from the server are routed to the full-server or friend grid
 * by their ranking type.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Logic.MediaPlayer;
using LoveDance.Client.Network;
using LoveDance.Client.Network.HitDuck;
using LoveDance.Client.Network.SystemSetting;
using UnityEngine;

/// <summary>
/// 打鸭子
/// </summary>
public class HitDuckCtrl : UIWnd
{
    [SerializeField]
    private UIHitDuck_RankingDetailGrid m_FullServicesGrid;

    [SerializeField]
    private UIHitDuck_RankingDetailGrid m_FriendGrid;

    [SerializeField]
    private GameObject m_RankingPanel;

    [SerializeField]
    private GameObject m_RestartGo;

    [SerializeField]
    private GameObject m_StartGo;

    [SerializeField]
    private GameObject m_QuitGo;

    [SerializeField]
    private CHitDuckMatch m_HitDuckMatch;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_hitduck;
        }
    }

	void Start () 
    {
        // Replies come in after the grids request pages; see
        // UIHitDuck_RankingDetailGrid.RequestInit.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_HitDuck_RankingList, OnGetRankingListRes);
	}
	
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        UIUtils.SetActive(m_RankingPanel, true);
        UIUtils.SetActive(m_RestartGo, false);
        UIUtils.SetActive(m_StartGo, true);
        UIUtils.SetActive(m_QuitGo, true);

        AmusementData.s_IsHitDucking = true;
    }

    private void OnGetRankingListRes(GameMsgBase Msg)
    {
        GameMsg_S2C_HitDuck_RankingList msgRes = Msg as GameMsg_S2C_HitDuck_RankingList;
        if (null != msgRes)
        {
            UIHitDuck_RankingDetailGrid grid = null;
            // Any other ranking type leaves grid null, and the reply is ignored.
            if (msgRes.m_RankingType == HitDuckRankingType.FullServiceRanking)
            {
                grid = m_FullServicesGrid;
            }
            else if (msgRes.m_RankingType == HitDuckRankingType.FriendRanking)
            {
                grid = m_FriendGrid;
            }
            if (null != grid)
            {
                // A reply reopens the ranking panel even if the player closed it after asking.
                UIUtils.SetActive(m_RankingPanel, true);
                grid.InitData(msgRes.m_RankingInfos, msgRes.m_PageIndex, msgRes.m_TotalShowNum);
            }
        }
    }

    private void OnClickRankingDetail()
    {
        UIUtils.SetActive(m_RankingPanel, true);
    }

    private void OnClickStartGame()
    {
        UIUtils.SetActive(m_StartGo, false);
        UIUtils.SetActive(m_QuitGo, false);

        if (null != m_HitDuckMatch)
        {
            // The restart and quit objects are passed on, so the match can decide when they show
            // again.
            m_HitDuckMatch.StartGame(m_RestartGo, m_QuitGo);
        }
    }

    private void OnClickClose()
    {
        UIUtils.SetActive(m_RankingPanel, false);
    }

    private void OnClickQuit()
    {
        // Media playback is resumed before the window closes and the global flag is cleared.
        MediaPlayerMgr.Resume();
        UIMgr.CloseUI(this);

        AmusementData.s_IsHitDucking = false;

        if (null != m_HitDuckMatch)
        {
            m_HitDuckMatch.OnQuitGame();
        }
    }
}
