using UnityEngine;

/// <summary>
/// The search box over an item list: the search button hands the typed name to the list's
/// IUISearchHandler and closes the box.
/// </summary>
public class SearchUI : MonoBehaviour
{
    [SerializeField]
    private UIInput m_InputName;

    private IUISearchHandler m_Handler;

    public void SetHandler(IUISearchHandler handler)
    {
        m_Handler = handler;
    }

    private void OnClickSearch()
    {
        if (m_Handler != null && m_InputName != null)
        {
            m_Handler.OnSearchName(m_InputName.text);
        }
        gameObject.SetActive(false);
    }

    private void OnClickClose()
    {
        gameObject.SetActive(false);
    }
}
