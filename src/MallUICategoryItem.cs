/*
 * Holds a serialized mall category and, when clicked, reports it first to the registered handler
 * and then to the optional callback; either one may be absent.
 */
using UnityEngine;
using LoveDance.Client.Common;

public class MallUICategoryItem : MonoBehaviour {

    [SerializeField]
    private MallUICategory m_Type;

    private IOnMallUICategoryHandle m_Handle;

    public Callback<MallUICategory> m_OnClick;

	/// <summary>
	/// Replaces any earlier handler, and passing null stops handler notification.
	/// </summary>
	public void RegistHandle(IOnMallUICategoryHandle handle)
    {
        m_Handle = handle;
    }

    private void OnClick()
    {
        if (m_Handle != null)
        {
            m_Handle.OnMallUICategoryChange(m_Type);
        }

        if (m_OnClick != null)
        {
            m_OnClick(m_Type);
        }
    }
}
