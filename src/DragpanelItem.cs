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
}
