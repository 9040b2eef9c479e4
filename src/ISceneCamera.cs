using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 场景相机的控制
/// </summary>
public interface ISceneCamera
{
    Transform Trans { get; }

    /// <summary>
    /// 相机不再看这一层
    /// </summary>
    void HideMask(GameLayer layer);

    /// <summary>
    /// 相机重新看这一层
    /// </summary>
    void RevertMask(GameLayer layer);
}
