/*
 * Drives the category tab strip. InitData shifts the tab panel by m_ShiftOffset, stores the filter
 * callback and selects the All tab. Each tab's checkbox handler then passes its ItemBagFilter to
 * that callback when checked. Every frame, the previous and next arrows are shown or hidden from
 * the scroll bar position.
 */
using LoveDance.Client.Common;
using UnityEngine;

/// <summary>
/// 左侧标签控制器
/// </summary>
public class DyeingClothTabMgr : MonoBehaviour 
{
    [SerializeField] private UIDraggablePanel m_DragPanel;
    [SerializeField] private UISimpleGrid m_DragGrid;
    [SerializeField] private GameObject m_PrevGo;
    [SerializeField] private GameObject m_NextGo;
    [SerializeField] private UIScrollBar m_ScrollBar;
    [SerializeField] private UICheckboxExtern m_AllCheckbox;
    [SerializeField] private Vector3 m_ShiftOffset = Vector3.zero;
    [SerializeField] private bool isVertical = true;
    [SerializeField] private float m_ScrollMinValue = 0.02f;
    [SerializeField] private float m_ScrollMaxValue = 0.98f;
    private Callback<ItemBagFilter> m_ChooseCallback;

    public void InitData(Callback<ItemBagFilter> callback)
    {
        m_DragPanel.DisableSpring();
        m_DragPanel.MoveRelative(m_ShiftOffset, true);
        // Restricting right after the shift snaps the panel back inside its content if the offset
        // overshoots.
        m_DragPanel.RestrictWithinBounds(true);

        m_ChooseCallback = callback;
        CheckAll();

        if (m_ScrollBar != null)
        {
            m_ScrollBar.scrollValue = 0;
        }
    }

    void Start()
    {
        if (m_DragPanel != null)
        {
            if (isVertical)
            {
                // The scroll bar taken from the panel replaces any assigned in the inspector.
                m_ScrollBar = m_DragPanel.verticalScrollBar;
            }
            else
            {
                m_ScrollBar = m_DragPanel.horizontalScrollBar;
            }

            RefreshBtn();
        }
        else
        {
            Debug.LogError("DragableButtonShow.Strat m_DraggablePanel can not be null");
        }
    }

    void Update()
    {
        RefreshBtn();
    }

    void RefreshBtn()
    {
        if (m_ScrollBar != null)
        {
            // With the defaults, a scroll value of 0 hides the previous arrow and 0.5 shows both.
            // The 0.02 and 0.98 margins hide an arrow slightly before the scroll reaches its end.
            m_PrevGo.SetActive(m_ScrollBar.scrollValue > m_ScrollMinValue);
            m_NextGo.SetActive(m_ScrollBar.scrollValue < m_ScrollMaxValue);
        }
    }

    void CheckAll()
    {
        if (m_AllCheckbox != null)
        {
            // A box that is already checked raises no event, so OnClickAll is called directly to
            // send the CLOTH filter.
            if (m_AllCheckbox.isChecked)
                OnClickAll(true);
            else
                m_AllCheckbox.CheckedInstantly = true;
        }
    }

    void OnActivate(bool isChecked, ItemBagFilter filter)
    {
        // Unchecking a tab sends nothing; only the newly checked tab reports its filter.
        if (isChecked && m_ChooseCallback != null)
        {
            m_ChooseCallback(filter);
        }
    }

    void OnClickAll(bool isChecked)
    {
        OnActivate(isChecked, ItemBagFilter.CLOTH);
    }

    void OnClickHair(bool isChecked)
    {
        OnActivate(isChecked, ItemBagFilter.HAIR);
    }

    void OnClickCoat(bool isChecked)
    {
        OnActivate(isChecked, ItemBagFilter.JACKET);
    }

    void OnClickTrouser(bool isChecked)
    {
        OnActivate(isChecked, ItemBagFilter.PANT);
    }

    void OnClickShoes(bool isChecked)
    {
        OnActivate(isChecked, ItemBagFilter.SHOES);
    }
}
