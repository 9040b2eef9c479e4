using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// The scene's camera control (the scene behaviour's CameraControl): the camera it drives, and the
/// spring that makes it follow the main player.
/// </summary>
public class CSceneCamera : MonoBehaviour, ISceneCamera
{
    [SerializeField]
    private Camera m_TargetCamera;
    [SerializeField]
    private SpringCameraControl m_SpringControl;

    public Camera TargetCamera
    {
        get { return m_TargetCamera; }
    }

    public SpringCameraControl SpringControl
    {
        get { return m_SpringControl; }
    }

    public Transform Trans
    {
        get { return m_TargetCamera != null ? m_TargetCamera.transform : transform; }
    }

    public void HideMask(GameLayer layer)
    {
        if (m_TargetCamera != null)
        {
            m_TargetCamera.cullingMask &= ~(1 << (int)layer);
        }
    }

    public void RevertMask(GameLayer layer)
    {
        if (m_TargetCamera != null)
        {
            m_TargetCamera.cullingMask |= 1 << (int)layer;
        }
    }
}
