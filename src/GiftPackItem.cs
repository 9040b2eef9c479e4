/*
 * Renders one gift pack entry in the overlapped grid and handles its purchase. InitItem stores the
 * MsgGiftPackInfo, and both InitItem and RefreshItem draw it through Init. A buy click first
 * passes the recharge switches, then the age and spending limits in
 * GrowMonthCardData.m_SelfRechargeInfo for players who are not adults. A yes/no confirmation then
 * calls RequestBuy, which sends the order request and leaves the pack in
 * GiftPackData.m_CurGiftPackInfo for GiftPackControl's success handler.
 */
using UnityEngine;
using LoveDance.Client.Network.GiftPack;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.GiftPack;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.GrowMonthCard;

public class GiftPackItem : OverlappedItemBase {
    [SerializeField]
    MonthCard_RewardList m_RewardList;
    [SerializeField]
    UILabel m_TitleLabel;
    [SerializeField]
    UILabel m_TimeLabel;
    [SerializeField]
    UILabel m_CountLabel;
    [SerializeField]
    UILabel m_BuyBtnLabel;
    [SerializeField]
    UISprite m_PriceSprite;
    [SerializeField]
    UIImageButton m_BuyBtn;

    GiftPackControl m_Control;
    MsgGiftPackInfo m_GiftPackInfo;

	// Use this for initialization
    public override void InitItem(object data) {
        m_GiftPackInfo = data as MsgGiftPackInfo;
        Init();
    }

    public override void RefreshItem() {
        Init();
    }

    void Init() {
        UIUtils.LabelShow(m_TitleLabel, m_GiftPackInfo.strName);
        // nMoney is shown after integer division by 100, so 3000 shows as 30 and any remainder
        // under 100 is dropped. The limit checks and the confirmation text use the same
        // conversion.
        UIUtils.LabelShow(m_BuyBtnLabel, (m_GiftPackInfo.nMoney / 100).ToString()+"元");
        UIUtils.LabelShow(m_TimeLabel, SystemTips.GetTipsContent("GiftPack_Time", new object[] { m_GiftPackInfo.strEndTime }));
        UIUtils.LabelShow(m_CountLabel, SystemTips.GetTipsContent("GiftPack_Count", new object[] { m_GiftPackInfo.Num }));

        // Only colour types 1 to 3 set the price sprite. Any other value leaves whatever sprite
        // the item showed before, which matters when a grid item is refreshed with different data.
        switch (m_GiftPackInfo.nColourType) {
            case 1:
                UIUtils.SpriteShow(m_PriceSprite, "t_biaoqian_03");
                break;
            case 2:
                UIUtils.SpriteShow(m_PriceSprite, "t_biaoqian_04");
                break;
            case 3:
                UIUtils.SpriteShow(m_PriceSprite, "t_biaoqian_05");
                break;
            default:
                break;
        }

        // Packs with Num 0 get a disabled button, and GiftPackControl sorts them to the end of the
        // list.
        UIUtils.SetButtonEnable(m_BuyBtn,m_GiftPackInfo.Num > 0);

        m_RewardList.InitItemList(m_GiftPackInfo.m_RewardList);
    }

    public override void DestroyItem() {
       
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid) {
        m_Control = ctrl as GiftPackControl;
    }

    /// <summary>
    /// The checks run in order, and the first one that fails shows a single OK tip. When there is
    /// no recharge record, the under-age checks are skipped and the confirmation is shown directly.
    /// </summary>
    void OnClickBuy() {
        AntiAddictionRechargeInfo info = GrowMonthCardData.m_SelfRechargeInfo;
        if (!LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(
               LoveDance.Client.Common.FunctionSwitch.Recharge) || 
               !LoveDance.Client.Data.Setting.SystemSetting.IsOpenCharge())
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SpecialDiscount_ChargeNotOpen"), null);
            return;
        }
        else if (!GiftPackData.nIsDiscountGiftOpen) {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SpecialDiscount_PlatformNotOpen"), null);
            return;
        }

