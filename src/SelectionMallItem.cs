/*
 * Shows one exchangeable item in a shop page and forwards the player's clicks to the shop window.
 * The owning SelectionMallUnit takes it from a cache and binds data with InitExchaneItem;
 * OnHideItem resets it for reuse. Checking the item swaps its info for an exchange button, and a
 * click asks the window for an equip preview.
 */
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Selection;


using UnityEngine;

public class SelectionMallItem : DragpanelItem
{
    [SerializeField]
    private GlobUI_GoodsItem m_ExchangeItem;
    [SerializeField]
    private UISprite m_SpriteTag;
    [SerializeField]
    private UICheckboxExtern m_CheckBox;
    [SerializeField]
    private GameObject m_GoItemInfo;
    [SerializeField]
    private GameObject m_GoBtnExchange;
    [SerializeField]
    private GameObject m_GoAlreadyGet;
    [SerializeField]
    private GameObject m_GoCountInfo;
    [SerializeField]
    private UISprite m_SprIconTag;
    private SelectionMallCtrl m_Control;
    private SelectionMallExchangeInfo m_ExchangeInfo;
    /// <summary>
    /// Copied from the exchange info; an owned item shows the "already got" mark and ignores
    /// checking.
    /// </summary>
    private bool m_bAlreadyGet = false;

    public override void OnHideItem()
    {
        ClearExchangeItem();
    }

    public void InitExchaneItem(SelectionMallExchangeInfo itemInfo, SelectionMallCtrl control)
    {
        m_Control = control;
        m_ExchangeInfo = itemInfo;
        m_bAlreadyGet = itemInfo.m_nAlreadyHave;
        // Rooting the radio group at the shop window makes every item in the window one group, so
        // checking one unchecks the others.
        m_CheckBox.radioButtonRoot = control.transform;
        m_GoBtnExchange.SetActive(false);
        m_GoItemInfo.SetActive(true);
        if (itemInfo.m_ExchangeItem != null && itemInfo.m_ExchangeItem.m_nItemID != 0)
        {
            m_ExchangeItem.gameObject.SetActive(true);
            m_ExchangeItem.InitGlobItem(itemInfo.m_ExchangeItem.m_nItemID, (uint)itemInfo.m_ExchangeItem.m_nCount, itemInfo.m_ExchangeItem.m_nMatune);
        }
        if (m_bAlreadyGet)
        {
            m_GoAlreadyGet.SetActive(true);
            m_GoCountInfo.SetActive(false);
            m_SpriteTag.gameObject.SetActive(false);
        }
        else
        {
            m_GoAlreadyGet.SetActive(false);
            m_GoCountInfo.SetActive(true);
            // The tag sprite is shown only when SelectionData reports that the item can currently
            // be exchanged.
            bool showTag = SelectionData.CheckCanExchange(itemInfo);
            m_SpriteTag.gameObject.SetActive(showTag);
        }
        ShowIconTag(itemInfo);
    }

    /// <summary>
    /// Restores the unbound default state: info visible at full scale, button and owned mark
    /// hidden, and the checkbox detached from its radio group and unchecked.
    /// </summary>
    private void ClearExchangeItem()
    {
        m_bAlreadyGet = false;
        m_ExchangeInfo = null;
        m_ExchangeItem.gameObject.SetActive(false);
        m_CheckBox.radioButtonRoot = null;
        m_CheckBox.CheckedInstantly = false;
        m_GoItemInfo.SetActive(true);
        m_GoItemInfo.transform.localScale = Vector3.one;
        m_GoBtnExchange.SetActive(false);
        m_GoAlreadyGet.SetActive(false);
        m_GoCountInfo.SetActive(true);
        m_SpriteTag.gameObject.SetActive(false);
    }

    private void OnClickExchangeBtn()
    {
        if (m_Control != null)
        {
            m_Control.RequestExchangeItem(m_ExchangeInfo);
        }
    }

    /// <summary>
    /// The preview request is sent even for owned items; for those, the "already exchanged" tip
    /// follows as well.
    /// </summary>
    private void OnClickItem()
    {
        if (m_Control != null)
        {
            m_Control.RequestPreviewEquip(m_ExchangeInfo.m_ExchangeItem.m_nItemID);
        }
        if (m_bAlreadyGet)
        {
            string tipsContent = SystemTips.GetTipsContent(string.Intern("DanceGroup_ShopHasExchanged"));
            TipsBoxControl.ShowOKTipsBox(tipsContent, null);
        }
    }

    private void OnCheckItem(bool isCheck)
    {
        if (!m_bAlreadyGet)
        {
            if (isCheck)
            {
                // The info is shrunk to near zero rather than deactivated, so the exchange button
                // takes its place; unchecking restores full scale.
                m_GoItemInfo.transform.localScale = new Vector3(0.001f, 0.001f, 1f);
            }
            else
            {
                m_GoItemInfo.transform.localScale = Vector3.one;
            }
            m_GoBtnExchange.SetActive(isCheck);
        }
    }

    private void ShowIconTag(SelectionMallExchangeInfo itemInfo)
    {
        string spriteName = null;
        if (string.IsNullOrEmpty(spriteName))
        {
            UIUtils.SetActive(m_SprIconTag, false);
        }
        else
        {
            UIUtils.SpriteShow(m_SprIconTag, spriteName);
            UIUtils.SetActive(m_SprIconTag, true);
        }
    }
}
