using UnityEngine;

/// <summary>
/// 灯神播报 (the lantern god's news): a panel the lantern world opens over its book; each opening starts it at its first page
/// (its list scrolled back to the top).
/// </summary>
public class LanternNews : MonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel m_DragPanel;

    public void InitLanternNews()
    {
        if (m_DragPanel != null)
        {
            m_DragPanel.ResetPosition();
        }
    }
}
