/*
 * Holds the player object to move and the target transform.
 */
using UnityEngine;

/// <summary>
/// 一次传送：被传送的角色和传送到的位置（场景的OnPlayerTeleport收到它）
/// </summary>
public class TeleportParam
{
    public GameObject m_Player;
    public Transform m_Trans;
}
