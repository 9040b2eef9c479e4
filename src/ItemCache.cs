using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Items made from a prefab under one parent and used again: OccupyItem hands out the next free
/// item, making one when all are in use, and ResetCache hides every item and frees them all. The
/// caller places each item itself.
/// </summary>
public class ItemCache<T> where T : CacheItemBase
{
    private GameObject m_Prefab;
    private Transform m_Parent;

    private List<T> m_ItemList = new List<T>();
    private int m_UsedCount = 0;

    public ItemCache(GameObject prefab, Transform parent)
    {
        m_Prefab = prefab;
        m_Parent = parent;
    }

    /// <summary>
    /// The next free item, shown; null when the prefab carries no T.
    /// </summary>
    public T OccupyItem()
    {
        T item = null;
        if (m_UsedCount < m_ItemList.Count)
        {
            item = m_ItemList[m_UsedCount];
        }
        else
        {
            GameObject go = (GameObject)Object.Instantiate(m_Prefab);
            item = go.GetComponent<T>();
            if (item == null)
            {
                Object.Destroy(go);
                return null;
            }
            go.transform.parent = m_Parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            m_ItemList.Add(item);
        }

        ++m_UsedCount;
        item.gameObject.SetActive(true);
        return item;
    }

    public void ResetCache()
    {
        for (int i = 0; i < m_ItemList.Count; ++i)
        {
            if (m_ItemList[i] != null)
            {
                m_ItemList[i].OnHideItem();
                m_ItemList[i].gameObject.SetActive(false);
            }
        }
        m_UsedCount = 0;
    }
}
