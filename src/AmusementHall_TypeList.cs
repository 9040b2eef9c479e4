/*
 * Rebuilds the room-type list. InitTypeList destroys the items of the previous build, then adds
 * one prefab child under the grid for each scene from GetNoCrossLineAmusementSceneList. Each item
 * is given the create window's object as its click target, and the grid is repositioned.
 * m_TypeItems records what was built so ClearTypeList can remove it.
 */
using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Data;
using LoveDance.Client.Data.Amusement;

/// <summary>
/// 娱乐场创建房间时的房间类型列表：本线的每个游乐场场景一项，点击一项由创建房间处理（OnClickRoomType）
/// </summary>
public class AmusementHall_TypeList : MonoBehaviour
{
    /// <summary>
    /// 创建房间，接收类型项的点击
    /// </summary>
    [SerializeField]
    private AmusementHall_Create m_Create;

    /// <summary>
    /// 类型项的布局
    /// </summary>
    [SerializeField]
    private UIGrid m_Grid;

    /// <summary>
    /// 类型项预设
    /// </summary>
    [SerializeField]
    private GameObject m_TypePrefab;

    /// <summary>
    /// This holds only items built by InitTypeList; ClearTypeList destroys them and empties it.
    /// </summary>
    private List<AmusementHall_TypeItem> m_TypeItems = new List<AmusementHall_TypeItem>();

    /// <summary>
    /// 按场景表重建类型项
    /// </summary>
    public void InitTypeList()
    {
        ClearTypeList();
        List<AmusementSceneData> sceneList = StaticData.AmusementMgr.GetNoCrossLineAmusementSceneList();
        for (int i = 0; i < sceneList.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_Grid.gameObject, m_TypePrefab);
            AmusementHall_TypeItem item = go.GetComponent<AmusementHall_TypeItem>();
            // A prefab instance without the component stays under the grid but is not recorded, so
            // ClearTypeList never removes it.
            if (item != null)
            {
                item.InitItem(sceneList[i], m_Create.gameObject);
                m_TypeItems.Add(item);
            }
        }
        m_Grid.Reposition();
    }

    /// <summary>
    /// 清空类型项
    /// </summary>
    public void ClearTypeList()
    {
        for (int i = 0; i < m_TypeItems.Count; i++)
        {
            // Skips entries that have already been destroyed, which compare equal to null in
            // Unity.
            if (m_TypeItems[i] != null)
            {
                // Destroy takes effect only at the end of the frame. Detaching first takes the
                // item out of the grid at once, so the Reposition in the same InitTypeList does
                // not count it.
                m_TypeItems[i].transform.parent = null;
                Destroy(m_TypeItems[i].gameObject);
            }
        }
        m_TypeItems.Clear();
    }
}
