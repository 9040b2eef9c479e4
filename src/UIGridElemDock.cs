/*
 * Re-lays out the linked UIGrid on Refresh, and does nothing when no grid is set.
 */
using UnityEngine;

/// <summary>
/// 布局中的元素增减后重新排列
/// </summary>
public class UIGridElemDock : MonoBehaviour
{
    [SerializeField]
    private UIGrid m_Grid;

    public void Refresh()
    {
        if (m_Grid != null)
        {
            m_Grid.Reposition();
        }
    }
}
