using UnityEngine;

/// <summary>
/// 帷幕控制器
/// </summary>
public abstract class IPlayerCurtainCtrl : MonoBehaviour
{
    /// <summary>
    /// 初始化帷幕控制器
    /// </summary>
    public abstract void Init(PlayerCurtainMgrBase mgr);

    /// <summary>
    /// 设置房间角色看向
    /// </summary>
    public abstract void SetLookAtTarget(Transform target);


}
