using UnityEngine;

/// <summary>
/// One cell of a UIOverlappedGrid, showing one page at a time: the grid tells it when it is
/// created, which page it shows, when that page is selected (the cell fills it then and tells the
/// grid the page count through SyncCell), refreshed or hidden.
/// </summary>
public abstract class UIOverlappedCell : MonoBehaviour
{
    protected UIOverlappedGrid mParentGrid;
    protected int mCellIndex;

    public abstract void OnCellCreate(UIOverlappedGrid parent, int nCellIndex);

    public abstract void OnCellSelect(int nCellIndex);

    public abstract void OnCellRefresh(int nCellIndex);

    public abstract void OnCellShow(int nCellIndex);

    public abstract void OnCellHide();
}
