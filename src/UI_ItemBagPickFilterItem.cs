/*
 * Acts as a filter button in the item-bag pick view. A click forwards its serialized filter to the
 * handler set through InitHandler, and Show keeps the IsShow flag in step with the object's active
 * state.
 */
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 筛选物品界面 item
/// </summary>
public class UI_ItemBagPickFilterItem : MonoBehaviour {

    [SerializeField]private ItemBagFilter m_Filter;

    private bool m_IsShow;

    private IItemBagFilterHandler m_Handler;

    public ItemBagFilter Filter { get { return m_Filter; } }
    public bool IsShow { get { return m_IsShow; } }

    public void InitHandler(IItemBagFilterHandler handler) 
    {
        m_Handler = handler;
    }

    public void OnClick()
    {
        if (m_Handler != null) 
        {
            m_Handler.OnClickFilter(m_Filter);
        }
    }

    public void Show(bool active) 
    {
        m_IsShow = active;
        gameObject.SetActive(active);
    }
}
