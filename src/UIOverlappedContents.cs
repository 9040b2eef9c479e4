using UnityEngine;

/// <summary>
/// Put on what lies in a UIOverlappedGrid's cells: presses and drags on it go to the grid.
/// </summary>
public class UIOverlappedContents : MonoBehaviour
{
    private UIOverlappedGrid m_Grid;

    public UIOverlappedGrid Grid
    {
        get { return m_Grid; }
        set { m_Grid = value; }
    }

    void OnPress(bool pressed)
    {
        if (m_Grid != null)
        {
            m_Grid.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (m_Grid != null)
        {
            m_Grid.Drag(delta);
        }
    }
}
