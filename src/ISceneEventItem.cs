/*
 * This lets the scene find an event's object by its event ID.
 */
using UnityEngine;

/// <summary>
/// 场景中一项活动的物件（旋转木马、潜水艇等），按活动编号登记到场景
/// </summary>
public interface ISceneEventItem
{
    byte EventID { get; }

    GameObject Go { get; }
}
