/*
 * Acts as the grid entry for one gift. RefreshItem takes the bound SelectionGiftInfo and shows its
 * icon and name. SetItemCtrl puts the checkbox in the grid's radio group and stores the owning
 * window, and a check hands the gift to that window's OnCheckGift.
 */
using UnityEngine;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Data.Item;

public class SelectionGiftItem : DragablePanelItemBase
{
    [SerializeField]
    GlobUI_GoodsItem mGoodItem;

    [SerializeField]
    UICheckbox m_CheckBox;

    int m_Index;
    SelectionGiftControl m_Control;
    SelectionGiftInfo m_GiftInfo;

    int m_Heart;
    int m_Mind;


    public override void RefreshItem()
    {
        m_GiftInfo = m_ItemUIData as SelectionGiftInfo;
        m_Index = m_GiftInfo.m_GiftID;
        mGoodItem.InitGlobItem(m_GiftInfo.m_IconName, m_GiftInfo.m_GiftName);
    }

    public override void SetItemCtrl(object ctrl,UISimpleGrid grid)
    {
        if (m_CheckBox != null)
        {
            m_CheckBox.radioButtonRoot = grid.transform;
        }
        m_Control = ctrl as SelectionGiftControl;
    }

    void OnCheckGift(bool isChecked)
    {
        // Only a check reports the gift; an uncheck is ignored.
        if (isChecked && m_Control != null)
        {
            m_Control.OnCheckGift(m_GiftInfo);
        }
    }
}
