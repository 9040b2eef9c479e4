using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pages of a list shown through a few cells that take turns: the cell template is copied into
/// the cells at InitGrid, and each page shown goes to the next cell, the one before being hidden.
/// Pressing its contents and dragging them past m_DragPageDistance turns the page.
/// </summary>
public class UIOverlappedGrid : MonoBehaviour
{
    [SerializeField]
    private GameObject m_CellTemplate;
    [SerializeField]
    private float m_DragPageDistance = 50f;

    private List<UIOverlappedCell> m_Cells = new List<UIOverlappedCell>();
    private UIOverlappedCell m_CurCell = null;
    private int m_CurPage = 0;
    private int m_TotalPage = 1;
    private bool m_ScrollActive = true;
    private float m_DragAmount = 0f;

    public int CurPage
    {
        get { return m_CurPage; }
    }

    public int TotalPage
    {
        get { return m_TotalPage; }
    }

    /// <summary>
    /// Makes nCellCount cells from the template, then shows the first page.
    /// </summary>
    public void InitGrid(int nCellCount)
    {
        if (m_Cells.Count == 0 && m_CellTemplate != null)
        {
            m_CellTemplate.SetActive(false);
            for (int i = 0; i < nCellCount; ++i)
            {
                GameObject go = (GameObject)Object.Instantiate(m_CellTemplate);
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                UIOverlappedCell cell = go.GetComponent<UIOverlappedCell>();
                if (cell != null)
                {
                    m_Cells.Add(cell);
                    cell.OnCellCreate(this, i);
                }
            }
        }
        ReInitGrid();
    }

    /// <summary>
    /// Starts again from the first page.
    /// </summary>
    public void ReInitGrid()
    {
        m_TotalPage = 1;
        ShowPage(0);
    }

    public void ShowGrid()
    {
        ShowPage(m_CurPage);
    }

    public void ShowPage(int page)
    {
        if (m_Cells.Count == 0)
        {
            return;
        }

        UIOverlappedCell cell = m_Cells[(m_Cells.IndexOf(m_CurCell) + 1) % m_Cells.Count];
        if (m_CurCell != null && m_CurCell != cell)
        {
            m_CurCell.OnCellHide();
            m_CurCell.gameObject.SetActive(false);
        }

        m_CurCell = cell;
        m_CurPage = page;
        cell.gameObject.SetActive(true);
        cell.OnCellShow(page);
        cell.OnCellSelect(page);
    }

    public void ShowNext()
    {
        if (m_CurPage + 1 < m_TotalPage)
        {
            ShowPage(m_CurPage + 1);
        }
    }

    public void ShowPreviouse()
    {
        if (m_CurPage > 0)
        {
            ShowPage(m_CurPage - 1);
        }
    }

    public void DragNext()
    {
        ShowNext();
    }

    public void DragPrevious()
    {
        ShowPreviouse();
    }

    public void RefreshCell()
    {
        if (m_CurCell != null)
        {
            m_CurCell.OnCellRefresh(m_CurPage);
        }
    }

    /// <summary>
    /// A cell tells the grid which page it shows and how many there are.
    /// </summary>
    public void SyncCell(int nCellIndex, int nTotalPage)
    {
        m_CurPage = nCellIndex;
        m_TotalPage = nTotalPage;
    }

    /// <summary>
    /// Drags turn pages only when there is more than one.
    /// </summary>
    public void SetScrollActive()
    {
        m_ScrollActive = m_TotalPage > 1;
    }

    /// <summary>
    /// A press starts a drag; its release turns the page the drag went past.
    /// </summary>
    public void Press(bool pressed)
    {
        if (pressed)
        {
            m_DragAmount = 0f;
        }
        else if (m_ScrollActive)
        {
            if (m_DragAmount <= -m_DragPageDistance)
            {
                DragNext();
            }
            else if (m_DragAmount >= m_DragPageDistance)
            {
                DragPrevious();
            }
            m_DragAmount = 0f;
        }
    }

    public void Drag(Vector2 delta)
    {
        m_DragAmount += delta.x;
    }
}
