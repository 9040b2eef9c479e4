using UnityEngine;

/// <summary>
/// 排行榜列表：打开某个排行榜的详细界面（UIRankingDetailControl）时列表隐藏，关闭详细界面后重新显示
/// </summary>
public class UIRankingControl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_RankingList;

    public void ShowDetail(bool isShow)
    {
        UIUtils.SetActive(m_RankingList, !isShow);
    }

    /// <summary>
    /// No message carries the list's pages (only a ranking's detail pages), so there is no page to request again.
    /// </summary>
    public void RerequestCurrentPage()
    {
    }
}
