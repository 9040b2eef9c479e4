/*
 * Holds a serialized sort type and, on click, passes it to both listeners that may be registered,
 * the interface handler first and then the plain callback.
 */
using UnityEngine;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Common;

public class SortTypeItem : MonoBehaviour {

    [SerializeField]
    private SortType m_Type;

    private IOnSortHandle<SortType> m_Handle;

    private Callback<SortType> m_OnSortCB;

    public void RegistHandle(IOnSortHandle<SortType> handle)
    {
        m_Handle = handle;
    }

    /// <summary>
    /// This overload for a plain callback is stored separately from the handler, so both can be
    /// active at once.
    /// </summary>
    public void RegistHandle(Callback<SortType> onSortCB)
    {
        m_OnSortCB = onSortCB;
    }

    private void OnClick()
    {
        if (m_Handle != null)
        {
            m_Handle.OnSort(m_Type);
        }

        if (m_OnSortCB != null)
        {
            m_OnSortCB(m_Type);
        }
    }
}
