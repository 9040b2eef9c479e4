/*
 * Shows one row of a diamond league dance ranking: the rank as a label or a sprite, a badge icon,
 * the dance name, the score and the vote count. RefreshItem fills the row from m_ItemInfo. The
 * icon loads asynchronously by name and is released when the row is emptied, hidden or refreshed,
 * with m_DefaultIcon shown in the meantime.
 */
using DG_RANK = LoveDance.Client.Network.DiamondLeague.DiamondLeagueDanceRank;
using LoveDance.Client.Common;
using UnityEngine;
using LoveDance.Client.Loader;
using System;

public class DiamondLeagueDanceItem : DragpanelNetItem<DG_RANK>
{
    [SerializeField] UILabel m_RoleIdx;
    [SerializeField] UISprite m_RoleIdxSpr;
    [SerializeField] string m_RoleIndxSprPrefix;
    [SerializeField] string m_RoleIndxLblPrefix;

    [SerializeField] UITexture m_Icon;
    [SerializeField] Texture2D m_DefaultIcon;
    /// <summary>
    /// Ranks at or below this value use a sprite, and higher ranks use the text label.
    /// </summary>
    [SerializeField] int m_Boundary = 4;
    [SerializeField] string m_IconPrefix = "t_tuan_";

    [SerializeField] UILabel m_DanceName;
    [SerializeField] UILabel m_Score;
    [SerializeField] UILabel m_VoteNum;

    string m_IconName;


    public override void RefreshItem()
    {
        if(m_ItemInfo != null)
        {
            // With m_Boundary 4, rank 3 shows sprite m_RoleIndxSprPrefix + "3" and rank 7 shows
            // the label. The label text is set either way, even when the label ends up hidden.
            var isRankNumberLabelVisible = m_ItemInfo.mRank > m_Boundary;
            UIUtils.LabelShow(m_RoleIdx, m_RoleIndxLblPrefix + m_ItemInfo.mRank);
            UIUtils.SetActive(m_RoleIdx, isRankNumberLabelVisible);
            UIUtils.SetActive(m_RoleIdxSpr, !isRankNumberLabelVisible);

            if (!isRankNumberLabelVisible &&
                m_RoleIdxSpr != null &&
                m_RoleIdxSpr.atlas != null)
            {
                var atlas = m_RoleIdxSpr.atlas;
                var list = atlas.GetListOfSprites(m_RoleIndxSprPrefix);
                var rank = m_RoleIndxSprPrefix + m_ItemInfo.mRank;

                // Only a sprite that exists in the atlas is applied and scaled to its size.
                // Otherwise the previous sprite stays and an error is logged.
                if (list.Contains(rank))
                {
                    m_RoleIdxSpr.spriteName = rank;
                    m_RoleIdxSpr.transform.localScale = GlobalFunc.SpriteScale(m_RoleIdxSpr.atlas, rank);
                }
                else
                {
                    UnityEngine.Debug.LogError(string.Format("The atlas {0} do not contains the name of {1} sprite!", m_RoleIdxSpr.atlas, rank));
                }
            }

            RefreshDanceIcon();
            UIUtils.LabelShow(m_DanceName, m_ItemInfo.mName);
            UIUtils.LabelShow(m_Score, m_ItemInfo.mScore);
            UIUtils.LabelShow(m_VoteNum, m_ItemInfo.mVoteNum);
        }
        else
        {
            ReleaseIcon();
        }      
    }

    public override void OnHideItem()
    {
        ReleaseIcon();
    }

    void RefreshDanceIcon()
    {
        // Releasing first drops the earlier icon request and its callback before the new name is
        // stored and requested.
        ReleaseIcon();
        m_IconName = m_IconPrefix + m_ItemInfo.mBadge;

        IconLoader.LoadTextureAsync(m_IconName, LoadIconFinish);
    }

    void LoadIconFinish(string strIcon)
    {
        var texture = IconLoader.GetTexture(strIcon);

        if(texture != null)
        {
            SetIcon(texture);
        }
        else
        {
            SetIcon(m_DefaultIcon);
            Debug.Log("DiamondLeagueDanceItem LoadIconFinish,no texture :" + strIcon);
        }
    }

    void ReleaseIcon()
    {
        // m_IconName is null when nothing is pending, so repeated calls only reset the widget to
        // the default icon.
        if (!string.IsNullOrEmpty(m_IconName))
        {
            IconLoader.ReleaseTexture(m_IconName, LoadIconFinish);
            m_IconName = null;
        }

        SetIcon(m_DefaultIcon);
    }

    void SetIcon(Texture texture)
    {
        // A null texture, including an unassigned m_DefaultIcon, leaves whatever texture the
        // widget already shows.
        if(texture == null || m_Icon == null)
        {
            return;
        }

        m_Icon.mainTexture = texture;
        m_Icon.cachedTransform.localScale = CommonFunc.GetTextureScale(texture);
    }
}
