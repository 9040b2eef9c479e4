using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// An on/off button: a click turns it over and tells the handler given to Init the new state;
/// the on mark shows while it is on.
/// </summary>
public class UIToggleEx : MonoBehaviour
{
    [SerializeField]
    private GameObject m_OnMark;

    private bool m_IsOn = false;
    private Callback<bool> m_OnToggle;

    public bool IsOn
    {
        get { return m_IsOn; }
    }

    public void Init(bool isOn, Callback<bool> onToggle)
    {
        m_OnToggle = onToggle;
        m_IsOn = isOn;
        UIUtils.SetActive(m_OnMark, m_IsOn);
    }

    void OnClick()
    {
        m_IsOn = !m_IsOn;
        UIUtils.SetActive(m_OnMark, m_IsOn);
        if (m_OnToggle != null)
        {
            m_OnToggle(m_IsOn);
        }
    }
}
