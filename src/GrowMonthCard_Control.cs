/*
 * Drives a grow month card panel. Start registers handlers for the server's info, open-success and
 * reward-success messages and for two failure messages. Each handler reads its values from the
 * static GrowMonthCardData and never from the message it is passed. The info handler refreshes
 * labels, tip objects and button states. The claim click sends its request directly, while the
 * open click first runs a chain of recharge checks and then shows a Yes/No box whose confirm
 * callback sends the order request; success handlers then fill a reward window from the configured
 * open or daily amounts.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.GrowMonthCard;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.GrowMonthCard;
using LoveDance.Client.Network.SystemSetting;
using UnityEngine;
using LoveDance.Client.Logic.Reward;

public class GrowMonthCard_Control : NetMonoBehaviour 
{
    [SerializeField]
    private UILabel m_lblExpriyDate;

    [SerializeField]
    private UILabel m_lblButtonText;

    [SerializeField]
    private UIImageButton m_btnDredge;

    [SerializeField]
    private UILabel m_lblGetButtonText;

    [SerializeField]
    private UIImageButton m_btnGetBindintgMCoin;

    [SerializeField]
    private Glob_HelpCtrl m_HelpCtrl;

    [SerializeField]
    private MonthCard_RewardList m_RewardList;

    [SerializeField]
    private UILabel m_OpenMbCount;
    [SerializeField]
    private UILabel m_OpenVipCount;
    [SerializeField]
    private UILabel m_DailyMbCount;
    [SerializeField]
    private UILabel m_DailyVipCount;
    [SerializeField]
    private UILabel m_BuyCount;
    [SerializeField]
    private GameObject m_OpenTips;
    [SerializeField]
    private GameObject m_NotOpenTips;

    // Use this for initialization
    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetGrowMonthCardInfoResult, OnGetGrowMonthCardInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenGrowMonthCardSuc, OnOpenGrowMonthCardSuc);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetGrowMonthCardRewardSuc, OnGetGrowMonthCardRewardSuc);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenGrowMonthCardFail, ShowError);
        // Both failure message types go to ShowError, which ignores the message and reads the
        // error code from GrowMonthCardData.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetGrowMonthCardRewardFail, ShowError);
    }

    void OnGetGrowMonthCardInfo(GameMsgBase msg)
    {
        onUpateMonthCardUI();
    }

    void InitItemList()
    {
        UIUtils.LabelShow(m_OpenMbCount, GrowMonthCardData.nOpenMBillReward);
        UIUtils.LabelShow(m_OpenVipCount, GrowMonthCardData.nOpenVIPBillReward);
        UIUtils.LabelShow(m_DailyMbCount, GrowMonthCardData.nEveryDayMBillReward);
        UIUtils.LabelShow(m_DailyVipCount, GrowMonthCardData.nEveryDayVIPBillReward);
    }

    /// <summary>
    /// Rebuilds the panel from GrowMonthCardData. The expiry label and the open/not-open tip
    /// objects follow isbBuy; then the remaining purchase count, the reward amounts and the button
    /// states are refreshed, in that order.
    /// </summary>
    void onUpateMonthCardUI()
    {
        if (!GrowMonthCardData.isbBuy)
        {
            m_lblExpriyDate.text = SystemTips.GetTipsContent("MonthCard_Unopen");
            UIUtils.SetActive(m_OpenTips, false);
            UIUtils.SetActive(m_NotOpenTips , true);
        }
        else
        {
            UIUtils.SetActive(m_OpenTips, true);
            UIUtils.SetActive(m_NotOpenTips, false);
            // Shows nDay inside fixed Chinese text for the days remaining rather than a tip
            // lookup.
            m_lblExpriyDate.text = "剩余" + GrowMonthCardData.nDay.ToString() + "天";            
        }

        // Remaining purchases are max minus used: nMaxBuyNum 3 and nUseBuyNum 1 give 2.
        int count = GrowMonthCardData.nMaxBuyNum - GrowMonthCardData.nUseBuyNum;
        UIUtils.LabelShow(m_BuyCount, SystemTips.GetTipsContent("GrowMonthCard_BuyCount", count));
        InitItemList();
        UpdateButtonState();
    }

    /// <summary>
    /// Before purchase the open button is enabled and the claim button disabled. After purchase the
    /// open button follows the remaining purchase count and the claim button follows
    /// isToDayGetReward.
    /// </summary>
    void UpdateButtonState()
    {
        if (!GrowMonthCardData.isbBuy)
        {
            UIUtils.SetEnable(m_btnDredge,true);
            UIUtils.SetEnable(m_btnGetBindintgMCoin, false);
            m_lblButtonText.text = SystemTips.GetTipsContent("MonthCard_Open");
            m_lblGetButtonText.text = SystemTips.GetTipsContent("MonthCard_GetReward");
        }
        else
        {
            // Used equal to max disables the open button, and used below max offers a renewal. If
            // used is above max, neither branch runs, so the open button and its label keep
            // whatever they last showed.
            if(GrowMonthCardData.nUseBuyNum == GrowMonthCardData.nMaxBuyNum)
            {
                UIUtils.SetEnable(m_btnDredge, false);
                m_lblButtonText.text = SystemTips.GetTipsContent("MonthCard_Opened");
            }
            else if (GrowMonthCardData.nUseBuyNum < GrowMonthCardData.nMaxBuyNum)
            {
                UIUtils.SetEnable(m_btnDredge, true);
                m_lblButtonText.text = SystemTips.GetTipsContent("MonthCard_Renew");
            }

            if(GrowMonthCardData.isToDayGetReward)
            {     
                UIUtils.SetEnable(m_btnGetBindintgMCoin, false);
                m_lblGetButtonText.text = SystemTips.GetTipsContent("MonthCard_isGet");
            }
            else
            {
                UIUtils.SetEnable(m_btnGetBindintgMCoin, true);
                m_lblGetButtonText.text = SystemTips.GetTipsContent("MonthCard_GetReward");
            }
        }
    }

    /// <summary>
    /// Runs checks in order and stops at the first failure, each failure showing an OK tip. The
    /// order is the recharge function switch and charge setting, then the platform open flag, then
    /// age and spending limits for a non-adult m_SelfRechargeInfo. With no recharge info, the limit
    /// checks are skipped and the confirmation is shown directly.
    /// </summary>
    void OnClickOpen()
    {
        AntiAddictionRechargeInfo rechargeInfo = GrowMonthCardData.m_SelfRechargeInfo;
        // 检测充值功能开关
        bool rechargeswitch = SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge);
        if (!rechargeswitch || !SystemSetting.IsOpenCharge())
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SpecialDiscount_ChargeNotOpen"));
            return;
        }
        if (!GrowMonthCardData.nIsGrowMonthCardOpen)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SpecialDiscount_PlatformNotOpen"));
            return;
        }
        if (rechargeInfo != null)
        {
            bool rechargeResult = true;
            if (!rechargeInfo.m_bAdult)   //是否是成年人，没有认证则要走这段逻辑
            {
                Debug.Log("user is not adult and this time can pay: " + rechargeInfo.m_nSingleRecharge);
                Debug.Log("user is not adult and this month the user can  pay: " + rechargeInfo.m_nMonthlyRecharge);
                // A non-adult whose m_nAge is below 8 is refused outright.
                if (rechargeInfo.m_nAge < 8)
                {
                    string strErrorMsg = SystemTips.GetTipsContent("AntiAddictionNew_CantRecharge");
                    TipsBoxMgr.ShowOKTipsBox(strErrorMsg);
                    rechargeResult = false;
                    return;
                }
                else
                {
                    // Amounts are divided by 100 with integer division before comparing, so
                    // remainders are dropped. For example, nPrice 3000 gives 30, and
                    // m_nSingleRecharge 2999 gives 29, which is below 30 and refuses the purchase.
                    int price = GrowMonthCardData.nPrice / 100;
                    int OnceRecharge = rechargeInfo.m_nSingleRecharge / 100;
                    if (OnceRecharge < price)   //使用单笔额度上限
                    {
                        string strTips = SystemTips.GetTipsContent("AntiAddictionNew_OnceRechargeOver", OnceRecharge);
                        TipsBoxMgr.ShowOKTipsBox(strTips);
                        rechargeResult = false;
                        return;
                    }
                    //检测用户当月的充值情况，如果当月充值已经超过限额，则不让充值。
                    int MonthRecharge = rechargeInfo.m_nMonthlyRecharge / 100;
                    // An m_nMonthlyRecharge of 99 or less divides to 0 and shows the monthly-over
                    // tip with m_nMonthlyMaxRecharge / 100. A positive value below the price shows
                    // the gap: with price 30, m_nMonthlyRecharge 2000 gives 20, which is below 30,
                    // and max 40000 gives left (40000 - 2000) / 100 = 380.
                    if (MonthRecharge > 0)  //如果还没有超过每月的充值限额
                    {
                        if (MonthRecharge < price)
                        {
                            int left = (rechargeInfo.m_nMonthlyMaxRecharge - rechargeInfo.m_nMonthlyRecharge) / 100;
                            string strTips = SystemTips.GetTipsContent("AntiAddictionNew_MonthlyRecharge", left, MonthRecharge);
                            TipsBoxMgr.ShowOKTipsBox(strTips);
                            rechargeResult = false;
                            return;
                        }
                    }
                    else
                    {
                        string strErrorMsg = SystemTips.GetTipsContent("AntiAddictionNew_MonthlyRechargeOver", rechargeInfo.m_nMonthlyMaxRecharge / 100);
                        TipsBoxMgr.ShowOKTipsBox(strErrorMsg);
                        rechargeResult = false;
                        return;
                    }
                }
            }
            // Reaching here means none of the checks above returned. The confirmation shows nPrice
            // / 100, and confirming calls RequestGrowMonthCardOrderId.
            if (rechargeResult)
            {
                string price = (GrowMonthCardData.nPrice /100).ToString();
                string strTips = SystemTips.GetTipsContent("GrowMonthCard_ConfirmOpen",price);
                TipsBoxMgr.ShowYesNoTipsBox(strTips, RequestGrowMonthCardOrderId);
            }
        }
        else if (rechargeInfo == null)
        {   
            string price = (GrowMonthCardData.nPrice / 100).ToString();
            string strTips = SystemTips.GetTipsContent("GrowMonthCard_ConfirmOpen", price);
            TipsBoxMgr.ShowYesNoTipsBox(strTips, RequestGrowMonthCardOrderId);
        }     
    }

    /// <summary>
    /// Sends only the order-id request and starts no reply wait; the open success and fail handlers
    /// are the ones registered in Start.
    /// </summary>
    void RequestGrowMonthCardOrderId()
    {
        GameMsg_C2S_BuyGrowMonthCardOrderId msg = new GameMsg_C2S_BuyGrowMonthCardOrderId();
        NetworkMgr.SendMsg(msg);
    }

    /// <summary>
    /// Reward window contents come from the configured open amounts, not from the message:
    /// nOpenMBillReward as MBCoin and nOpenVIPBillReward as VipGrowth.
    /// </summary>
    void OnOpenGrowMonthCardSuc(GameMsgBase msg)
    {
        NumericalInfoImpl numInfo1 = new NumericalInfoImpl(ItemNumerical_Type.MBCoin, GrowMonthCardData.nOpenMBillReward);
        NumericalInfoImpl numInfo2 = new NumericalInfoImpl(ItemNumerical_Type.VipGrowth, GrowMonthCardData.nOpenVIPBillReward);

        List<object> param = new List<object> { numInfo1 , numInfo2 };
        RewardWithVipWndParam newParm;

        newParm = CommonFunc.GetShowRewardData(param);

        newParm.m_strContent = SystemTips.GetTipsContent("GrowMonthCard_OpenSuc");
        newParm.m_nGetRewardFrom = 24;
        UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, newParm);
    }

    /// <summary>
    /// Builds the same reward window as OnOpenGrowMonthCardSuc, but from the every-day amounts and
    /// with a different content tip and source value.
    /// </summary>
    void OnGetGrowMonthCardRewardSuc(GameMsgBase msg)
    {
        NumericalInfoImpl numInfo1 = new NumericalInfoImpl(ItemNumerical_Type.MBCoin, GrowMonthCardData.nEveryDayMBillReward);
        NumericalInfoImpl numInfo2 = new NumericalInfoImpl(ItemNumerical_Type.VipGrowth, GrowMonthCardData.nEveryDayVIPBillReward);

        List<object> param = new List<object> { numInfo1, numInfo2 };
        RewardWithVipWndParam newParm;

        newParm = CommonFunc.GetShowRewardData(param);

        newParm.m_strContent = SystemTips.GetTipsContent("GrowMonthCard_GetRewardContent");
        newParm.m_nGetRewardFrom = 25;
        UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, newParm);
    }

    void ShowError(GameMsgBase msg)
    {
        string strTips = string.Empty ;
        // Maps m_errorTypes 0 to 3 to tip keys; any other value selects no key before the box is
        // shown and the text is logged.
        if (GrowMonthCardData.m_errorTypes == 0)
        {
            strTips = SystemTips.GetTipsContent("EGrowMonthCardMsgError_Success");
        }
        else if (GrowMonthCardData.m_errorTypes == 1)
        {
            strTips = SystemTips.GetTipsContent("EGrowMonthCardMsgError_ConfigNot");
        }
        else if (GrowMonthCardData.m_errorTypes == 2)
        {
            strTips = SystemTips.GetTipsContent("EGrowMonthCardMsgError_isTodayReward");
        }
        else if (GrowMonthCardData.m_errorTypes == 3)
        {
            strTips = SystemTips.GetTipsContent("EGrowMonthCardMsgError_NotOpen");
        }

        TipsBoxMgr.ShowOKTipsBox(strTips);
        Debug.Log("GrowMonthCard_Control_ShowError_strTips: " + strTips);
    }

    /// <summary>
    /// Sends the daily claim request; success and failure come back through
    /// OnGetGrowMonthCardRewardSuc and ShowError.
    /// </summary>
    void OnClickGetReward()
    {
        GameMsg_C2S_GetGrowMonthCardReward msg = new GameMsg_C2S_GetGrowMonthCardReward();
        NetworkMgr.SendMsg(msg);
    }
}
