using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays the objects added to it out under itself in cells of CellWidth by CellHeight, MaxPerLine
/// to a line (one line when 0), lines running down for a horizontal grid and across for a
/// vertical one.
/// </summary>
public class UISimpleGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    [SerializeField]
    private Arrangement m_Arrangement = Arrangement.Horizontal;
    [SerializeField]
    private int m_MaxPerLine = 0;
    [SerializeField]
    private float m_CellWidth = 200f;
    [SerializeField]
    private float m_CellHeight = 200f;

    private List<GameObject> m_GridItems = new List<GameObject>();

    public int MaxPerLine
    {
        get { return m_MaxPerLine; }
    }

    public float CellWidth
    {
        get { return m_CellWidth; }
    }

    public float CellHeight
    {
        get { return m_CellHeight; }
    }

    public List<GameObject> GridItems
    {
        get { return m_GridItems; }
    }

    public void AddItemToGrid(GameObject item)
    {
        AddItemToGrid(item, Vector3.zero);
    }

    /// <summary>
    /// Puts the item into the next cell, moved by offset.
    /// </summary>
    public void AddItemToGrid(GameObject item, Vector3 offset)
    {
        item.transform.parent = transform;
        item.transform.localScale = Vector3.one;
        item.transform.localPosition = GetOffset(m_GridItems.Count) + offset;
        m_GridItems.Add(item);
    }

    /// <summary>
    /// Where the cell of the index-th item lies in the grid.
    /// </summary>
    public Vector3 GetOffset(int index)
    {
        int line = m_MaxPerLine > 0 ? index / m_MaxPerLine : 0;
        int inLine = m_MaxPerLine > 0 ? index % m_MaxPerLine : index;
        if (m_Arrangement == Arrangement.Horizontal)
        {
            return new Vector3(inLine * m_CellWidth, -line * m_CellHeight, 0f);
        }
        return new Vector3(line * m_CellWidth, -inLine * m_CellHeight, 0f);
    }

    public void DestoryItems()
    {
        for (int i = 0; i < m_GridItems.Count; ++i)
        {
            if (m_GridItems[i] != null)
            {
                Destroy(m_GridItems[i]);
            }
        }
        m_GridItems.Clear();
    }
}
