/*
 * Grid cell that shows one reward preview item in a draggable panel. SetItemCtrl links it to its
 * grid and controller, and RefreshItem fills the goods item from m_ItemUIData.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;

public class AdventurePreviewItem : DragablePanelItemBase 
{
    [SerializeField]
    private GlobUI_GoodsItemEx m_GoodsItem;

    private AdventureRewardControl m_Control;

    public override void RefreshItem()
    {
        if(null != m_GoodsItem)
        {
            m_GoodsItem.InitGlobItem(m_ItemUIData);
        }
    }

    public override void SetItemCtrl(object ctrl,UISimpleGrid grid)
    {
        m_Control = ctrl as AdventureRewardControl;

        if(m_GoodsItem == null)
        {
            // Falls back to a child component when the serialized field is not assigned.
            m_GoodsItem = GetComponentInChildren<GlobUI_GoodsItemEx>();
        }

        if(null != m_GoodsItem)
        {
            if(grid != null)
            {
                m_GoodsItem.SetRadioButtonRoot(grid.transform);
            }

            if(m_Control != null)
            {
                // The preview click goes to the controller's OnClickPreview, but only when ctrl is
                // an AdventureRewardControl.
                m_GoodsItem.SetPreviewHandler(m_Control.OnClickPreview);
            }
        }
    }
}
