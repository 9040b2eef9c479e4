using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The star hall's scene script (beside its SceneBehaviourBase): the fame roles standing in the
/// hall, whose titles the fame panel shows or hides.
/// </summary>
public class LWStarHallScene : MonoBehaviour
{
    private List<PlayerBase> m_FamePlayers = new List<PlayerBase>();
    private bool m_ShowTitle = false;

    /// <summary>
    /// A fame role standing in the hall; its title follows the panel's switch.
    /// </summary>
    public void AddFamePlayer(PlayerBase player)
    {
        if (player != null && !m_FamePlayers.Contains(player))
        {
            m_FamePlayers.Add(player);
            EnablePlayerTitle(player, m_ShowTitle);
        }
    }

    public void ShowPlayerTitle(bool isShow)
    {
        m_ShowTitle = isShow;
        for (int i = 0; i < m_FamePlayers.Count; i++)
        {
            EnablePlayerTitle(m_FamePlayers[i], isShow);
        }
    }

    private static void EnablePlayerTitle(PlayerBase player, bool isShow)
    {
        if (player != null && player.RoleTitle != null)
        {
            player.RoleTitle.EnableTitle(isShow);
        }
    }
}
