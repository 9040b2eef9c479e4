/*
 * Shows one ranking row: rank, role name and best score. Ranks up to m_Boundary use a sprite named
 * by a prefix plus the rank, and higher ranks use a text label. With the default boundary of 3,
 * rank 2 shows the sprite named prefix plus "2", while rank 7 shows the label text prefix plus
 * "7".
 */
using LoveDance.Client.Network.HitDuck;
using UnityEngine;

public class UIHitDuck_RankingDetailItem : DragpanelItem
{
    [SerializeField]
    private UILabel m_RoleIdx;

    [SerializeField]
    private UISprite m_RoleIdxSpr;

    [SerializeField]
    private int m_Boundary = 3;

    [SerializeField]
    private string m_RoleIndxSprPrefix;

    [SerializeField]
    private string m_RoleIndxLblPrefix;

    [SerializeField]
    private UILabel m_RoleName;

    [SerializeField]
    private UILabel m_HighestScore;

    private HitDuckRankingInfo m_RankingInfo = null;

    public void InitItem(HitDuckRankingInfo data)
    {
        m_RankingInfo = data;
        RefreshItem();
    }

    private void RefreshItem()
    {
        if (null != m_RankingInfo)
        {
            bool overall = m_RankingInfo.mRank > m_Boundary;
            // The label text is set even for top ranks, where the label is then hidden.
            UIUtils.LabelShow(m_RoleIdx, m_RoleIndxLblPrefix + m_RankingInfo.mRank);
            UIUtils.SetActive<UILabel>(m_RoleIdx, overall);
            UIUtils.SetActive<UISprite>(m_RoleIdxSpr, !overall);
            if (null != m_RoleIdxSpr && !overall)
            {
                m_RoleIdxSpr.spriteName = m_RoleIndxSprPrefix + m_RankingInfo.mRank;
                // Scale comes from the sprite's size in its atlas, so medals of different sizes
                // draw at their own size.
                m_RoleIdxSpr.gameObject.transform.localScale = GlobalFunc.SpriteScale(m_RoleIdxSpr.atlas, m_RoleIdxSpr.spriteName);
            }
            UIUtils.LabelShow(m_RoleName, m_RankingInfo.mRoleName);
            UIUtils.LabelShow(m_HighestScore, m_RankingInfo.mHighestScore);
        }
    }
}
