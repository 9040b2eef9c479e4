/*
 * Sets up one clickable scene entry of the room-type list. InitItem keeps the scene data and its
 * ID, shows the scene name, and points its button message at the given target's OnClickRoomType.
 */
using UnityEngine;

using LoveDance.Client.Data.Amusement;

/// <summary>
/// 娱乐场房间类型项：一个游乐场场景，点击时把自己交给创建房间
/// </summary>
public class AmusementHall_TypeItem : MonoBehaviour
{
    /// <summary>
    /// 场景名
    /// </summary>
    [SerializeField]
    private UILabel m_SceneName;

    /// <summary>
    /// 点击消息，发给创建房间的OnClickRoomType
    /// </summary>
    [SerializeField]
    private UIButtonMessage m_Button;

    /// <summary>
    /// 场景ID
    /// </summary>
    public int m_SceneID;

    /// <summary>
    /// 场景信息
    /// </summary>
    public AmusementSceneData m_SceneInfo;

    public void InitItem(AmusementSceneData sceneInfo, GameObject target)
    {
        // Requires a non-null sceneInfo; the label and button must be assigned in the prefab.
        m_SceneInfo = sceneInfo;
        m_SceneID = sceneInfo.m_SceneID;
        m_SceneName.text = sceneInfo.m_SceneName;
        m_Button.target = target;
        m_Button.functionName = "OnClickRoomType";
    }
}
