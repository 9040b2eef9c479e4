/*
 * Acts as one tab button in the title window's tab grid: it shows the tab description, checks
 * itself when it matches the control's current tab, and, once checked, asks the control to show
 * that tab's titles. SetOverlappedItemCtrl must supply the control and the grid before clicks do
 * anything, because the grid's transform becomes the radio-button root.
 */
using LoveDance.Client.Common;
using UnityEngine;
using LoveDance.Client.Data.Title;

public class UITitle_TabItem : OverlappedItemBase
{
    [SerializeField]
    private UILabel m_labelBtnContext;
    [SerializeField]
    private UICheckboxExtern m_checkBoxExtern;
    private UITitleCtrl m_Control;
    private CTabInfo m_TabInfo;

    #region override_function
    public override void InitItem(object data)
    {
        m_TabInfo = (CTabInfo)data;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        if (m_TabInfo != null)
        {
            m_labelBtnContext.text = m_TabInfo.TabDescription;
            if (m_Control != null && m_Control.CurrentTabID == m_TabInfo.ID)
            {
                // This only ever sets the box to checked; nothing here clears it.
                m_checkBoxExtern.CheckedInstantly = true;
            }
        }
    }
    public override void DestroyItem()
    {
        m_TabInfo = null;
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_Control = (UITitleCtrl)ctrl;
        if (m_checkBoxExtern != null && grid != null)
        {
            m_checkBoxExtern.eventReceiver = base.gameObject;
            m_checkBoxExtern.radioButtonRoot = grid.transform;
        }
        else
        {
            Debug.LogError("grid should not be null, please chect!");
        }
    }

    #endregion

    void OnClickItemBtn(bool isCheck)
    {
        // Acts only on becoming checked, so an unchecked event does not reload the list.
        if (isCheck && m_Control != null && m_TabInfo != null)
        {
            m_Control.ShowTitleListByTabID(m_TabInfo.ID);
        }
    }
}
