/*
 * Abstract base for items placed in an overlapped grid cell. Each item keeps its slot index and
 * receives its controller, data, refresh and destroy calls from the cell that owns it.
 */
using UnityEngine;
using LoveDance.Client.Common;

public abstract class OverlappedItemBase : DragpanelItem
{
    private int m_CurIndex = -1;

    public int CurIndex
    {
        get{return m_CurIndex;}
        set{m_CurIndex = value;}
    }

    public abstract void InitItem(object data);

    public abstract void RefreshItem();

    public abstract void DestroyItem();

    public abstract void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid);

    public virtual UIOverlappedContents OverlappedContents
    {
        get{return null;}
    }

    public virtual void SetOverlappedContent(UIOverlappedGrid grid)
    { }
}
