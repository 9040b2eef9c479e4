/*
 * Scene items describe their object, camera angle, operations and optional behaviour for players
 * who use them.
 */
using UnityEngine;

/// <summary>
/// 场景中可以使用的物件（游乐园设备等）
/// </summary>
public interface ISceneItem
{
    AmusementDevice DeviceType { get; }

    int ItemIndex { get; }

    Transform Trans { get; }

    GameObject Go { get; }

    GameObject ShowObj { get; }

    Transform TransCoupleEffect { get; }

    Vector3 CameraRotate { get; }

    ISceneItemOperation[] Operations { get; }

    /// <summary>
    /// 使用时角色的表现，没有时为null
    /// </summary>
    IBehaviourOperation SceneBehaviour { get; }

    /// <summary>
    /// InviteType is the only member with a setter, so callers can change it after setup.
    /// </summary>
    byte InviteType { get; set; }

    bool IsTransport { get; }

    bool NeedKinematic { get; }

    bool HideTitle { get; }
}
