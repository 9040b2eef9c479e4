/*
 * One row of the overall ranking: the position shown as a sprite or a label, the role name, music,
 * mode and score. It also loads the player's photo asynchronously, and clicking the row opens that
 * player's info card.
 */
using UnityEngine;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Music;

    public class MusicListRankingDetailItem : DragpanelItem
    {
        /// <summary>
        /// Ranks up to this value are shown with an atlas sprite; higher ranks use the text label.
        /// </summary>
        [SerializeField]
        private int m_Boundary = 3;
        [SerializeField]
        private UILabel m_RoleIdx;
        [SerializeField]
        private UISprite m_RoleIdxSpr;
        [SerializeField]
        private string m_RoleIndxSprPrefix;
        [SerializeField]
        private string m_RoleIndxLblPrefix;
        [SerializeField]
        private UILabel m_RoleName;
        [SerializeField]
        private UILabel m_MusicName;
        [SerializeField]
        private UILabel m_ModeName;
        [SerializeField]
        private UILabel m_HighestScore;
        [SerializeField]
        private CreatePrefab m_GlobPhotoPrefab;
        [SerializeField]
        private PhotoType m_PhotoType;

        MusicListRankingInfo m_RankingInfo;
        Glob_UIPhoto m_GlobPhoto;
        string m_Mode;

        public override void OnHideItem()
        {
            base.OnHideItem();

            if (m_GlobPhoto != null)
            {
                // The photo is released when the row is hidden, so a recycled row doesn't keep it
                // loaded.
                m_GlobPhoto.ReleasePhoto();
            }
        }

        public void InitItem(string modeName, MusicListRankingInfo data)
        {
            m_Mode = modeName;
            m_RankingInfo = data;

            RefreshItem();
        }

        void RefreshItem()
        {
            if (m_RankingInfo != null)
            {
#region Local Logic
                // Ranks of zero or below also take the sprite path. For example, with a boundary
                // of 3, rank 2 looks for sprite prefix+"2" and rank 4 shows the label.
                bool needShowLbl = m_RankingInfo.mRank > m_Boundary;
                // The label text is set even when it will be hidden.
                UIUtils.LabelShow(m_RoleIdx, m_RoleIndxLblPrefix + m_RankingInfo.mRank);
                UIUtils.SetActive(m_RoleIdx, needShowLbl);
                UIUtils.SetActive(m_RoleIdxSpr, !needShowLbl);
                if (!needShowLbl && m_RoleIdxSpr != null && m_RoleIdxSpr.atlas)
                {
                    // Only sprites matching the prefix are searched; if the exact name is missing,
                    // an error is logged and the previous sprite stays.
                    BetterList<string> sprName = m_RoleIdxSpr.atlas.GetListOfSprites(m_RoleIndxSprPrefix);
                    string _name = m_RoleIndxSprPrefix + m_RankingInfo.mRank;
                    if (sprName.Contains(_name))
                    {
                        m_RoleIdxSpr.spriteName = _name;
                        m_RoleIdxSpr.transform.localScale = GlobalFunc.SpriteScale(m_RoleIdxSpr.atlas, _name);
                    }
                    else
                    {
                        Debug.LogError(string.Format("The atlas {0} do not contains the name of {1} sprite!", m_RoleIdxSpr.atlas, _name));
                    }                    
                }

                UIUtils.LabelShow(m_RoleName, m_RankingInfo.mRoleName);
#endregion
                // If the music lookup fails, the name label keeps its text from an earlier use of
                // this row.
                CMusicInfo musicInfo = CMusicInfoManager.MusicDataMgr.GetMusicByID((ushort)m_RankingInfo.mMusicID);
                if (musicInfo != null)
                {
                    UIUtils.LabelShow(m_MusicName, musicInfo.MusicName);
                }
                
                UIUtils.LabelShow(m_ModeName, m_Mode);
                UIUtils.LabelShow(m_HighestScore, m_RankingInfo.mHighestScore);

                RefreshPhoto();
            }
        }

        void RefreshPhoto()
        {
            // The photo widget is created once from the prefab; later refreshes release the
            // previous photo before loading the new one.
            if (m_GlobPhoto == null)
            {
                m_GlobPhoto = m_GlobPhotoPrefab.CreateItemPrefab<Glob_UIPhoto>();
            }
            else
            {
                m_GlobPhoto.ReleasePhoto();
            }

            // Uses Unity's object truth test, so a failed or destroyed creation skips the load.
            if (m_GlobPhoto)
            {
                m_GlobPhoto.LoadPhotoASync(m_RankingInfo.mRoleID, m_RankingInfo.mSex, m_PhotoType);
            }
        }

        void OnClickDetailItem()
        {
            // Info cards are requested only for positive role IDs that are not the local player.
            if (m_RankingInfo != null && m_RankingInfo.mRoleID > 0 && !CommonLogicData.IsMainPlayer(m_RankingInfo.mRoleID))
            {
                MainLogic.RequestViewInfocard(m_RankingInfo.mRoleID);
            }
        }
    }
