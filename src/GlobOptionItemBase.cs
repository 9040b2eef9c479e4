using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// One button of a GlobOptionMgr menu, standing for its option type. A click on a shown, enabled
/// button reports its type.
/// </summary>
public class GlobOptionItemBase : MonoBehaviour
{
    [SerializeField]
    private byte m_OptionType;

    private bool m_Enable = true;
    private Callback<byte> m_OnClick;

    public byte OptionType
    {
        get { return m_OptionType; }
    }

    public void ShowItem(bool enable, Callback<byte> onClick)
    {
        m_Enable = enable;
        m_OnClick = onClick;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    void OnClick()
    {
        if (m_Enable && m_OnClick != null)
        {
            m_OnClick(m_OptionType);
        }
    }
}
