using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid of cells made from one prefab, one for each data added. A new cell gets the messages
/// OnCellCreate (with the attached data, in the order attached) and OnCellAdd; RefreshGrid lays
/// the cells out, MaxPerLine to a line (down a column in Vertical style), moved by the offset, and
/// sends each OnCellShow with its data: the one object added, or the objects added together.
/// </summary>
public class UIDraggableGrid : MonoBehaviour
{
    public enum GridStyle
    {
        Horizontal,
        Vertical,
    }

    [SerializeField]
    private GameObject m_CellPrefab;
    [SerializeField]
    private GridStyle m_GridMode = GridStyle.Vertical;
    [SerializeField]
    private int m_MaxPerLine = 1;
    [SerializeField]
    private float m_CellWidth = 100f;
    [SerializeField]
    private float m_CellHeight = 100f;

    private Vector3 m_CellOffset = Vector3.zero;
    private List<object> m_AttachData = new List<object>();
    private List<object> m_Datas = new List<object>();
    private List<GameObject> m_Cells = new List<GameObject>();

    public GridStyle GridMode
    {
        get { return m_GridMode; }
    }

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

    public Vector3 CellOffset
    {
        get { return m_CellOffset; }
    }

    public void InitOffset(Vector3 offset)
    {
        m_CellOffset = offset;
    }

    public void AttachData<T>(T data)
    {
        m_AttachData.Add(data);
    }

    /// <summary>
    /// How many lines of cells the grid keeps made.
    /// </summary>
    public void SetCacheLine(int lineCount)
    {
        // Nothing to set: RefreshGrid makes a cell for every data and keeps them all.
    }

    public void AddData(params object[] datas)
    {
        m_Datas.Add(datas.Length == 1 ? datas[0] : datas);
    }

    public void ClearData()
    {
        m_Datas.Clear();
    }

    public void RefreshGrid()
    {
        while (m_Cells.Count < m_Datas.Count && m_CellPrefab != null)
        {
            GameObject cell = (GameObject)Object.Instantiate(m_CellPrefab);
            cell.transform.parent = transform;
            cell.transform.localScale = Vector3.one;
            m_Cells.Add(cell);
            cell.SendMessage("OnCellCreate", m_AttachData, SendMessageOptions.DontRequireReceiver);
            cell.SendMessage("OnCellAdd", SendMessageOptions.DontRequireReceiver);
        }

        for (int i = 0; i < m_Cells.Count; ++i)
        {
            GameObject cell = m_Cells[i];
            if (i < m_Datas.Count)
            {
                cell.SetActive(true);
                cell.transform.localPosition = CellPos(i);
                cell.SendMessage("OnCellShow", m_Datas[i], SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                cell.SetActive(false);
            }
        }
    }

    private Vector3 CellPos(int index)
    {
        int lineCount = m_MaxPerLine > 0 ? m_MaxPerLine : 1;
        int inLine = index % lineCount;
        int line = index / lineCount;
        if (m_GridMode == GridStyle.Vertical)
        {
            return new Vector3(line * m_CellWidth, -inLine * m_CellHeight, 0f) + m_CellOffset;
        }
        return new Vector3(inLine * m_CellWidth, -line * m_CellHeight, 0f) + m_CellOffset;
    }
}
