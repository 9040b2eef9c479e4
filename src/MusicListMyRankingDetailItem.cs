/*
 * One row of the player's own records: the music name looked up by ID, the mode text, the highest
 * score, and the rank or a not-in-rank text.
 */
using UnityEngine;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Music;

    public class MusicListMyRankingDetailItem : DragpanelItem
    {
        [SerializeField]
        private UILabel m_MusicName;
        [SerializeField]
        private UILabel m_ModeName;
        [SerializeField]
        private UILabel m_HighestScore;
        [SerializeField]
        private UILabel m_Rank;

        MusicListRankingInfo m_RankingInfo;
        string m_Mode;
        string m_NotInRank;

        public void InitItem(string modeName, string notInRank, MusicListRankingInfo data)
        {
            m_RankingInfo = data;
            m_Mode = modeName;
            m_NotInRank = notInRank;

            RefreshItem();
        }

        void RefreshItem()
        {
            if (m_RankingInfo != null)
            {
                // The music ID is narrowed to ushort for the lookup; if no music is found, the
                // name label keeps its earlier text from a reused row.
                CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID((ushort)m_RankingInfo.mMusicID);
                if (musicInfo != null)
                {
                    UIUtils.LabelShow(m_MusicName, musicInfo.MusicName);
                }
                
                UIUtils.LabelShow(m_ModeName, m_Mode);
                UIUtils.LabelShow(m_HighestScore, m_RankingInfo.mHighestScore);
                // A rank of zero or below shows the not-in-rank text instead of a number.
                UIUtils.LabelShow(m_Rank, m_RankingInfo.mRank > 0 ? m_RankingInfo.mRank.ToString() : m_NotInRank);
            }
        }
    }
