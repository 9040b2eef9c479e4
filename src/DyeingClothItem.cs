/*
 * A checkable clothing entry in the dye list. It shows the item's icon, restores its saved check
 * state and greys out unusable items with the fade object. When checked, it passes its
 * ItemUseableInfo to the handler's callback.
 */
using LoveDance.Client.Common;
using UnityEngine;

public class DyeingClothItem : OverlappedItemBase
{
    #region  variable
    [SerializeField] private GlobUI_GoodsItem m_ClothItem;
    [SerializeField] private UICheckboxExtern m_Checkbox;
    [SerializeField] private UISprite m_Background;
    [SerializeField] private GameObject m_Fade;
    private ItemUseableInfo m_ItemInfo;
    private Transform m_RadioRoot;
    private Callback<ItemUseableInfo> m_Callback;
    private Color[] m_DyeingColor;
    private bool m_ResetCheck;
    #endregion

    #region  interface
    public override void InitItem(object data)
    {
        m_ItemInfo = data as ItemUseableInfo;
        RefreshItem();
    }

    public override void RefreshItem()
    {
        if (m_ItemInfo != null)
        {
            m_ClothItem.InitGlobItem(m_ItemInfo.ItemInfo.m_nType, 1, -1);
            // The radio root is cleared while the stored state is applied, so restoring it does
            // not uncheck other items in the group, and is set back afterwards.
            m_Checkbox.radioButtonRoot = null;
            m_Checkbox.CheckedInstantly = m_ItemInfo.Checked;
            m_Checkbox.radioButtonRoot = m_RadioRoot;

            UIUtils.SetActive(m_Fade, !m_ItemInfo.IsUseable);
        }
    }

    public override void DestroyItem()
    {
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        // ctrl must be a ClothDyeingHandler; anything else gives null here, and the next line then
        // throws.
        var clothCtrl = ctrl as ClothDyeingHandler;

        m_RadioRoot = clothCtrl.Transform;
        m_Callback = clothCtrl.Callback;
    }
    #endregion

    #region event
    void OnActivate(bool isChecked)
    {
        if (m_ItemInfo != null)
        {
            // Writing the state back into the info lets RefreshItem restore it when this item is
            // reused.
            m_ItemInfo.Checked = isChecked;

            if (isChecked && m_Callback != null)
            {
                m_Callback(m_ItemInfo);
            }
        }
    }

    void OnClickCloth()
    { }
    #endregion
}
