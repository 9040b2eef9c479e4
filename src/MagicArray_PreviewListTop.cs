/*
 * Mirrors the bottom-row list for the top row: the grid is built once, later calls reinitialise
 * it, Loading toggles the spinner and collider together, and next and previous calls are forwarded
 * to the grid.
 */
using UnityEngine;

public class MagicArray_PreviewListTop : MonoBehaviour
{
    [SerializeField]
    private UIOverlappedGrid m_OverLappedGrid = null;
    [SerializeField]
    private UISprite m_SpriteLoading          = null;
    [SerializeField]
    private BoxCollider m_BoxCollider         = null;

    private bool m_IsInit = false;
    private bool m_IsLoading = false;

    public bool Loading
    {
        set
        {
            m_IsLoading = value;
            m_SpriteLoading.gameObject.SetActive(m_IsLoading);
            m_BoxCollider.gameObject.SetActive(m_IsLoading);
        }
    }

    public void InitOverLappedGrid(int pageCount)
    {
        // Later calls ignore pageCount and reinitialise the grid built the first time.
        if (!m_IsInit)
        {
            m_IsInit = true;
            m_OverLappedGrid.InitGrid(pageCount);
        }
        else
        {
            m_OverLappedGrid.ReInitGrid();
        }
    }

    public void RefreshCurrent()
    {
        m_OverLappedGrid.RefreshCell();
    }

    public void ShowNext()
    {
        m_OverLappedGrid.ShowNext();
    }

    public void ShowPrevious()
    {
        m_OverLappedGrid.ShowPreviouse();
    }
}
