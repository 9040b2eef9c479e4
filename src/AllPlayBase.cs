/*
 * Wraps a lobby display character that may be a main PlayerBase, a NewChild couple character, or
 * both, and routes transform, camera and style calls to whichever is present. Camera lookups and
 * UI camera creation and destruction prefer the player and fall back to the child, while
 * TargetTransfrom prefers the child. With neither set, the getters return null and the camera
 * calls do nothing.
 */
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 大厅所有展示角色的基类
/// </summary>
public class AllPlayBase {

    /// <summary>
    /// 人物角色
    /// </summary>
    PlayerBase m_player;

    /// <summary>
    /// 情侣角色
    /// </summary>
    NewChild m_PlayerChild;

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="player">主角</param>
    /// <param name="playerChild">情侣</param>
    public AllPlayBase(PlayerBase player, NewChild playerChild = null) 
    {
        // Either argument may be null; the optional child defaults to null, so a player-only
        // character can be built with one argument.
        m_player = player;
        m_PlayerChild = playerChild;
    }

    /// <summary>
    /// 获取人物角色
    /// </summary>
    public PlayerBase PlayerBase
    {
        get { return m_player; }
    }
    /// <summary>
    /// 获取情侣角色
    /// </summary>
    public NewChild NewChildBase
    {
        get { return m_PlayerChild; }
    }

    /// <summary>
    /// 得到角色的Transform
    /// </summary>
    public Transform TargetTransfrom
    {
        get
        {
            // Starts at null so a wrapper with neither character returns null; the child check
            // runs second, so when both are set the child's transform wins.
            Transform transform = null;
            if (m_player != null)
            {
                transform = m_player.transform;
            }
            if (m_PlayerChild != null)
            {
                transform = m_PlayerChild.transform;
            }
            return transform;
        }
    }
    /// <summary>
    /// 初始化角色
    /// </summary>
    /// <param name="player">主角</param>
    /// <param name="playerChild">情侣</param>
    public void InitPlayer(PlayerBase player, NewChild playerChild)
    {
        // Replaces both references, so passing null for one clears it rather than keeping the
        // earlier value.
        m_player = player;
        m_PlayerChild = playerChild;
    }

    /// <summary>
    /// 得到角色的相机
    /// </summary>
    /// <returns>相机</returns>
    public Camera GetCachedCamera()
    {
        // The player is checked first, so when both are set the player's UIRoleCamera is used and
        // the child's camera is ignored.
        if (m_player != null)
        {
            Camera ca = m_player.UIRoleCamera.camera;
            return ca;
        }
        else if (m_PlayerChild != null)
        {
            Camera ca = m_PlayerChild.UIChildCamera.camera;
            return ca;
        }
        return null;
    }

    /// <summary>
    /// 得到角色相机的物体
    /// </summary>
    /// <returns>相机物体</returns>
    public GameObject GetRoleCameraObj()
    {
        if (m_player != null)
        {
            GameObject camObj = m_player.UIRoleCamera;
            return camObj;
        }
        else if (m_PlayerChild != null)
        {
            GameObject camObj = m_PlayerChild.UIChildCamera;
            return camObj;
        }
        return null;
    }

    /// <summary>
    /// 设置主角的当前风格
    /// </summary>
    /// <param name="type">风格类型</param>
    public void GetCurrentStyle(PlayerStyleType type)
    {
        // Only the player has a style here; with only a child set this call has no effect.
        if (m_player != null)
        {
            m_player.CurrentStyle = type;
        }
    }

    /// <summary>
    /// 创建UI相机
    /// </summary>
    /// <param name="topLeft">左上角座标</param>
    /// <param name="bottomRight">右下角座标</param>
    /// <param name="ca">相机根据什么创建</param>
    /// <param name="camLevel">相机层级</param>
    /// <param name="targetLayer">目的层</param>
    /// <param name="fieldOfView">视野范围</param>
    public void CreateUIRoleCamera(Vector3 topLeft, Vector3 bottomRight, Camera ca, CameraLevel camLevel, GameLayer targetLayer, float fieldOfView)
    {
        // Same precedence as the camera getters: the player gets the camera when present,
        // otherwise the child, otherwise nothing is created.
        if (m_player == null)
        {
            if (m_PlayerChild != null)
                m_PlayerChild.CreateUIRoleCamera(topLeft, bottomRight, ca, camLevel, targetLayer, fieldOfView);
        }
        else
        {
            m_player.CreateUIRoleCamera(topLeft, bottomRight, ca, camLevel, targetLayer, fieldOfView);
        }
    }
    /// <summary>
    /// 销毁UI相机
    /// </summary>
    public void DestroyUIRoleCamera()
    {
        // Mirrors CreateUIRoleCamera, so the camera is destroyed on the same character it was
        // created on as long as the references did not change in between.
        if (m_player == null)
        {
            if (m_PlayerChild != null)
                m_PlayerChild.DestroyUIRoleCamera();
        }
        else
        {
            m_player.DestroyUIRoleCamera();
        }
    }

}
