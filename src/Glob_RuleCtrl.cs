/*
 * Rule text popup. SetRule fills the label, scrolls it back to the start and leaves the object
 * hidden, so the caller must show it. Closing runs the optional hide callback and hides the popup
 * again.
 */
using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;

public class Glob_RuleCtrl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LblRule;
    [SerializeField]
    private UIDraggablePanel m_DragPanel;

    private Callback m_OnHideCallBack = null;

    public void SetRule(string content)
    {
        if (m_LblRule != null)
        {
            m_LblRule.text = content;
        }
        if (m_DragPanel != null)
        {
            m_DragPanel.ResetPosition();
        }
        gameObject.SetActive(false);
    }
    public void SetOnHide(Callback onHide)
    {
        m_OnHideCallBack = onHide;
    }

    private void OnClickCloseBtn()
    {
        if (m_OnHideCallBack != null)
        {
            m_OnHideCallBack();
        }
        m_DragPanel.ResetPosition();
        gameObject.SetActive(false);
    }
}
