/*
 * Gives the stage camera's screen position for a world point, and the camera spot set for each
 * heart-beat team by team number; either inspector array or camera may be unset.
 */
using UnityEngine;

/// <summary>
/// 跳舞的舞台场景：舞台相机看到的屏幕位置，心动模式中各队配对成功时镜头对准的地方
/// </summary>
public class StageScene : MonoBehaviour
{
    /// <summary>
    /// 舞台相机
    /// </summary>
    [SerializeField]
    private Camera m_StageCamera;

    /// <summary>
    /// 各心动队伍的镜头位置，按队伍编号排列
    /// </summary>
    [SerializeField]
    private Transform[] m_HeartBeatCameraTrans;

    /// <summary>
    /// 舞台上一点在屏幕上的位置
    /// </summary>
    public Vector3 GetTransScreenPos(Vector3 worldPos)
    {
        // Without a camera the world position comes back unchanged, not a screen position.
        return m_StageCamera != null ? m_StageCamera.WorldToScreenPoint(worldPos) : worldPos;
    }

    /// <summary>
    /// 心动队伍的镜头位置，没有时为null
    /// </summary>
    public Transform GetHeartBeatCameraTrans(byte team)
    {
        if (m_HeartBeatCameraTrans != null && team < m_HeartBeatCameraTrans.Length)
        {
            return m_HeartBeatCameraTrans[team];
        }
        return null;
    }
}
