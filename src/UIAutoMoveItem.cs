/*
 * Drag-panel item whose ReInit hands its data to InitCB when a callback is set.
 */
using LoveDance.Client.Common;

public class UIAutoMoveItem : DragpanelItem
{
    public virtual void ReInit(object data)
    {
        if (InitCB != null)
        {
            InitCB.Invoke(data);
        }
    }

    public Callback<object> InitCB { get; set; }
}
