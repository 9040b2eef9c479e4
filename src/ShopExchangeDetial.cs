/*
 * Fills and drives a shop exchange detail panel: the offered item, requirement slots for money,
 * items and contribution, and an exchange button that is enabled unless an item or the
 * contribution is short or the item is already owned. InitExchangeDetial lays the slots out in a
 * fixed order, and ClearExchangeDetial empties them. Clicking exchange first stops if a required
 * item is equipped, then asks for confirmation and checks money through PayUtility. It then either
 * sends the exchange message for the current mall type or offers a recharge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.DanceGroup;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.Lantern;
using LoveDance.Client.Network.Mall;
using LoveDance.Client.Network.StarShow;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.DanceGroup;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Network.SystemSetting;

public class ShopExchangeDetial : MonoBehaviour
{
    [SerializeField] UILabel m_LabelItemInfo;

    [SerializeField] List<UILabel> m_ListLabelItemCount;

    [SerializeField] GlobUI_GoodsItem m_ItemExchange;

    [SerializeField] List<GlobUI_GoodsItem> m_ListItemRequest;

    [SerializeField] List<UISprite> m_ListSpriteForbid;

    [SerializeField] UIImageButton m_BtnExchange;

    [SerializeField] GameObject m_GoTips;

    [SerializeField] UILabel m_LblLimit;

    /// <summary>
    /// Index of the chosen exchange entry, either sent in the exchange message or passed to
    /// ConfirmExchangeCB.
    /// </summary>
    uint m_nExchangeIndex;

    MallExchangeInfoBase m_ExchangeInfo = null;

    /// <summary>
    /// Decides in DoExchange which message is sent. None and any unlisted type fall through to
    /// ConfirmExchangeCB.
    /// </summary>
    MallType m_CurMallType = MallType.None;

    Callback m_OnCloseCB;
    /// <summary>
    /// Called with the exchange index when the mall type has no message of its own. If it is unset,
    /// confirming such an exchange does nothing.
    /// </summary>
    public Callback<uint> ConfirmExchangeCB
    {
        get;
        set;
    }

    public void SetOnClose(Callback onCloseCB)
    {
        m_OnCloseCB = onCloseCB;
    }

    /// <summary>
    /// Slots fill in this order: MB, bound MB, gold coin, each requested item, then contribution,
    /// skipping zero amounts and null items. For example, MB 100, gold 50, two items and some
    /// contribution take slots 0 to 4, and any slots beyond are hidden with their forbid sprite
    /// shown. Requirements beyond the widget list lengths get no widget.
    /// </summary>
    public void InitExchangeDetial(MallExchangeInfoBase exchangeInfo, uint requestContribution, MallType mallType, string limit)
    {
        bool canExchage = true;

        PlayerBase mainPlayer = CommonLogicData.MainPlayer;

        m_ExchangeInfo = exchangeInfo;

        m_nExchangeIndex = exchangeInfo.m_nIndex;

        m_CurMallType = mallType;

        // Missing item data only leaves the intro label unchanged.
        CItemInfo itemInfo = ItemDataMgr.GetByID(exchangeInfo.m_ExchangeItem.m_nItemID);
        if(null != itemInfo)
        {
            m_LabelItemInfo.text = itemInfo.m_strIntro;
        }

        m_ItemExchange.gameObject.SetActive(true);
        m_ItemExchange.InitGlobItem(exchangeInfo.m_ExchangeItem.m_nItemID, (uint)exchangeInfo.m_ExchangeItem.m_nCount, exchangeInfo.m_ExchangeItem.m_nMatune);

        // Next free requirement slot. The money, item and contribution sections share it, so each
        // requirement takes the following slot.
        int tempIndex = 0;

        // 有兑换的货币，加上货币的。
        if (exchangeInfo.m_nMBCount > 0)
        {
            InitExchangeMoney(Money_Type.MB, exchangeInfo.m_nMBCount, tempIndex);
            tempIndex++;
        }

        if (exchangeInfo.m_nBindMBCount > 0)
        {
            InitExchangeMoney(Money_Type.MBbind, exchangeInfo.m_nBindMBCount, tempIndex);
            tempIndex++;
        }

        if (exchangeInfo.m_nGoldCoin > 0)
        {
            InitExchangeMoney(Money_Type.GoldCoin, exchangeInfo.m_nGoldCoin, tempIndex);
            tempIndex++;
        }



        for (int i = 0; i < exchangeInfo.m_ListRequestItem.Count; i++)
        {
            RewardItemElem info = exchangeInfo.m_ListRequestItem[i];

            // A null entry is skipped without taking a slot.
            if (info != null)
            {
                // Each list access checks both the length and the entry, so slot lists of
                // different sizes or with empty entries still work.
                if (tempIndex < m_ListItemRequest.Count && m_ListItemRequest[tempIndex] != null)
                {
                    m_ListItemRequest[tempIndex].gameObject.SetActive(true);
                    m_ListItemRequest[tempIndex].InitGlobItem(exchangeInfo.m_ListRequestItem[i].m_nItemID);
                }

                if (tempIndex < m_ListLabelItemCount.Count && m_ListLabelItemCount[tempIndex] != null)
                {
                    uint requestCount = 0;
                    // With no main player or inventory, the owned count stays 0 and the item reads
                    // as short.
                    if (mainPlayer != null && mainPlayer.RoleItem != null)
                    {
                        // 绑定的物品可以相加。
                        requestCount = mainPlayer.RoleItem.GetAllItemTotalCount(exchangeInfo.m_ListRequestItem[i].m_nItemID);
                    }

                    // Owning 3 of 5 shows the short tip with 3 and 5 and disables the button,
                    // while owning 5 or more shows the enough tip.
                    if (requestCount >= exchangeInfo.m_ListRequestItem[i].m_nCount)
                    {
                        m_ListLabelItemCount[tempIndex].text = SystemTips.GetTipsContent("DanceGroup_ShopItemEnough", string.Empty, requestCount.ToString(), exchangeInfo.m_ListRequestItem[i].m_nCount.ToString());
                    }
                    else
                    {
                        canExchage = false;
                        m_ListLabelItemCount[tempIndex].text = SystemTips.GetTipsContent("DanceGroup_ShopItemShort", string.Empty, requestCount.ToString(), exchangeInfo.m_ListRequestItem[i].m_nCount.ToString());
                    }
                }

                if (tempIndex < m_ListSpriteForbid.Count && m_ListSpriteForbid[tempIndex] != null)
                {
                    m_ListSpriteForbid[tempIndex].gameObject.SetActive(false);
                }

                tempIndex++;
            }
        }

        // 请求贡献。
         if (requestContribution > 0)
		 {
             if (tempIndex < m_ListItemRequest.Count && m_ListItemRequest[tempIndex] != null)
             {
                 m_ListItemRequest[tempIndex].gameObject.SetActive(true);
                 m_ListItemRequest[tempIndex].InitGlobItem(ItemNumerical_Type.Contribution, (int)requestContribution);
             }

             if (tempIndex < m_ListLabelItemCount.Count && m_ListLabelItemCount[tempIndex] != null)
             {
                 // Contribution is read from the player's dance group data, not from the
                 // inventory.
                 uint nContruction = MyDanceGroupData.m_MyContribution;
                 if (nContruction >= requestContribution)
                 {
                     m_ListLabelItemCount[tempIndex].text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_ShopItemEnough", string.Empty, nContruction.ToString(), requestContribution.ToString());
                 }
                 else
                 {
                     canExchage = false;
                     m_ListLabelItemCount[tempIndex].text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_ShopItemShort", string.Empty, nContruction.ToString(), requestContribution.ToString());
                 }
             }

             if (tempIndex < m_ListSpriteForbid.Count && m_ListSpriteForbid[tempIndex] != null)
             {
                 m_ListSpriteForbid[tempIndex].gameObject.SetActive(false);
            }

            tempIndex++;
        }

        // Slots not used above are hidden, and their forbid sprite is shown instead.
        for (int i = tempIndex; i < m_ListItemRequest.Count; i++)
        {
            m_ListItemRequest[i].gameObject.SetActive(false);
        }

        for (int i = tempIndex; i < m_ListSpriteForbid.Count; i++)
        {
            m_ListSpriteForbid[i].gameObject.SetActive(true);
        }
		
		
		// The tips object starts almost invisible. iTween then grows it to full scale after a 0.3
		// second delay over 0.5 seconds, and easeOutBack makes it overshoot slightly before
		// settling.
		m_GoTips.transform.localScale = new Vector3(0.001f, 0.001f, 1f);
        Hashtable optionHash = new Hashtable();
        optionHash.Add("delay", 0.3f);
        optionHash.Add("time", 0.5f);
        optionHash.Add("easetype", iTween.EaseType.easeOutBack);
        optionHash.Add("x", 1);
        optionHash.Add("y", 1);
        iTween.ScaleTo(m_GoTips,optionHash);

        // An item that is already owned can't be exchanged, even when every requirement is met.
        if (exchangeInfo.AlreadyHave)
        {
            canExchage = false;
        }

        // Reflects the item and contribution shortages and the ownership checks above, not the
        // money slots.
        m_BtnExchange.isEnabled = canExchage;

        UIUtils.LabelShow(m_LblLimit, limit);
    }

    /// <summary>
    /// Resets the panel to its empty state: the button is disabled, all slots and forbid sprites
    /// are hidden, and the tips object is shrunk so the next InitExchangeDetial can animate it
    /// again.
    /// </summary>
    public void ClearExchangeDetial()
    {
        m_LabelItemInfo.text = string.Empty;

        m_BtnExchange.isEnabled = false;

        m_ItemExchange.gameObject.SetActive(false);

        for (int i = 0; i < m_ListItemRequest.Count; i++)
        {
            m_ListItemRequest[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < m_ListSpriteForbid.Count; i++)
        {
            m_ListSpriteForbid[i].gameObject.SetActive(false);
        }
		
		m_GoTips.transform.localScale = new Vector3(0.001f, 0.001f, 1f);
		
    }

    /// <summary>
    /// Fills one money slot with the icon for its currency and a label comparing the player's
    /// balance with the price. A short balance only selects the short tip here, and payment is
    /// checked again by CheckMoney when exchanging.
    /// </summary>
    void InitExchangeMoney(Money_Type type, uint count, int tempIndex)
    {
        if (tempIndex < m_ListItemRequest.Count && m_ListItemRequest[tempIndex] != null)
        {
            m_ListItemRequest[tempIndex].gameObject.SetActive(true);
            if (type == Money_Type.MB)
            {
                m_ListItemRequest[tempIndex].InitMcoin((int)count);
            }
            else if (type == Money_Type.MBbind)
            {
                m_ListItemRequest[tempIndex].InitMbindcoin((int)count);
            }
            else if (type == Money_Type.GoldCoin)
            {
                m_ListItemRequest[tempIndex].InitMoney((int)count);
            }
        }

        if (tempIndex < m_ListLabelItemCount.Count && m_ListLabelItemCount[tempIndex] != null)
        {
            uint nHaveMoney = 0;

            // Without a main player or attributes, the balance is 0, so any positive price reads
            // as short.
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            if (mainPlayer != null && mainPlayer.RoleAttr != null)
            {
                if (type == Money_Type.MB)
                {
                    nHaveMoney = mainPlayer.RoleAttr.Pt;
                }
                else if (type == Money_Type.MBbind)
                {
                    nHaveMoney = mainPlayer.RoleAttr.PtBind;
                }
                else if (type == Money_Type.GoldCoin)
                {
                    nHaveMoney = mainPlayer.RoleAttr.Money;
                }
            }

            if (nHaveMoney >= count)
            {
                m_ListLabelItemCount[tempIndex].text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_ShopItemEnough", string.Empty, nHaveMoney.ToString(), count.ToString());
            }
            else
            {
                m_ListLabelItemCount[tempIndex].text = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("DanceGroup_ShopItemShort", string.Empty, nHaveMoney.ToString(), count.ToString());
            }
        }

        if (tempIndex < m_ListSpriteForbid.Count && m_ListSpriteForbid[tempIndex] != null)
        {
            m_ListSpriteForbid[tempIndex].gameObject.SetActive(false);
        }
    }

    //---------point-------begin---------兑换点----------------------
    void OnClickCloseBtn()
    {
        if(m_OnCloseCB != null)
        {
            m_OnCloseCB();
        }

        ClearExchangeDetial();

        this.gameObject.SetActive(false);
    }

    void OnClickExchangeBtn()
    {
        // With no exchange info set, clicking only logs. Otherwise the equip check and
        // confirmation flow starts.
        if(m_ExchangeInfo != null)
        {
            ExchangePoint();
        }else
        {
            Debug.Log("Exchange Item Error: Exchange Info is null!");
        }
    }

    //1.先判断需求装备是不是已经穿戴
    //2.再判断钱是否够
    void ExchangePoint()
    {
        if (m_ExchangeInfo == null)
        {
            Debug.LogError("DanceGroup_ShopExchangeDetial ExchangePoint m_ExchangeInfo is null.");
            return;
        }

        // A non-empty result means a required item is being worn, so only an OK box is shown and
        // the exchange goes no further.
        string sContent = GetItemEquipTips(m_ExchangeInfo.m_ListRequestItem);
        if(!string.IsNullOrEmpty(sContent))
        {
            // 提示装备的费用多。需要脱掉。
            TipsBoxMgr.ShowOKTipsBox(sContent, null);
        }else
        {
            // 提示兑换物品。
            sContent += GlobalFunc.GetExchangeTips(m_ExchangeInfo.m_ListRequestItem, m_ExchangeInfo.m_nGoldCoin, m_ExchangeInfo.m_nMBCount, m_ExchangeInfo.m_nBindMBCount, true);

            TipsBoxMgr.ShowYesNoTipsBox(sContent, CheckMoney, null);
        }
    }

    // 判断兑换条件的装备是否已穿上
    string GetItemEquipTips(List<RewardItemElem> itemList)
    {
        string sContent = null;

        CItemInfo itemInfo = null;

        int count = itemList.Count;
        for (int i = 0; i < count; i++)
        {
            RewardItemElem info = itemList[i];

            if (info != null)
            {
                itemInfo = ItemDataMgr.GetByID(info.m_nItemID);

                if (itemInfo != null)
                {
                    PlayerBase mainPlayer = CommonLogicData.MainPlayer;
                    if (mainPlayer != null && mainPlayer.RoleItem != null)
                    {
                        // The slot comes from the requested item's own data, so only the equipment
                        // in that position is compared.
                        CEquipItem curCloth = mainPlayer.RoleItem.GetCurrentEquip((ItemCloth_Type)(itemInfo.GetClothPos()));
                        if (curCloth != null && curCloth.ItemInfo != null)
                        {
                            if (curCloth.ItemInfo.m_nType == info.m_nItemID)
                            {
                                sContent = SystemTips.GetTipsContent("DanceGroup_ShopEquipItem", string.Empty, itemInfo.m_strName);
                                break;
                            }
                        }
                    }
                }
            }
        }

        return sContent;
    }


    /// <summary>
    /// Runs once payment passes, and the object argument is not used. StarShow also starts waiting
    /// for its exchange reply message from the server.
    /// </summary>
    void DoExchange(object ob)
    {
        if (m_CurMallType == MallType.DanceGroupMall)
        {
            GameMsg_C2S_DanceGroupShopExchange msg = new GameMsg_C2S_DanceGroupShopExchange();
            msg.m_nIndex = m_nExchangeIndex;
            NetworkMgr.SendMsg(msg);
        }
        else if (m_CurMallType == MallType.LanternMall)
        {
            GameMsg_C2S_ExchangeLanternItem msg = new GameMsg_C2S_ExchangeLanternItem();
            msg.m_nIndex = m_nExchangeIndex;
            NetworkMgr.SendMsg(msg);
        }
        else if(m_CurMallType == MallType.StarShow)
        {
            GameMsg_C2S_StarShow_ExchangeItem msg = new GameMsg_C2S_StarShow_ExchangeItem();
            msg.m_nIndex = m_nExchangeIndex;
            NetworkMgr.SendMsg(msg);

            LoveDance.Client.Logic.Loading.MsgWaitMgr.StartWaiting(NetWork.MsgID_GameMsg_S2C_StarShow_ExchangeItem);
        }
        else
        {
            if(ConfirmExchangeCB != null)
            {
                ConfirmExchangeCB.Invoke(m_nExchangeIndex);
            }
        }
    }

    /// <summary>
    /// Compares the price in MB, gold coin and bound MB with the player's matching balances, and
    /// PayUtility then calls RequestRecharge or DoExchange. Nothing happens without a main player
    /// and attributes.
    /// </summary>
    void CheckMoney()
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null && mainPlayer.RoleAttr != null)
        {
            PayInfo needPay = new PayInfo(m_ExchangeInfo.m_nMBCount, m_ExchangeInfo.m_nGoldCoin, m_ExchangeInfo.m_nBindMBCount);
            PayInfo havePay = new PayInfo(mainPlayer.RoleAttr.Pt, mainPlayer.RoleAttr.Money, mainPlayer.RoleAttr.PtBind);

            PayUtility.OnPayOff(needPay, havePay, RequestRecharge, DoExchange);
        }
    }

    // 这部分完全代码冗余，其实根本不需要再判断一次。
    // 而是应该直接用一个接口函数来检测合法性即可。
    void RequestRecharge()
    {
        string sContent = string.Empty;

        // Recharge is offered only when both the recharge function switch and the charge setting
        // are open. Otherwise the player only gets a not-enough-money notice.
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) && SystemSetting.IsOpenCharge())
        {
            sContent = SystemTips.GetTipsContent("DanceGroupShop_NotEnoughMB");
            string sMBName = SystemTips.GetTipsContent("Goods_Recharge");
            // The yes button is labeled with the recharge tip and leads to DoRecharge.
            TipsBoxMgr.ShowYesNoTipsBox(sContent, sMBName, DoRecharge, null);
        }
        else
        {
            sContent = SystemTips.GetTipsContent("DanceGroupShop_NotEnoughMoney");
            TipsBoxMgr.ShowOKTipsBox(sContent, null);
        }
    }

    // 直接调mainlogic的统一接口来做转换。
    void DoRecharge()
    {
        MainLogic.RequestRecharge();
    }
    //---------point-------end---------兑换点----------------------
}
