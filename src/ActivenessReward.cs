using UnityEngine;
using LoveDance.Client.Logic.Activeness;

/// <summary>
/// One activeness reward tier on the activeness panel: shows the points the tier needs and marks
/// it reached once the player's daily (or, for a week tier, weekly) points come up to them.
/// </summary>
public class ActivenessReward : MonoBehaviour
{
    [SerializeField]
    private UILabel m_ActivenessLabel = null;
    [SerializeField]
    private GameObject m_ReachedObj = null;
    [SerializeField]
    private bool m_IsWeekReward = false;

    public ActivenessRewardInfo RewardInfo
    {
        get;
        set;
    }

    public ActivenessUI_Controller ActivenessViewCtrl
    {
        get;
        set;
    }

    public void UpdateView()
    {
        if (RewardInfo != null)
        {
            if (m_ActivenessLabel != null)
            {
                m_ActivenessLabel.text = RewardInfo.MinActiveness.ToString();
            }
            int activeness = m_IsWeekReward ? ActivenessData.WeekActiveness : ActivenessData.DayActiveness;
            UIUtils.SetActive(m_ReachedObj, activeness >= RewardInfo.MinActiveness);
        }
    }

    public void DestroySelf()
    {
        GameObject.Destroy(gameObject);
    }
}
