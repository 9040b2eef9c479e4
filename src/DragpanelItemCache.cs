using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rows of one list made from a prefab into a UISimpleGrid and used again: OccupyItem hands out
/// the next free row, making one when all are in use, and ResetCache hides every row and frees
/// them all; a DragpanelItem row hears OnShow and OnHideItem as that happens. Rows made with a
/// drag panel given scroll that panel.
/// </summary>
public class DragpanelItemCache<T> where T : Component
{
    private GameObject m_Prefab;
    private UISimpleGrid m_Grid;
    private Vector3 m_Shifting = Vector3.zero;
    private UIDraggablePanel m_DraggablePanel;

    private List<T> m_ItemList = new List<T>();
    private int m_UsedCount = 0;

    public DragpanelItemCache(GameObject prefab, UISimpleGrid grid)
        : this(prefab, grid, Vector3.zero, null)
    {
    }

    public DragpanelItemCache(GameObject prefab, UISimpleGrid grid, UIDraggablePanel draggablePanel)
        : this(prefab, grid, Vector3.zero, draggablePanel)
    {
    }

    public DragpanelItemCache(GameObject prefab, UISimpleGrid grid, Vector3 shifting)
        : this(prefab, grid, shifting, null)
    {
    }

    public DragpanelItemCache(GameObject prefab, UISimpleGrid grid, Vector3 shifting, UIDraggablePanel draggablePanel)
    {
        m_Prefab = prefab;
        m_Grid = grid;
        m_Shifting = shifting;
        m_DraggablePanel = draggablePanel;
    }

    /// <summary>
    /// Every row made so far, in use or not.
    /// </summary>
    public List<T> ItemList
    {
        get { return m_ItemList; }
    }

    /// <summary>
    /// The next free row, shown; null when the prefab carries no T.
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
            m_Grid.AddItemToGrid(go, m_Shifting);
            if (m_DraggablePanel != null)
            {
                foreach (UIDragPanelContents contents in go.GetComponentsInChildren<UIDragPanelContents>(true))
                {
                    contents.draggablePanel = m_DraggablePanel;
                }
            }
            m_ItemList.Add(item);
        }

        ++m_UsedCount;
        item.gameObject.SetActive(true);
        DragpanelItem row = item as DragpanelItem;
        if (row != null)
        {
            row.OnShow();
        }
        return item;
    }

    public void ResetCache()
    {
        for (int i = 0; i < m_ItemList.Count; ++i)
        {
            if (m_ItemList[i] != null)
            {
                DragpanelItem row = m_ItemList[i] as DragpanelItem;
                if (row != null)
                {
                    row.OnHideItem();
                }
                m_ItemList[i].gameObject.SetActive(false);
            }
        }
        m_UsedCount = 0;
    }
}
