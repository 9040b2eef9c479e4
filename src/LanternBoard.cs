using UnityEngine;

/// <summary>
/// 灯神留言 (the lantern god's message board): a panel the lantern world opens over its book; each opening starts it at its first page
/// (its list scrolled back to the top).
/// </summary>
public class LanternBoard : MonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel m_DragPanel;

    public void InitLanternBoard()
    {
        if (m_DragPanel != null)
        {
            m_DragPanel.ResetPosition();
        }
    }
}
