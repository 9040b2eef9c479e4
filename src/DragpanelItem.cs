using UnityEngine;

/// <summary>
/// A row of a list that DragpanelItemCache hands out and takes back; m_HasInit tells whether the
/// row's one-time links are set.
/// </summary>
public class DragpanelItem : MonoBehaviour
{
    protected bool m_HasInit = false;

    public bool HasInit()
    {
        return m_HasInit;
    }

    /// <summary>
    /// The drag contents that scroll this row with its panel; a row that has one gives it.
    /// </summary>
    public virtual UIDragPanelContents DragPanelContents
    {
        get { return null; }
    }

    /// <summary>
    /// Called when the list shows the row.
    /// </summary>
    public virtual void OnShow()
    {
    }

    /// <summary>
    /// Called when the list hides the row to use it again.
    /// </summary>
    public virtual void OnHideItem()
    {
    }
}
