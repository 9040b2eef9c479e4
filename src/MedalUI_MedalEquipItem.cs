using LoveDance.Client.Network.Medal;
using UnityEngine;

/// <summary>
/// A medal entry: the medal info it shows, and whether it is a VIP reward.
/// </summary>
public class MedalUI_MedalEquipItem : MonoBehaviour
{
    private MedalInfo m_MedalInfo = null;
    private bool m_IsVipReward = false;

    public bool IsVipReward
    {
        set { m_IsVipReward = value; }
    }

    public void InitEquipItem(MedalInfo info)
    {
        m_MedalInfo = info;
    }
}
