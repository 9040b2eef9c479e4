/*
 * Gathers what a scene's logic looks up: stand positions per layout, dance effects, the camera
 * script under this object, and two registries keyed by number. Scene items are collected lazily.
 * The first GetSceneItemMap call scans the children for ISceneItem components, and later
 * RegisterSceneItem calls add or replace entries. Event items have no scan and are known only once
 * they call RegisterSceneEventItem, so GetSceneEventItemByID returns null before that.
 */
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

    /// <summary>
    /// This stays null until first use; GetSceneItemMap fills it.
    /// </summary>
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
    /// 固定相机：相机不再跟随主角（弹簧跟随停下），取消固定后再跟随
    /// </summary>
    public void CameraFixed(bool isFixed)
    {
        // Only a CSceneCamera that has a spring control can be fixed. Other camera scripts are
        // left as they are.
        CSceneCamera sceneCamera = CameraControl as CSceneCamera;
        if (sceneCamera != null && sceneCamera.SpringControl != null)
        {
            sceneCamera.SpringControl.enabled = !isFixed;
        }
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
        // The camera script is looked up again on every read, and nothing is cached.
        get { return GetComponentInChildren(typeof(ISceneCamera)) as ISceneCamera; }
    }

    /// <summary>
    /// 第index个布局的站位，没有这个布局时为null
    /// </summary>
    public Transform[] GetStandPlayerPositions(int index)
    {
        IStandPlayerPosition[] positions = StandPlayerPosition;
        // An index of -1, or one at or past the end, gives null rather than an exception.
        if (index >= 0 && index < positions.Length && positions[index] != null)
        {
            return positions[index].PlayerPosition;
        }
        return null;
    }

    /// <summary>
    /// 按编号找场景下的物件
    /// </summary>
    public ISceneItem GetSceneObjByIndex(int index)
    {
        ISceneItem sceneItem = null;
        GetSceneItemMap().TryGetValue(index, out sceneItem);
        return sceneItem;
    }

    /// <summary>
    /// 场景下的物件，按编号；第一次取时收集场景下已有的物件
    /// </summary>
    public Dictionary<int, ISceneItem> GetSceneItemMap()
    {
        if (m_SceneItems == null)
        {
            m_SceneItems = new Dictionary<int, ISceneItem>();
            // When two items share an ItemIndex, only the last one found is kept.
            foreach (Component c in GetComponentsInChildren(typeof(ISceneItem)))
            {
                ISceneItem item = (ISceneItem)c;
                m_SceneItems[item.ItemIndex] = item;
            }
        }
        return m_SceneItems;
    }

    /// <summary>
    /// 物件醒来或换了编号时登记到场景
    /// </summary>
    public void RegisterSceneItem(ISceneItem item)
    {
        // This replaces any item already under this index. If it is the first access, it also
        // triggers the child scan.
        GetSceneItemMap()[item.ItemIndex] = item;
    }

    private Dictionary<int, ISceneEventItem> m_SceneEventItems = new Dictionary<int, ISceneEventItem>();

    /// <summary>
    /// 场景活动的物件醒来时登记到场景
    /// </summary>
    public void RegisterSceneEventItem(ISceneEventItem item)
    {
        // A second item with the same EventID replaces the first one.
        m_SceneEventItems[item.EventID] = item;
    }

    /// <summary>
    /// 按活动编号找场景活动的物件，没有时为null
    /// </summary>
    public ISceneEventItem GetSceneEventItemByID(int eventID)
    {
        ISceneEventItem item = null;
        m_SceneEventItems.TryGetValue(eventID, out item);
        return item;
    }
}
