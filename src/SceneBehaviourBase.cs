using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景逻辑的基类：场景相机、场景中的物件和具体场景的脚本
/// </summary>
public class SceneBehaviourBase : MonoBehaviour
{
    private Dictionary<int, ISceneItem> m_SceneItems = null;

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
    /// 场景下站人的布局，按它们在场景中的顺序
    /// </summary>
    public IStandPlayerPosition[] StandPlayerPosition
    {
        get
        {
            Component[] components = GetComponentsInChildren(typeof(IStandPlayerPosition));
            IStandPlayerPosition[] positions = new IStandPlayerPosition[components.Length];
            for (int i = 0; i < components.Length; i++)
            {
                positions[i] = (IStandPlayerPosition)components[i];
            }
            return positions;
        }
    }

    /// <summary>
    /// 第index个布局的站位，没有这个布局时为null
    /// </summary>
    public Transform[] GetStandPlayerPositions(int index)
    {
        IStandPlayerPosition[] positions = StandPlayerPosition;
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
