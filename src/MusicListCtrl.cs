/*
 * Music-list ranking window: it switches between two ranking grids, opens the reward-rules grid
 * and the help panel, and fills the help text from a rules file loaded by a coroutine. OnShowWnd
 * resets the view to the state OnClickAllRegion produces, hides the reward and help panels, and
 * starts the loader. OnHideWnd stops it. SetHelpTips waits for the file to load, then builds the
 * rules text from content keys, the music names and the list end date.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Ress;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Data.MusicList;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.MusicList;
using LoveDance.Client.Data.Item;

    public class MusicListCtrl : UIWnd
    {
        [SerializeField]
        private GameObject m_AllRegionSelectGo;
        [SerializeField]
        private GameObject m_SelfRegionSelectGo;
        [SerializeField]
        private GameObject m_RankingDetailGrid;
        [SerializeField]
        private GameObject m_MyRankingDetailGrid;
        [SerializeField]
        private GameObject m_SelfRankGo;
        [SerializeField]
        private MusicListRewardGrid m_RewardGrid;
        [SerializeField]
        private Glob_HelpCtrl m_HelpCtrl;
		[SerializeField]
		private CreatePrefab m_Effect;

        public override UIFlag UIID
        {
            get
            {
                return UIFlag.ui_musiclist;
            }
        }

        /// <summary>
        /// Created lazily on first use, bound to the shared main coroutine runner, with SetHelpTips
        /// as the routine it runs.
        /// </summary>
        private CoroutineHelper<WndData> m_HelpRulesLoader;
        private CoroutineHelper<WndData> HelpRulesLoader
        {
            get
            {
                if (m_HelpRulesLoader == null)
                {
                    m_HelpRulesLoader = new CoroutineHelper<WndData>(MainCoroutine.mainCoroutine, SetHelpTips);
                }

                return m_HelpRulesLoader;
            }
        }

        public override void OnShowWnd(WndData wndData)
        {
            base.OnShowWnd(wndData);

            // Same four states as OnClickAllRegion, so each opening starts on the first ranking
            // grid.
            UIUtils.SetActive(m_AllRegionSelectGo, false);
            UIUtils.SetActive(m_SelfRegionSelectGo, true);
            UIUtils.SetActive(m_RankingDetailGrid, true);
            UIUtils.SetActive(m_MyRankingDetailGrid, false);
            UIUtils.SetActive<MusicListRewardGrid>(m_RewardGrid, false);
            UIUtils.SetActive<Glob_HelpCtrl>(m_HelpCtrl, false);
			if(m_Effect != null)
			{
				// The effect prefab is created on every show.
				m_Effect.CreateItemPrefab();
			}

            // Stopped in OnHideWnd, so a hide during loading cancels the help-text setup.
            HelpRulesLoader.StartCoroutine(wndData, true);
        }

        public override void OnHideWnd()
        {
            base.OnHideWnd();

            HelpRulesLoader.StopCoroutine();
        }

        void OnClickAllRegion()
        {
            UIUtils.SetActive(m_AllRegionSelectGo, false);
            UIUtils.SetActive(m_SelfRegionSelectGo, true);
            UIUtils.SetActive(m_RankingDetailGrid, true);
            UIUtils.SetActive(m_MyRankingDetailGrid, false);
        }

        void OnClickSelfRegion()
        {
            UIUtils.SetActive(m_AllRegionSelectGo, true);
            UIUtils.SetActive(m_SelfRegionSelectGo, false);
            UIUtils.SetActive(m_RankingDetailGrid, false);
            UIUtils.SetActive(m_MyRankingDetailGrid, true);
        }

        void OnClickBackBtn()
        {
            UIMgr.CloseUI(this);
        }

        void OnClickRewardRules()
        {
            if (m_RewardGrid != null)
            {
                m_RewardGrid.OnClickShow();
            }
        }

        void OnClickHelpBtn()
        {
            if (m_HelpCtrl != null)
            {
                // The panel is activated before Show in case its object was left inactive by
                // OnShowWnd.
                m_HelpCtrl.gameObject.SetActive(true);
                m_HelpCtrl.Show();
            }
        }

        /// <summary>
        /// Coroutine that loads musiclistrules.txt from the static-data directories and then sets
        /// the help title and body.
        /// </summary>
        IEnumerator SetHelpTips(WndData wndData)
        {
            IEnumerator itor = new MusicListRulesLoader().Load(CommonValue.StaDataDir, CommonValue.StaDataWWWDir, CommonValue.InStaDataDir, CommonValue.InStaDataWWWDir, CommonValue.NetStaDataDir, "musiclistrules.txt");
            // The loader is stepped by hand and each step waits one frame, so whatever the loader
            // yields is not passed on to the runner.
            while (itor.MoveNext())
            {
                yield return null;
            }

            string musicDelimiter = CMusicListMgr.GetContent("MusicDelimiter");
            string musicFormat = CMusicListMgr.GetContent("MusicFormat");
            string dateFormat = CMusicListMgr.GetContent("DateFormat");
            // The music names are joined using the delimiter and per-name format, both taken from
            // the rules content.
            string musicNameInfo = MusicListData.GetMusicListNames(musicDelimiter, musicFormat);
            string day = CommonFunc.GetDateTimeByUnsignedInt32From1970(MusicListData.EndTime).ToString(dateFormat);
            // The music names and the formatted end date are passed to the "Content" text as its
            // two format arguments.
            string rules = CMusicListMgr.GetContent("Content", new object[] { musicNameInfo, day });
            m_HelpCtrl.SetHelp(SystemTips.GetTipsContent("MusicList_RuelsTitle"), rules);
        }
    }
