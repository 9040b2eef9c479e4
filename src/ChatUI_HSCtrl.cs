using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// The chat a window carries inside it (the lantern world's): the
/// state it starts in (only its button, the small window or the big one), and whether the player
/// may switch it between them (its switch button).
/// </summary>
public class ChatUI_HSCtrl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GoButton;
    [SerializeField]
    private GameObject m_GoSmallChat;
    [SerializeField]
    private GameObject m_GoBigChat;
    [SerializeField]
    private GameObject m_GoSwitchBtn;

    private bool m_CanSwitch = true;
    private EChatWindowState m_State = EChatWindowState.Button;
    public void SetBelongUI(bool canSwitch, EChatWindowState state, UIFlag belongUI)
    {
        m_CanSwitch = canSwitch;
        m_State = state;
    }

    /// <summary>
    /// Shows the part of the state it was given.
    /// </summary>
    public void Init()
    {
        UIUtils.SetActive(m_GoButton, m_State == EChatWindowState.Button);
        UIUtils.SetActive(m_GoSmallChat, m_State == EChatWindowState.SmallChat);
        UIUtils.SetActive(m_GoBigChat, m_State == EChatWindowState.BigChat);
        UIUtils.SetActive(m_GoSwitchBtn, m_CanSwitch);
    }
}
