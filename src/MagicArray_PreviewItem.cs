/*
 * Represents one reward slot in a bottom-row page, linking the item check box to the model
 * preview. InitPreview resolves only the first preview id into m_ItemInfoList and draws the goods
 * icon. Checking the box shows the preview button for equipment, except badges that are not
 * portraits; checking a non-equipment item or a non-portrait badge unchecks the box and shows the
 * item's intro text. The preview button passes the list to
 * MagicArray_PreviewControl.RequestPreviewEquip. OnHideItem clears the list and UI, so a reused
 * cell starts empty.
 */
using System.Collections.Generic;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Logic.Tips;

using UnityEngine;

public class MagicArray_PreviewItem : DragpanelItem
{
    [SerializeField]
    private GlobUI_GoodsItem m_Item             = null;
    [SerializeField]
    private UICheckboxExtern m_Checkbox         = null;
    [SerializeField]
    private UIImageButton m_BtnPreview          = null;

    private MagicArray_PreviewControl m_Control = null;
    private List<CItemInfo> m_ItemInfoList      = null;
    private Transform m_Parent                  = null;

    private void Awake()
    {
        // The preview button stays hidden until an equipment item is checked.
        m_BtnPreview.gameObject.SetActive(false);
    }

    public override void OnHideItem()
    {
        base.OnHideItem();
        ClearPreview();
    }

    public void InitPreview(MagicArrayPreviewItem previewItem, Transform rootTrans, MagicArray_PreviewControl control)
    {
        m_Control = control;
        // The list is created once and reused; ClearPreview empties it when the cell is hidden.
        if (m_ItemInfoList == null)
        {
            m_ItemInfoList = new List<CItemInfo>();
        }
        if (previewItem != null)
        {
            m_Checkbox.CheckedInstantly = false;
            // Every item in a page shares the page's transform as its radio root, so checking one
            // item unchecks the others in that page.
            m_Checkbox.radioButtonRoot = rootTrans;
            m_Parent = rootTrans;
            // Only the first preview id is used, and nothing is added when that id does not
            // resolve.
            CItemInfo tempInfo3 = ItemDataMgr.GetByID(previewItem.m_listPreviewIds[0]);
            if (tempInfo3 != null)
            {
                m_ItemInfoList.Add(tempInfo3);
                m_Item.gameObject.SetActive(true);
                m_Item.InitGlobItem(previewItem.m_listPreviewIds[0], (uint)previewItem.m_nCount, previewItem.m_nMatune);
            }
        }
    }

    private void ClearPreview()
    {
        m_Checkbox.radioButtonRoot = null;
        m_Checkbox.CheckedInstantly = false;
        m_Parent = null;
        m_Item.gameObject.SetActive(false);
        m_BtnPreview.gameObject.SetActive(false);
        m_ItemInfoList.Clear();
    }

    private void SetCheckBoxFalse()
    {
        if (m_Checkbox != null)
        {
            // The radio root is detached while unchecking and restored from m_Parent afterwards,
            // so the box rejoins its page group.
            m_Checkbox.radioButtonRoot = null;
            m_Checkbox.CheckedWithoutSendMsg = false;
            m_Checkbox.radioButtonRoot = m_Parent;
        }
    }

    private void OnCheckItem(bool isCheck)
    {
        if (isCheck)
        {
            if (m_ItemInfoList != null && m_ItemInfoList.Count > 0 && m_ItemInfoList[0] != null)
            {
                if (m_ItemInfoList[0].IsEquip())
                {
                    // Badges are allowed only when their specific type is portrait; other badges
                    // are treated like non-equipment.
                    if (m_ItemInfoList[0].IsBadge() && (m_ItemInfoList[0].m_anType[(int)BinaryIndex.BadgeSpecificTypeIndex] != (int)ItemBadgeType.BadgeType_Portrait))
                    {
                        SetCheckBoxFalse();
                        TipsBoxMgr.ShowOKTipsBox(m_ItemInfoList[0].m_strIntro, null);
                    }
                    else
                    {
                        m_BtnPreview.gameObject.SetActive(true);
                    }
                }
                else
                {
                    SetCheckBoxFalse();
                    TipsBoxMgr.ShowOKTipsBox(m_ItemInfoList[0].m_strIntro, null);
                }
            }
        }
        else
        {
            m_BtnPreview.gameObject.SetActive(false);
        }
    }

    private void OnClickPreviewBtn()
    {
        if (m_Control != null)
        {
            m_Control.RequestPreviewEquip(m_ItemInfoList);
        }
    }
}
