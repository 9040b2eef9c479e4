/*
 * Fills one row of the ranking detail list from a CRankingDataInfo and hands clicks back to the
 * UIRankingDetailControl it was given. InitDatas must run before a click can do anything. It
 * stores the control, sets the highlight from the control's selected rank, draws the rank badge or
 * label, and shows the first person's sex and name along with the entry's value. ClearItemDatas
 * drops both references, so a click on a cleared row only logs an error.
 */
using UnityEngine;
using LoveDance.Client.Logic.Rank;
using LoveDance.Client.Network.Ranking;

/// <summary>
/// 排行榜详细列表的一条：名次、玩家（第一个人）的名字和性别、排行的数值；点击显示这一条的人物模型
/// </summary>
public class RankingDetailItem : MonoBehaviour
{
    [SerializeField]
    private UISprite m_RankSprite;

    [SerializeField]
    private UILabel m_RankLabel;

    [SerializeField]
    private UISprite m_SelectedSprite;

    [SerializeField]
    private GameObject m_Boy;

    [SerializeField]
    private GameObject m_Girl;

    /// <summary>
    /// Ranks up to m_NOCutOffPoint use a sprite badge named m_NOCutOffPrefix + rank; higher ranks
    /// show "NO." + rank.
    /// </summary>
    [SerializeField]
    private int m_NOCutOffPoint;

    /// <summary>
    /// This prefix is joined with the rank number to name the badge sprite, so rank 3 uses this
    /// prefix followed by "3".
    /// </summary>
    [SerializeField]
    private string m_NOCutOffPrefix;

    [SerializeField]
    private UILabel m_NameLabel;

    [SerializeField]
    private UILabel m_ValueLabel;

    /// <summary>
    /// InitDatas sets this and ClearItemDatas clears it. OnClickRankingDetail needs it to be
    /// non-null.
    /// </summary>
    private UIRankingDetailControl m_DetailControl;

    private CRankingDataInfo m_CurDataInfo;
    public CRankingDataInfo CurDataInfo
    {
        get { return m_CurDataInfo; }
    }

    private bool m_IsSelected;
    public bool IsSelected
    {
        get { return m_IsSelected; }
        // Setting the value also shows or hides the selected sprite, when one is assigned.
        set
        {
            m_IsSelected = value;
            if (m_SelectedSprite != null)
            {
                m_SelectedSprite.gameObject.SetActive(m_IsSelected);
            }
        }
    }

    public void InitDatas(CRankingDataInfo info, UIRankingDetailControl control)
    {
        m_DetailControl = control;
        m_CurDataInfo = info;
        if (info != null)
        {
            // The highlight follows the detail control's selected rank, so it survives paging.
            IsSelected = control.IsSelectRank(info.Rank);
            ShowRank(info.Rank);

            // Only the first person of the entry is shown. An entry with no persons shows an empty
            // name.
            CRankingPlayerInfo person = info.PersonInfos.Count > 0 ? info.PersonInfos[0] : null;
            // Only Sex value 1 counts as a boy. Any other value, or no person at all, shows the
            // girl figure.
            bool isBoy = person != null && person.Sex == 1;
            UIUtils.SetActive(m_Boy, isBoy);
            UIUtils.SetActive(m_Girl, !isBoy);
            UIUtils.LabelShow(m_NameLabel, person != null ? person.Name : string.Empty);
            UIUtils.LabelShow<uint>(m_ValueLabel, info.Value);
        }
        else
        {
            // With a null info the control is still stored, so a later click still reaches it, but
            // nothing on the row is redrawn.
            Debug.LogError("Function InitDatas's parameter is null.");
        }
    }

    public void ClearItemDatas()
    {
        m_CurDataInfo = null;
        m_DetailControl = null;
    }

    /// <summary>
    /// 点击这一条：全服排行榜先向PostMgr请求玩家信息，其余直接显示模型
    /// </summary>
    public void OnClickRankingDetail()
    {
        if (m_DetailControl != null)
        {
            // Global rankings first request the player's info. Other rankings pass the row
            // straight to ShowPlayers.
            if (RankingData.IsGlobalRanking)
            {
                m_DetailControl.RequestGlobalPlayerInfo(this);
            }
            else
            {
                m_DetailControl.ShowPlayers(this);
            }
        }
        else
        {
            Debug.LogError("There is no active UIRankingDetailControl object.");
        }
    }

    private void ShowRank(ushort rank)
    {
        // Both widgets are needed; if either one is missing, the rank is not drawn at all.
        if (m_RankSprite == null || m_RankLabel == null)
        {
            return;
        }
        // With m_NOCutOffPoint 3, rank 3 shows the sprite named prefix+"3", and rank 4 shows the
        // label "NO.4". A cut-off of 0 sends every rank of 1 or more to the label.
        if (rank > m_NOCutOffPoint)
        {
            m_RankLabel.text = "NO." + rank;
            m_RankSprite.gameObject.SetActive(false);
            m_RankLabel.gameObject.SetActive(true);
        }
        else
        {
            m_RankSprite.spriteName = m_NOCutOffPrefix + rank;
            // This resizes the sprite to the size of its new sprite, so badges of different sizes
            // are not stretched.
            m_RankSprite.MakePixelPerfect();
            m_RankLabel.gameObject.SetActive(false);
            m_RankSprite.gameObject.SetActive(true);
        }
    }

    void Start()
    {
        // Passes the row's object to GlobalFunc.SetFont once, when the row first starts.
        GlobalFunc.SetFont(gameObject);
    }
}
