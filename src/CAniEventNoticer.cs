using UnityEngine;

/// <summary>
/// Sits on a role body and passes the events its animations fire on to a target object, by the
/// target's method name (SendMessage).
/// </summary>
public class CAniEventNoticer : MonoBehaviour
{
    private GameObject m_Target = null;
    private string m_FuncName = string.Empty;

    public void SetTarget(GameObject target, string funcName)
    {
        m_Target = target;
        m_FuncName = funcName;
    }

    /// <summary>
    /// The animation event: the clip's name goes to the target.
    /// </summary>
    void OnAniEvent(string clipName)
    {
        if (m_Target != null && !string.IsNullOrEmpty(m_FuncName))
        {
            m_Target.SendMessage(m_FuncName, clipName, SendMessageOptions.DontRequireReceiver);
        }
    }
}
