/*
 * Wraps the bottom row's overlapped grid: it builds the grid once and reinitialises it on later
 * opens, shows a loading state, and forwards paging calls. The preview cells set IsLoading while a
 * page request is pending and clear it when data or a page shows.
 */
using UnityEngine;

public class MagicArray_PreviewList : MonoBehaviour
{
    [SerializeField]
    private UIOverlappedGrid m_OverLappedGrid = null;
    [SerializeField]
    private UISprite m_SpriteLoading          = null;
    [SerializeField]
    private BoxCollider m_ColliderBlock       = null;

    private bool m_bHasInit                   = false;
    private bool m_bIsLoading                 = false;

    public bool HasInit
    {
        get
        {
            return m_bHasInit;
        }
        set
        {
            m_bHasInit = value;
        }
    }

    public bool IsLoading
    {
        set 
        {
            m_bIsLoading = value;
            m_SpriteLoading.gameObject.SetActive(m_bIsLoading);
            m_ColliderBlock.gameObject.SetActive(m_bIsLoading);
        }
    }

    public void ReinitList(int page)
    {
        // InitGrid runs only on the first call; later calls reset the existing grid, and their
        // page count is ignored.
        if(!m_bHasInit)
        {
            m_bHasInit = true;
            m_OverLappedGrid.InitGrid(page);
        }
        else
        {
            m_OverLappedGrid.ReInitGrid();
        }
    }

    public void ShowList()
    {
        m_OverLappedGrid.ShowGrid();
    }

    public void RefreshCurrent()
    {
        m_OverLappedGrid.RefreshCell();
    }

    public void ShowPrevious()
    {
        m_OverLappedGrid.ShowPreviouse();
    }

    public void ShowNext()
    {
        m_OverLappedGrid.ShowNext();
    }
}
