using System.Collections.Generic;
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// A pool of items made from one prefab under one parent: OccupyItem hands out a hidden item
    /// (making one when all are in use), ResetCache takes every item back and hides it.
    /// </summary>
    public class ItemCache<T> where T : CacheItemBase
    {
        private GameObject m_Prefab = null;
        private Transform m_Parent = null;
        private List<T> m_Items = new List<T>();
        private int m_UsedCount = 0;

        public ItemCache(GameObject prefab, Transform parent)
        {
            m_Prefab = prefab;
            m_Parent = parent;
        }

        /// <summary>
        /// Null when the prefab is missing or carries no T.
        /// </summary>
        public T OccupyItem()
        {
            T item = null;
            if (m_UsedCount < m_Items.Count)
            {
                item = m_Items[m_UsedCount];
            }
            else if (m_Prefab != null && m_Parent != null)
            {
                GameObject go = NGUITools.AddChild(m_Parent.gameObject, m_Prefab);
                item = go.GetComponent<T>();
                if (item == null)
                {
                    Object.Destroy(go);
                    return null;
                }
                m_Items.Add(item);
            }
            if (item != null)
            {
                m_UsedCount++;
                item.gameObject.SetActive(true);
            }
            return item;
        }

        public void ResetCache()
        {
            for (int i = 0; i < m_Items.Count; i++)
            {
                if (m_Items[i] != null)
                {
                    m_Items[i].OnHideItem();
                    m_Items[i].gameObject.SetActive(false);
                }
            }
            m_UsedCount = 0;
        }
    }
}
