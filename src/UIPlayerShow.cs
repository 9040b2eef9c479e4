/*
 * Builds a UI preview of a player. Each CreateUIPlayer overload asks the player to create its UI
 * role camera, framed between the world positions of two marker transforms and rendered with the
 * serialized camera. It then hands the player, wrapped in an AllPlayBase, to the
 * PlayerScrutinizeControl as its target. The overloads differ only in whether a camera level
 * and/or a layer is passed on. DestroyUIRoleCamera tears down the camera side for a given player.
 */
using UnityEngine;

public class UIPlayerShow : MonoBehaviour
{
    [SerializeField]
    private PlayerScrutinizeControl m_PlayerCtrl;
    [SerializeField]
    private Transform m_PlayerTransTL;
    [SerializeField]
    private Transform m_PlayerTransBR;
    [SerializeField]
    private Camera m_Camera;

    public PlayerScrutinizeControl PlayerScrutinizeCtrl
    {
        get { return m_PlayerCtrl; }
    }

    public void CreateUIPlayer(PlayerBase player)
    {
        // The marker positions are read at call time, so moving the two marker transforms in the
        // scene changes the framing of later calls.
        player.CreateUIRoleCamera(m_PlayerTransTL.position, m_PlayerTransBR.position, m_Camera);

        AllPlayBase apb = new AllPlayBase(player, null);
        // Each call replaces the control's previous target with the new player.
        m_PlayerCtrl.TargetPlayer = apb;
    }

    /// <summary>
    /// 创建玩家
    /// </summary>
    /// <param name="player"></param>
    /// <param name="camLevel"></param>
    public void CreateUIPlayer(PlayerBase player, LoveDance.Client.Common.CameraLevel camLevel)
    {
        player.CreateUIRoleCamera(m_PlayerTransTL.position, m_PlayerTransBR.position, m_Camera, camLevel);

        AllPlayBase apb = new AllPlayBase(player, null);
        m_PlayerCtrl.TargetPlayer = apb;
    }

    /// <summary>
    /// 创建玩家
    /// </summary>
    /// <param name="player"></param>
    /// <param name="targetLayer"></param>
    public void CreateUIPlayer(PlayerBase player, LoveDance.Client.Common.GameLayer targetLayer)
    {
        player.CreateUIRoleCamera(m_PlayerTransTL.position, m_PlayerTransBR.position, m_Camera, targetLayer);

        AllPlayBase apb = new AllPlayBase(player, null);
        m_PlayerCtrl.TargetPlayer = apb;
    }

    /// <summary>
    /// 创建玩家
    /// </summary>
    /// <param name="player"></param>
    /// <param name="camLevel"></param>
    /// <param name="targetLayer"></param>
    public void CreateUIPlayer(PlayerBase player, LoveDance.Client.Common.CameraLevel camLevel, LoveDance.Client.Common.GameLayer targetLayer)
    {
        player.CreateUIRoleCamera(m_PlayerTransTL.position, m_PlayerTransBR.position, m_Camera, camLevel, targetLayer);

        AllPlayBase apb = new AllPlayBase(player, null);
        m_PlayerCtrl.TargetPlayer = apb;
    }

    /// <summary>
    /// 销毁UI角色
    /// </summary>
    /// <param name="player"></param>
    public void DestroyUIRoleCamera(PlayerBase player)
    {
        // A null player is ignored. The scrutinize control's target is not cleared here.
        if (player != null)
            player.DestroyUIRoleCamera();
    }
}
