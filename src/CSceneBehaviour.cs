/*
 * Keeps the scene logic in use as a static current instance, registered in Awake and released in
 * OnDestroy. It adds camera helpers over the base class's CameraControl: hiding or restoring the
 * Scene layer, a fixed-camera flag for others to read, and setting the spring camera's follow
 * target.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic;

/// <summary>
/// 当前场景的场景逻辑：场景物体上的这个脚本醒来时成为当前场景（Current，也是CommonLogicData.CurrentSceneBehaviour），
/// 销毁时不再是
/// </summary>
public class CSceneBehaviour : SceneBehaviourBase
{
    private static CSceneBehaviour s_Current = null;
    private bool m_CameraFixed = false;

    public static CSceneBehaviour Current
    {
        get { return s_Current; }
    }

    void Awake()
    {
        // The last instance to wake wins; an earlier one is overwritten without any check.
        s_Current = this;
        CommonLogicData.CurrentSceneBehaviour = this;
    }

    /// <summary>
    /// 空场景：场景相机不再看场景层，只看人物；关掉后重新看
    /// </summary>
    public void EmptyScene(bool emptyScene)
    {
        ISceneCamera sceneCamera = CameraControl;
        if (sceneCamera != null)
        {
            if (emptyScene)
            {
                sceneCamera.HideMask(GameLayer.Scene);
            }
            else
            {
                sceneCamera.RevertMask(GameLayer.Scene);
            }
        }
    }

    /// <summary>
    /// 固定镜头：场景的相机停在当前位置（不再随跳舞的镜头移动）
    /// </summary>
    public void CameraFixed(bool fixCamera)
    {
        m_CameraFixed = fixCamera;
    }

    /// <summary>
    /// 镜头是否固定
    /// </summary>
    public bool IsCameraFixed
    {
        get { return m_CameraFixed; }
    }

    /// <summary>
    /// 镜头对准一处：场景相机跟随它
    /// </summary>
    public void CameraInFocus(UnityEngine.Transform target)
    {
        // Setting a follow target only works when the control is a CSceneCamera with a spring
        // assigned; otherwise the call does nothing.
        CSceneCamera sceneCamera = CameraControl as CSceneCamera;
        if (sceneCamera != null && sceneCamera.SpringControl != null)
        {
            sceneCamera.SpringControl.PlayerTran = target;
        }
    }

    /// <summary>
    /// 镜头不再对准哪里
    /// </summary>
    public void CameraNoFocus()
    {
        CameraInFocus(null);
    }

    void OnDestroy()
    {
        // The reference is cleared only while it still points here, so destroying an older scene
        // object after a newer one woke leaves the newer one registered.
        if (s_Current == this)
        {
            s_Current = null;
        }
        if (CommonLogicData.CurrentSceneBehaviour == this)
        {
            CommonLogicData.CurrentSceneBehaviour = null;
        }
    }
}
