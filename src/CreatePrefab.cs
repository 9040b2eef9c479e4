/*
 * Makes one instance of a Resources prefab under a set parent on first use and destroys it on
 * release; CreateItemPrefab does nothing more until ReleaseItem clears m_Go.
 */
using System;
using UnityEngine;

/// <summary>
/// 界面中按需创建的子预设：第一次用到时从Resources加载并放到父节点下，不用时释放
/// </summary>
[Serializable]
public class CreatePrefab
{
    /// <summary>
    /// 预设在Resources下的路径
    /// </summary>
    [SerializeField]
    protected string m_PrefabPath = string.Empty;

    /// <summary>
    /// 创建出的物体放在它下面
    /// </summary>
    [SerializeField]
    protected Transform m_Parent = null;

    /// <summary>
    /// 创建出的物体
    /// </summary>
    protected GameObject m_Go = null;

    /// <summary>
    /// 还没有创建时创建
    /// </summary>
    public virtual void CreateItemPrefab()
    {
        if (m_Go != null)
        {
            return;
        }
        GameObject source = Resources.Load(m_PrefabPath, typeof(GameObject)) as GameObject;
        // A missing prefab still gives an empty object named by the path, so m_Go is set after the
        // call.
        m_Go = source != null ? (GameObject)UnityEngine.Object.Instantiate(source) : new GameObject(m_PrefabPath);
        if (m_Parent != null)
        {
            Transform trans = m_Go.transform;
            // Zeroing local values after parenting puts the instance at the parent's origin; the
            // layer goes to the root object only, not to its children.
            trans.parent = m_Parent;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            m_Go.layer = m_Parent.gameObject.layer;
        }
    }

    /// <summary>
    /// 创建后取它身上的T组件
    /// </summary>
    public T CreateItemPrefab<T>() where T : Component
    {
        CreateItemPrefab();
        return m_Go != null ? m_Go.GetComponent<T>() : null;
    }

    public void ReleaseItem()
    {
        if (m_Go != null)
        {
            // Destroy waits for the frame's end; clearing m_Go now lets the next create make a
            // fresh instance.
            UnityEngine.Object.Destroy(m_Go);
            m_Go = null;
        }
    }
}
