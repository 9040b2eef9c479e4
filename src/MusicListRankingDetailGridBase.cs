/*
 * Shared logic for the ranking panels: it registers for the ranking-list response, sends paged
 * requests and passes the results to the subclass. A request carries the ranking type, page, page
 * size, mode and song. The response updates the date-range label from MusicListData and calls
 * InitData, which the subclass implements. The generic subclass remembers which cell asked, so
 * InitData can fill it. The song and mode drop-downs switch colliders so that only the open list's
 * drop-down stays clickable.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Logic.MusicList;
using LoveDance.Client.Logic;

    public abstract class MusicListRankingDetailGridBase : NetMonoBehaviour
    {
        /// <summary>
        /// Page size sent with every request; cells also use it to cap the rows shown and to
        /// compute the page count.
        /// </summary>
        [SerializeField]
        protected byte m_ItemCount = 6;
        [SerializeField]
        private MusicListRankingType m_RankingType;
        [SerializeField]
        private UIOverlappedGrid m_OverlapGird;
        [SerializeField]
        private string m_DateTimeFormat;
        [SerializeField]
        private string m_DurationFormat;
        [SerializeField]
        private UILabel m_DateTime;
        [SerializeField]
        private MusicListSelectSongGrid m_SelectSongGrid;
        [SerializeField]
        private BoxCollider m_SongDropDownCollider;
        [SerializeField]
        private GameObject m_SelectModeGrid;
        [SerializeField]
        private BoxCollider m_ModeDropDownCollider;
        [SerializeField]
        protected GameObject m_MyRankRoot;
        [SerializeField]
        protected string m_NotInRank;
        /// <summary>
        /// Start sets the object's active state to this value.
        /// </summary>
        [SerializeField]
        bool m_InitActived = false;

        /// <summary>
        /// Unity runs OnEnable before Start on first activation; this flag keeps that first
        /// OnEnable from setting up the grid, and Start does it instead.
        /// </summary>
        bool m_Started = false;
        bool m_Changed = false;

        protected SongMode m_RankingMode;
        protected int m_SongID;

        public SongMode RankingMode
        {
            get { return m_RankingMode; }
            set { m_RankingMode = value; }
        }

        public int SongID
        {
            get { return m_SongID; }
            set { m_SongID = value; }
        }

        protected void Start()
        {
            m_Started = true;
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MusicList_RankingList, OnGetRankingListRes);
            // Deactivating here triggers OnDisable, which also clears the mode and song filters.
            gameObject.SetActive(m_InitActived);
            if (m_InitActived && m_OverlapGird != null)
            {
                m_OverlapGird.InitGrid(2);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            UIUtils.SetActive<MusicListSelectSongGrid>(m_SelectSongGrid, false);
            UIUtils.SetActive(m_SelectModeGrid, false);

            // Each later re-enable sets the grid up again.
            if (m_Started && m_OverlapGird != null)
            {
                m_OverlapGird.InitGrid(2);
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            // Disabling clears the filters, so the next request is for no mode and song 0 unless
            // they are set again.
            m_RankingMode = SongMode.None;
            m_SongID = 0;
        }        

        public void SetDateTime(uint startTime, uint endTime)
        {
            // Both times are converted from seconds by CommonFunc and formatted with the same
            // pattern.
            string startDate = CommonFunc.ConvertSecondToDateTime(startTime).ToString(m_DateTimeFormat);
            string endDate = CommonFunc.ConvertSecondToDateTime(endTime).ToString(m_DateTimeFormat);

            // m_DurationFormat receives the start date as {0} and the end date as {1}.
            UIUtils.LabelShow(m_DateTime, string.Format(m_DurationFormat, startDate, endDate));
        }

        public void SendRankingListReq()
        {
            // Always asks for the first page.
            RequestInit(0);
        }

        /// <summary>
        /// Does not change the target cell, so the response fills whichever cell the generic
        /// overload stored last.
        /// </summary>
        public void RequestInit(int nCellIndex)
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_MusicList_RankingList()
            {
                m_RankingType = m_RankingType,
                m_PageIndex = nCellIndex,
                m_PageSize = m_ItemCount,
                m_RankingMode = m_RankingMode,
                m_SongID = m_SongID
            });
        }

        protected void OnGetRankingListRes(GameMsgBase Msg)
        {
            GameMsg_S2C_MusicList_RankingList resMsg = Msg as GameMsg_S2C_MusicList_RankingList;
            if (resMsg != null)
            {
                // The dates come from MusicListData, not from the response message.
                SetDateTime(MusicListData.StartTime, MusicListData.EndTime);
                InitData(resMsg.m_RankingInfos, resMsg.m_MyRank, resMsg.m_PageIndex, resMsg.m_TotalShowNum);
            }
        }

        protected void OnClickSongDropDown()
        {
            if (m_SelectSongGrid != null)
            {
                // Opening the song list refreshes it and disables the mode drop-down; closing it
                // re-enables both drop-downs.
                bool active = m_SelectSongGrid.gameObject.activeSelf;
                m_SelectSongGrid.gameObject.SetActive(!active);
                if (!active)
                {
                    m_SelectSongGrid.RefreshGrid();
                    UIUtils.ColliderEnable(m_SongDropDownCollider, !active);
                    UIUtils.ColliderEnable(m_ModeDropDownCollider, active);
                }
                else
                {
                    UIUtils.ColliderEnable(m_SongDropDownCollider, true);
                    UIUtils.ColliderEnable(m_ModeDropDownCollider, true);
                }
            }
        }

        protected void OnClickModeDropDown()
        {
            if (m_SelectModeGrid != null)
            {
                bool active = m_SelectModeGrid.gameObject.activeSelf;
                m_SelectModeGrid.gameObject.SetActive(!active);
                // Mirror of the song drop-down: while the mode list is open, only the mode
                // drop-down stays clickable.
                if (active)
                {
                    UIUtils.ColliderEnable(m_SongDropDownCollider, true);
                    UIUtils.ColliderEnable(m_ModeDropDownCollider, true);
                }
                else
                {
                    UIUtils.ColliderEnable(m_SongDropDownCollider, active);
                    UIUtils.ColliderEnable(m_ModeDropDownCollider, !active);
                }
            }
        }

        /// <summary>
        /// Both close handlers hide their list and re-enable both drop-downs.
        /// </summary>
        public void OnClickCloseSongPanel()
        {
            UIUtils.SetActive<MusicListSelectSongGrid>(m_SelectSongGrid, false);
            UIUtils.ColliderEnable(m_SongDropDownCollider, true);
            UIUtils.ColliderEnable(m_ModeDropDownCollider, true);
        }

        public void OnClickCloseModePanel()
        {
            UIUtils.SetActive(m_SelectModeGrid, false);
            UIUtils.ColliderEnable(m_SongDropDownCollider, true);
            UIUtils.ColliderEnable(m_ModeDropDownCollider, true);
        }
        /// <summary>
        /// Implemented per panel: it gets the page's rows, the player's own rank, the page index
        /// and the total entry count.
        /// </summary>
        protected abstract void InitData(List<MusicListRankingInfo> data, int myRank, int page, int total);
    }

    /// <summary>
    /// Adds typed cell tracking, so a response can be sent to the cell that requested it.
    /// </summary>
    public abstract class MusicListRankingDetailGridBase<T> : MusicListRankingDetailGridBase where T : UIOverlappedCell
    {
        protected T m_CurUnit;

        public void RequestInit(int nCellIndex, T unit)
        {
            // Only one target is kept; the response goes to whichever cell asked last.
            m_CurUnit = unit;
            RequestInit(nCellIndex);
        }
    }
