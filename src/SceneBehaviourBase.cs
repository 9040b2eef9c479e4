using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景逻辑的基类：场景相机、场景中的物件和具体场景的脚本
/// </summary>
public class SceneBehaviourBase : MonoBehaviour
{
    [SerializeField]
    private IStandPlayerPosition[] m_StandPlayerPosition;
    [SerializeField]
    private PlayMakerFSM[] m_DanceEffect;

    private Dictionary<int, ISceneItem> m_SceneItems = null;

    /// <summary>
    /// 场景中站人的位置：一种人数一组
    /// </summary>
    public IStandPlayerPosition[] StandPlayerPosition
    {
        get { return m_StandPlayerPosition; }
    }

    /// <summary>
    /// 跳舞时各舞者身上的特效
    /// </summary>
    public PlayMakerFSM[] DanceEffect
    {
        get { return m_DanceEffect; }
    }

    /// <summary>
    /// 主角当前所在的物件
    /// </summary>
    public ISceneItem CurSceneItem
    {
        get;
        set;
    }

    /// <summary>
    /// 具体场景的脚本（游乐园、走秀等）
    /// </summary>
    public MonoBehaviour CurScene
    {
        get;
        set;
    }

    /// <summary>
    /// 场景下控制相机的脚本
    /// </summary>
    public ISceneCamera CameraControl
    {
        get { return GetComponentInChildren(typeof(ISceneCamera)) as ISceneCamera; }
    }

    /// <summary>
    /// 按编号找场景下的物件
    /// </summary>
    public ISceneItem GetSceneObjByIndex(int index)
    {
        if (m_SceneItems == null)
        {
            m_SceneItems = new Dictionary<int, ISceneItem>();
            foreach (Component c in GetComponentsInChildren(typeof(ISceneItem)))
            {
                ISceneItem item = (ISceneItem)c;
                m_SceneItems[item.ItemIndex] = item;
            }
        }
        ISceneItem sceneItem = null;
        m_SceneItems.TryGetValue(index, out sceneItem);
        return sceneItem;
    }
}
