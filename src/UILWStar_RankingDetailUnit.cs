using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network.LWStar;

/// <summary>
/// One page of the fame ranking: a row (its rank and the role's name) for each of ItemCount places.
/// </summary>
public class UILWStar_RankingDetailUnit : MonoBehaviour
{
    [SerializeField]
    private UILabel[] m_RankLabels;
    [SerializeField]
    private UILabel[] m_NameLabels;

    public int ItemCount
    {
        get { return m_NameLabels != null ? m_NameLabels.Length : 0; }
    }

    /// <summary>
    /// The rows of the page that begins at rank firstRank (1 for the first page); rows past the
    /// list are hidden.
    /// </summary>
    public void ShowPage(List<LWStarRankingInfo> infos, int firstRank)
    {
        for (int i = 0; i < ItemCount; i++)
        {
            bool show = infos != null && i < infos.Count && infos[i] != null;
            UIUtils.SetActive(m_NameLabels[i], show);
            if (m_RankLabels != null && i < m_RankLabels.Length)
            {
                UIUtils.SetActive(m_RankLabels[i], show);
                if (show)
                {
                    UIUtils.LabelShow(m_RankLabels[i], (firstRank + i).ToString());
                }
            }
            if (show)
            {
                UIUtils.LabelShow(m_NameLabels[i], infos[i].mRoleName);
            }
        }
    }
}
