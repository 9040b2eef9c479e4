using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Mall;

/// <summary>
/// The child shop (ui_childshop): the children's goods of the mall (ChildShopData, filled from the
/// mall's goods messages), the good picked, and buying it with the money the player holds. When
/// the goods have not come yet it asks the server for the children's goods and shows them once
/// they arrive.
/// </summary>
public class ChildShopCtrl : UIWnd
{
    [SerializeField]
    private OverlappedGrid m_GoodsGrid = null;

    [SerializeField]
    private UILabel m_LabelChoosed = null;

    private GoodsType m_CurGoodsType = GoodsType.ChildAll;
    private ChildShopItem m_ChoosedItem = null;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_childshop; }
    }

    protected override void Awake()
    {
        base.Awake();
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AllMallGoodsInfo, OnAllMallGoodsInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MALL_BUYRESULT, OnBuyResult);
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if (ChildShopData.IsChildGoodsLoaded)
        {
            RefreshGoods();
        }
        else
        {
            GameMsg_C2S_MallGoodsInfo msg = new GameMsg_C2S_MallGoodsInfo();
            msg.nGoodType = (int)GoodsType.ChildAll;
            NetworkMgr.SendMsg(msg);
        }
    }

    /// <summary>
    /// Shows the goods of the current type, all currencies.
    /// </summary>
    public void RefreshGoods()
    {
        if (m_GoodsGrid != null)
        {
            List<MallGood> goods = ChildShopData.GetGoodsListByTypeArray(new GoodsType[] { m_CurGoodsType }, GoodsCoinCategory.ALL);
            m_GoodsGrid.RefreshGrid<MallGood>(goods, this);
        }
    }

    public void ClickItemRes(ChildShopItem item)
    {
        m_ChoosedItem = item;
        MallGood good = item != null ? item.MallGoodInfo : null;
        m_LabelChoosed.LabelShow(good != null && good.m_ItemInfo != null ? good.m_ItemInfo.m_strName : string.Empty);
    }

    // No first-commit message or window carries a wished-for good, so a wish goes nowhere.
    public void DesireMallGoods(ChildShopItem item)
    {
    }

    /// <summary>
    /// Buying takes the good's price in its currency: too little MB offers a recharge (the store,
    /// which answers unpaid here), too little of another currency tells so.
    /// </summary>
    public void BuyMallGoods(ChildShopItem item)
    {
        MallGood good = item != null ? item.MallGoodInfo : null;
        PlayerBase player = CommonLogicData.MainPlayer;
        if (good == null || player == null || player.RoleAttr == null)
        {
            return;
        }

        m_ChoosedItem = item;
        byte moneyType = (byte)PayTypeToMoneyType((Pay_Type)good.m_nPayType);
        PayUtility.CheckMoneyNoTranslate(moneyType, player.RoleAttr, good.ShowPrice,
            RequestRecharge, OnMoneyEnough, "ChildShop_NotEnoughMBbind", "ChildShop_NotEnoughGoldCoin");
    }

    void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }

    private static Money_Type PayTypeToMoneyType(Pay_Type payType)
    {
        switch (payType)
        {
            case Pay_Type.MBbind:
                return Money_Type.MBbind;
            case Pay_Type.GlodCoin:
                return Money_Type.GoldCoin;
            default:
                return Money_Type.MB;
        }
    }

    private void RequestRecharge()
    {
        TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Goods_NotEnoughMB"), SystemTips.GetTipsContent("Goods_Recharge"), DoRecharge, null);
    }

    private void DoRecharge()
    {
        MainLogic.RequestRecharge();
    }

    // The mall's buy answer tells a refusal.
    private void OnMoneyEnough()
    {
        GameMsg_C2S_MallBuy msg = new GameMsg_C2S_MallBuy();
        msg.m_nType = m_ChoosedItem.MallGoodInfo.m_nType;
        msg.m_nPayType = m_ChoosedItem.MallGoodInfo.m_nPayType;
        NetworkMgr.SendMsg(msg);
    }

    private void OnAllMallGoodsInfo(GameMsgBase msg)
    {
        if (ChildShopData.IsChildGoodsLoaded)
        {
            RefreshGoods();
        }
    }

    private void OnBuyResult(GameMsgBase msg)
    {
        GameMsg_S2C_MallMallBuyResult res = msg as GameMsg_S2C_MallMallBuyResult;
        if (res != null && res.nResult != 0)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Mall_BuyError_" + res.nResult));
        }
    }
}
