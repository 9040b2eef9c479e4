/*
 * Shows one exchange offer inside a page: its reward goods, its point cost and an exchange button.
 * The button is enabled only when the player holds enough of the exchange item. Clicking it either
 * refuses with a tip, when the reward is an equip matched by a permanent item, or asks for
 * confirmation and then sends the exchange through the owning control. Hiding the item clears its
 * data and disables the button.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.MagicArray;
using LoveDance.Client.Network.Item;

using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Common;

public class MagicArray_ExchangeItem :DragpanelItem
{
    [SerializeField] private GlobUI_GoodsItem m_ExchangeItem;
    [SerializeField] private UIImageButton m_BtnExchange;
    [SerializeField] private UILabel m_LabelPoint;
    [SerializeField] private UISprite m_ExchangeSprite;
    [SerializeField] private UISprite m_ExchangeBindSprite;

    /// <summary>
    /// Set on each init; needed for the bind flag and for sending the exchange request.
    /// </summary>
    private MagicArray_ExchangeControl m_Control;
    /// <summary>
    /// Server slot index sent with the exchange request; reset to 0 when the item is hidden.
    /// </summary>
    public ushort m_nExchangeIndex;      

    private MagicArrayExchangeInfo m_ExchangeInfo;

    public override void OnHideItem()
    {
        ClearExchangeItem();
    }

    public void InitExchaneItem(MagicArrayExchangeInfo info,MagicArray_ExchangeControl control)
    {
        // The cost label is set for every offer, but the goods icon is only shown when the reward
        // item id is non-zero, so an empty reward leaves the icon as the last clear left it.
        m_ExchangeInfo = info;
        m_Control = control;
        m_nExchangeIndex = info.m_nIndex;
        m_LabelPoint.text = info.m_nLwCoinCount.ToString();
        if (info.m_ExchangeItem != null && info.m_ExchangeItem.m_nItemID != 0)
        {
            SwitchExchangeSprite();
            m_ExchangeItem.gameObject.SetActive(true);

            m_ExchangeItem.InitGlobItem(info.m_ExchangeItem.m_nItemID,info.m_ExchangeItem.m_nCount, info.m_ExchangeItem.m_nMatune);
        }

        if(m_BtnExchange != null)
        {
            // For example, with a cost of 10 and 8 items held, the button is disabled; with 10
            // held it is enabled.
            uint hasCount = 0;
            PlayerBase player = CommonLogicData.MainPlayer;
            if (player != null && player.RoleItem != null)
            {
                hasCount = player.RoleItem.GetAllItemTotalCount(MagicArrayData.m_nExchangeItemID);
            }

            // 兑换点低于消耗点，禁用兑换按钮
            if (info.m_nLwCoinCount > (long)hasCount)
            {
                m_BtnExchange.isEnabled = false;
            }
            else
            {
                m_BtnExchange.isEnabled = true;
            }
        }
    }

    private void SwitchExchangeSprite()
    {
        bool isBindExchange = m_Control.GetIsBindExchange();
        UIUtils.SetActive(m_ExchangeSprite, !isBindExchange);
        UIUtils.SetActive(m_ExchangeBindSprite, isBindExchange);
    }

    private void ClearExchangeItem()
    {
        // Runs from OnHideItem so a reused item starts empty and its button cannot fire for stale
        // data.
        m_ExchangeItem.gameObject.SetActive(false);
        m_BtnExchange.isEnabled = false;
        m_ExchangeInfo = null;
        m_LabelPoint.text = string.Empty;
        m_nExchangeIndex = 0;
    }

    private void OnClickExchangeBtn()
    {
        if (m_ExchangeInfo != null)
        {
            if (HasOnlyAndPermanent())
            {
                string desString = SystemTips.GetTipsContent("MagicExchange_hasOnlyAndPermanent");
                TipsBoxMgr.ShowOKTipsBox(desString, null);   
            }
            else
            {
                // The confirmation lists the exchange item and this offer's point cost as the
                // price.
                List<RewardItemElem> showItemList = new List<RewardItemElem>();
                RewardItemElem item = new RewardItemElem();

                item.m_nItemID = MagicArrayData.m_nExchangeItemID;
                item.m_nCount = (ushort)m_ExchangeInfo.m_nLwCoinCount;
                showItemList.Add(item);

                string desString = GlobalFunc.GetExchangeTips(showItemList, 0, 0, 0);

                TipsBoxMgr.ShowYesNoTipsBox(desString, RequestExchangeitem, null);
            }
        }
        else
        {
            Debug.LogError("MagicArray_ExchangeItem m_ExchangeInfo can not be null.");
        }
    }


    /// <summary>
    /// True only when the reward is an equip and the item that GetItemByType returns for that
    /// equip's type is permanent; a missing item info or a non-equip item gives false.
    /// </summary>
    private bool HasOnlyAndPermanent()
    {
        bool BInvalid = false;
        if (m_ExchangeInfo != null)
        {
            if (m_ExchangeInfo.m_ExchangeItem != null)
            {
                CItemInfo info = ItemDataMgr.GetByID(m_ExchangeInfo.m_ExchangeItem.m_nItemID);
                if(info!=null&&info.IsEquip())
                {
                    CItemBase item = CommonLogic.GetItemByType(info.m_nType);
                    if (item != null && item.m_nMatune == (int)CItemBase.MATUNE.Permanent)
                    {
                        BInvalid = true;
                    }
                }
            }
        }
        return BInvalid;
    }


    /// <summary>
    /// Confirmation callback; it sends the index stored at init time.
    /// </summary>
    void RequestExchangeitem()
    {
        if(m_Control!=null)
        {

            m_Control.RequestExchangeItem(m_nExchangeIndex);
        }
    }
}
