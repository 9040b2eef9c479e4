/*
 * Wraps the overlapped grid that pages the exchange offers and adds a loading spinner plus a
 * blocking collider; the first ReinitList builds the grid with the given page argument, and later
 * calls only re-initialise it.
 */
using UnityEngine;

public class MagicArray_ExchangeList : MonoBehaviour
{

    [SerializeField] private UIOverlappedGrid m_OverLappedGrid;
    [SerializeField] private UISprite m_SpriteLoading;
    [SerializeField] private BoxCollider m_ColliderBlock;

    public bool HasInit
    {
        get { return m_bHasInit; }
        set { m_bHasInit = value; }
    }

    /// <summary>
    /// Write-only: turning it on shows the spinner and enables the collider that blocks input until
    /// a page is filled.
    /// </summary>
    public bool Loading
    {
        set
        {
            m_bIsLoading = value;
            m_SpriteLoading.gameObject.SetActive(m_bIsLoading);
            m_ColliderBlock.gameObject.SetActive(m_bIsLoading);
        } 
    }

    bool m_bHasInit = false;
    bool m_bIsLoading = false;

    public void ReinitList(int page)
    {
        if (!m_bHasInit)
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
}
