using UnityEngine;

/// <summary>
/// The star hall's scene script (beside its SceneBehaviourBase): the fame roles standing in the
/// hall, whose titles the fame panel shows or hides.
/// </summary>
public class LWStarHallScene : MonoBehaviour
{
    /// <summary>
    /// Shows or hides the titles of the roles standing in the hall's scene.
    /// </summary>
    public void ShowPlayerTitle(bool isShow)
    {
        PlayerBase[] players = GetComponentsInChildren<PlayerBase>();
        for (int i = 0; i < players.Length; i++)
        {
            if (players[i].RoleTitle != null)
            {
                players[i].RoleTitle.EnableTitle(isShow);
            }
        }
    }
}
