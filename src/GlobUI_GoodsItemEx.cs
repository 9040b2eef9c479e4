/*
 * Extends the goods entry with a second state that swaps the item node for a pop-group node when
 * its checkbox is ticked, plus click routing for preview and detail. The two overridden
 * initialisers call the base first and then keep their own m_ItemInfo, which FreeResourcesAll does
 * not clear; OnHideItem does. Clicks end either in the base class's private OnClickEvent, reached
 * by name through SendMessage, or in the preview callback set by SetPreviewHandler.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using UnityEngine;

/// <summary>
/// 物品ICON的封装，包括写信，接收物品，物品展示，抽奖物品预览。
/// 注： 预览时，鼠标移出不会关闭预览，和原先的逻辑一致
/// </summary>
public class GlobUI_GoodsItemEx : GlobUI_GoodsItem
{
    [SerializeField]
    private GameObject m_GoodItemNode;
    [SerializeField]
    private GameObject m_PopGroupNode;
    [SerializeField]
    private UIButtonMessage[] m_ButtonMessage;
    [SerializeField]
    private UICheckboxExtern m_CheckBox;

    /// <summary>
    /// Own copy of the item, null for currency entries; drives the click handling here.
    /// </summary>
    private CItemInfo m_ItemInfo;
    // 当前的物品是否妆扮中
    private bool m_IsActive;

    // 预览回调函数
    private Callback<CItemInfo> m_OnPreview;

    public CItemInfo ItemInfo
    {
        get
        {
            return m_ItemInfo;
        }
    }

    /// <summary>
    /// 初始化流行度或者养成度等按钮不可点击
    /// </summary>
    private void InitPopGroup()
    {
        // Active means the item is currently equipped; only then does OnActivate swap the nodes.
        m_IsActive = m_ItemInfo!=null && m_ItemInfo.IsEquip();
        UIUtils.SetActive(m_GoodItemNode, true);
        UIUtils.SetActive(m_PopGroupNode, false);
    }

    public override void InitGlobItem(uint itemId, uint itemCount, int validTime)
    {
        base.InitGlobItem(itemId, itemCount, validTime);
        m_ItemInfo = ItemDataMgr.GetByID(itemId);
        InitPopGroup();
    }

    public override void InitGlobItem(ItemNumerical_Type numType, int nValue, bool isShowName)
    {
        base.InitGlobItem(numType, nValue, isShowName);
        // Currency entries have no item, so detail clicks do nothing and a preview receives null.
        m_ItemInfo = null;
        InitPopGroup();
    }

    public override void OnHideItem()
    {
        base.OnHideItem();
        m_ItemInfo = null;
        m_IsActive = false;
    }

    public void SetRadioButtonRoot(Transform checkboxRoot)
    {
        if (m_CheckBox != null)
        {
            // The checkbox is reset to startsChecked while detached from any radio root, then
            // attached to the new one.
            m_CheckBox.radioButtonRoot = null;
            m_CheckBox.CheckedInstantly = m_CheckBox.startsChecked;
            m_CheckBox.radioButtonRoot = checkboxRoot;
        }
    }

    public void SetPreviewHandler(Callback<CItemInfo> onPreview)
    {
        m_OnPreview = onPreview;
    }

    void OnActivate(bool isChecked)
    {
        if (m_IsActive)
        {
            UIUtils.SetActive(m_GoodItemNode, !isChecked);
            UIUtils.SetActive(m_PopGroupNode, isChecked);
        }
    }

    void OnCheckItem(bool isChecked)
    {
        UIUtils.SetActive(m_GoodItemNode, !isChecked);
        UIUtils.SetActive(m_PopGroupNode, isChecked);
    }

    void OnClickDetail(GameObject go)
    {
        // A click on the checkbox itself opens details only for an item that is not equipped; any
        // other click resets the checkbox first.
        if (m_CheckBox != null && m_CheckBox.gameObject == go)
        {
            if (!m_IsActive && m_ItemInfo != null)
            {
                // 穿戴物品
                SendMessage("OnClickEvent");
            }
        }
        else
        {
            if (m_ItemInfo != null)
            {
                // 选中物品预览
                ReInitCheckBoxState();
                SendMessage("OnClickEvent");
            }
        }
    }

    void OnClickPreview()
    {
        if (m_OnPreview != null)
        {
            ReInitCheckBoxState();
            m_OnPreview(m_ItemInfo);
        }
    }

    /// <summary>
    /// 刷新checkbox状态
    /// </summary>
    public void ReInitCheckBoxState()
    {
        if (m_CheckBox != null)
        {
            Transform checkboxRoot = m_CheckBox.radioButtonRoot;
            m_CheckBox.radioButtonRoot = null;
            m_CheckBox.CheckedInstantly = m_CheckBox.startsChecked;
            m_CheckBox.radioButtonRoot = checkboxRoot;
        }
    }
}