        if (info != null)
        {
            bool canRequestBuy = true;
            if (!info.m_bAdult)
            {
                Debug.Log("user is not adult and this time can pay: " + info.m_nSingleRecharge);
                Debug.Log("user is not adult and this month the user can  pay: " + info.m_nMonthlyRecharge);
                if (info.m_nAge < 8)
                {
                    string cantPayTips = SystemTips.GetTipsContent("AntiAddictionNew_CantRecharge");
                    TipsBoxMgr.ShowOKTipsBox(cantPayTips, null);
                    canRequestBuy = false;
                    return;
                }
                else
                {
                    // Limits are compared in whole units after dividing by 100. A single limit of
                    // 5000 against a pack of 3000 gives 50 against 30, so this check passes.
                    int giftMoney = m_GiftPackInfo.nMoney / 100;
                    int canPayMoneyThisTime = info.m_nSingleRecharge / 100;
                    if (canPayMoneyThisTime < giftMoney)
                    {
                        string cantPayThisTimeTips = SystemTips.GetTipsContent("AntiAddictionNew_OnceRechargeOver", new object[] { canPayMoneyThisTime });
                        TipsBoxMgr.ShowOKTipsBox(cantPayThisTimeTips, null);
                        canRequestBuy = false;
                        return;
                    }

                    int canPayMoneyThisMonth = info.m_nMonthlyRecharge / 100;
                    // A monthly value of 99 or less becomes 0 after the division and shows the
                    // limit-reached tip with the maximum, e.g. 20000 shows 200. A positive value
                    // below the pack price blocks without returning, and the false canRequestBuy
                    // then skips the confirmation. For example, 2000 against a 3000 pack gives 20
                    // < 30, and the tip is filled with (20000 - 2000) / 100 = 180 and 20.
                    if (canPayMoneyThisMonth > 0)
                    {
                        if (canPayMoneyThisMonth < giftMoney)
                        {
                            int cantPaytimeNumber = (info.m_nMonthlyMaxRecharge - info.m_nMonthlyRecharge) / 100;
                            string cantPayThisMonthTips = SystemTips.GetTipsContent("AntiAddictionNew_MonthlyRecharge", new object[] { cantPaytimeNumber, canPayMoneyThisMonth });
                            TipsBoxMgr.ShowOKTipsBox(cantPayThisMonthTips, null);
                            canRequestBuy = false;
                        }
                    }
                    else
                    {
                        string cantPayThisMonthTips = SystemTips.GetTipsContent("AntiAddictionNew_MonthlyRechargeOver", new object[] { info.m_nMonthlyMaxRecharge / 100 });
                        TipsBoxMgr.ShowOKTipsBox(cantPayThisMonthTips, null);
                        canRequestBuy = false;
                        return;
                    }
                }
            }
            if (canRequestBuy)
            {
                string strCost = (m_GiftPackInfo.nMoney / 100).ToString();
                string strTips = SystemTips.GetTipsContent("GiftPack_ConfirmBuy", new object[] { strCost, m_GiftPackInfo.strName });

                // The pack is bought only through RequestBuy, when the player answers yes.
                TipsBoxMgr.ShowYesNoTipsBox(strTips, RequestBuy, null);
            }
        }
        else if (info == null)
        {
            string strCost;
            string strTips;
            strCost = (m_GiftPackInfo.nMoney / 100).ToString();
            strTips = SystemTips.GetTipsContent("GiftPack_ConfirmBuy", new object[] { strCost, m_GiftPackInfo.strName });

            TipsBoxMgr.ShowYesNoTipsBox(strTips, RequestBuy, null);
        }
    }

    private void RequestBuy() {
        GiftPackLogic.RequestBuyGiftPackOrderId(m_GiftPackInfo.nIndex);
        Debug.Log("GiftPackItem_RequestBuyGiftPackOrderId_m_GiftPackInfo.nIndex: " + m_GiftPackInfo.nIndex);
        // The pack is stored so the success reply can find it; GiftPackControl shows its rewards
        // and then sets the field back to null.
        GiftPackData.m_CurGiftPackInfo = m_GiftPackInfo;
    }

}
