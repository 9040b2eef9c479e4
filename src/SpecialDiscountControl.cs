/*
 * Runs the special discount window and its four tabs. OnShowWnd builds the tab-to-handler table,
 * shows the tabs, selects the month card tab, and refreshes the tab badges and the one-yuan label;
 * OnCheckTab then dispatches through the table. The month card and gift pack handlers swap between
 * two pages, request fresh data and record the current tab. The one-yuan and love fund handlers
 * open other windows and leave the current tab unchanged. Reward-related server replies registered
 * in Start refresh the badges and label again.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.MonthCard;
using LoveDance.Client.Logic.GrowMonthCard;
using LoveDance.Client.Logic.OneYuan;
using LoveDance.Client.Network.OneYuan;
using System.Collections.Generic;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Logic.LoveFund;
using LoveDance.Client.Logic.GiftPack;

public class SpecialDiscountControl : UIMenuWnd
{
    #region vars
    [SerializeField]
    SpecialDiscountTabItem[] m_Tabs;
    [SerializeField]
    UIGrid m_GridTab;
    [SerializeField]
    Glob_HelpCtrl m_HelpCtrl;

    [SerializeField]
    GameObject m_MonthCardPage;
    [SerializeField]
    MonthCard_Control m_MonthCardControl;
    [SerializeField]
    GrowMonthCard_Control m_GrowMonthCardControl;

    [SerializeField]
    GiftPackControl m_GiftPackControl;
    [SerializeField]
    GameObject m_GiftPackPage;
    [SerializeField]
    UICheckboxExtern m_MonthCardCheckbox;
    [SerializeField]
    UICheckboxExtern m_GiftPackCheckbox;
    [SerializeField]
    UILabel m_lblOneYuanPay;
    #endregion

    Dictionary<SpecialDiscountTabType, Callback> m_TableHandleDic;
    SpecialDiscountTabType m_CurTabType;

    #region UIMenuWnd
    public override UIFlag UIID
    {
        get { return UIFlag.ui_special_discount; }
    }
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        // The table must exist before InitTab runs, because InitTab selects the month card through
        // OnCheckTab, which does nothing while the table is null.
        RegistTableHandle();
        InitTab();
        RefreshUI();

        // With this switch on, the month card control and the tabs at indexes 2 and 3 are hidden,
        // so m_Tabs needs at least four entries.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.HideForIos))
        {
            UIUtils.SetActive<MonthCard_Control>(m_MonthCardControl, false);
            UIUtils.SetActive<SpecialDiscountTabItem>(m_Tabs[2], false);
            UIUtils.SetActive<SpecialDiscountTabItem>(m_Tabs[3], false);
        }
    }
    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }
    public override void OnRefreshWnd()
    {
        base.OnRefreshWnd();
        RefreshUI();
    }
    #endregion

    void Start()
    {
        // All six replies only refresh the badges and the label; none of them reloads a page.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc, OnGetReward);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetGrowMonthCardRewardSuc, OnGetReward);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UnitaryBuy_BuyRes, OnGetReward);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestInvestResult, OnGetReward);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateRewardState, OnGetReward);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetInvestmentRewardResult, OnGetReward);
    }

    private void OnGetReward(GameMsgBase msg)
    {
        RefreshUI();
    }

    private void RefreshUI()
    {
        // The month card badge covers both cards and shows when either one reports something to
        // show.
        RefreshTabTips(SpecialDiscountTabType.MonthCard, (MonthCardData.IsShow() || GrowMonthCardData.IsShow()));
        RefreshTabTips(SpecialDiscountTabType.LoveFund, LoveFundData.IsShow());
        UIUtils.LabelShow(m_lblOneYuanPay, GetOneYuanPayText());
    }

    public void OnCheckTab(SpecialDiscountTabType tabType)
    {
        // Selecting the tab that is already current does nothing, and so does a type without a
        // handler, such as None.
        if(m_CurTabType != tabType
            && m_TableHandleDic!= null 
            && m_TableHandleDic.ContainsKey(tabType))
        {
            m_TableHandleDic[tabType]();
        }
    }

    private string GetOneYuanPayText()
    {
        string strTemp = null;
        // None and One share the same text; any other type returns null.
        if (OneYuanData.OneYuanType == EUnitaryType.eUnitaryType_None ||
            OneYuanData.OneYuanType == EUnitaryType.eUnitaryType_One)
        {
            strTemp = "一元购";
        }
        else if(OneYuanData.OneYuanType == EUnitaryType.eUnitaryType_Three)
        {
            strTemp = "三元购";
        }
        return strTemp;
    }

    private void RefreshTabTips(SpecialDiscountTabType tabType, bool isShow)
    {
        SpecialDiscountTabItem tab = null;
        for(int i = 0; i < m_Tabs.Length; i++)
        {
            tab = m_Tabs[i];
            // Only the first tab of the given type gets the badge, and null entries are skipped.
            if(tab != null 
                && tab.TabType == tabType)
            {
                tab.SetTips(isShow);
                break;
            }
        }
    }

    #region private
    private void RegistTableHandle()
    {
        m_TableHandleDic = new Dictionary<SpecialDiscountTabType, Callback>();
        m_TableHandleDic.Add(SpecialDiscountTabType.MonthCard, OnCheckMonthCard);
        m_TableHandleDic.Add(SpecialDiscountTabType.GiftPack, OnCheckGiftPack);
        m_TableHandleDic.Add(SpecialDiscountTabType.OneYuan, OnCheckOneYuanPay);
        m_TableHandleDic.Add(SpecialDiscountTabType.LoveFund, OnCheckLoveFund);
    }

    private void OnCheckMonthCard()
    {
        UIUtils.SetActive(m_GiftPackPage, false);
        UIUtils.SetActive(m_MonthCardPage, true);
        MonthCardLogic.RequestGetMonthCardInfo();
        GrowMonthCardLogic.RequestGetGrowMonthCardInfo();
        // Because the current tab is recorded here, a second click on this tab is ignored by
        // OnCheckTab.
        m_CurTabType = SpecialDiscountTabType.MonthCard;
    }

    private void OnCheckGiftPack()
    {
        // Uses the same two recharge checks as GiftPackItem.OnClickBuy. On failure the checkboxes
        // are set back to the month card through CheckedWithoutSendMsg, while the month card page
        // stays visible and m_CurTabType is not changed.
        if (!SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge)
            || !LoveDance.Client.Data.Setting.SystemSetting.IsOpenCharge())
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SpecialDiscount_ChargeNotOpen"), null);
            m_MonthCardCheckbox.CheckedWithoutSendMsg = true;
            m_GiftPackCheckbox.CheckedWithoutSendMsg = false;
        }
        else if (!LoveDance.Client.Logic.GiftPack.GiftPackData.nIsDiscountGiftOpen)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SpecialDiscount_PlatformNotOpen"), null);
            m_MonthCardCheckbox.CheckedWithoutSendMsg = true;
            m_GiftPackCheckbox.CheckedWithoutSendMsg = false;
        }
        else
        {
            UIUtils.SetActive(m_MonthCardPage, false);
            UIUtils.SetActive(m_GiftPackPage, true);
            // GiftPackControl rebuilds its grid when the gift pack configuration reply arrives.
            GiftPackLogic.RequestGetGiftPackInfo();
            m_CurTabType = SpecialDiscountTabType.GiftPack;
        }
    }

    private void OnCheckOneYuanPay()
    {
        Debug.Log("SystemManager.SysMgr.GetFunctionState(FunctionSwitch.OneYuan): " + SystemManager.SysMgr.GetFunctionState(FunctionSwitch.OneYuan));
        Debug.Log("OneYuanData.IsShowIcon(): " + OneYuanData.IsShowIcon());
        Debug.Log("NewGuideData.GetUnlockState(UnlockFuncType.OneYuan): " + NewGuideData.GetUnlockState(UnlockFuncType.OneYuan));

        // This handler never sets m_CurTabType, so the tab can be chosen again and again. The
        // one-yuan window opens only when the switch and the guide unlock are both on and
        // OneYuanData.IsShowIcon() is true.
        if (!SystemManager.SysMgr.GetFunctionState(FunctionSwitch.OneYuan)
            || !NewGuideData.GetUnlockState(UnlockFuncType.OneYuan))
        {
            ShowErrorTips();
        }
        else if (!OneYuanData.IsShowIcon()) {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("OneYuan_HasAllBuy"), null);
        }
        else
        {
            UIMgr.ShowUISync(UIFlag.ui_oneyuan, UIFlag.ui_special_discount);
        }
    }

    private void OnCheckLoveFund()
    {
        //平台关了，就不跳了
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.LoveFund)
            && LoveFundData.IsPlatformOpen
            && !LoveFundData.HasAllReward
            && NewGuideData.GetUnlockState(UnlockFuncType.LoveFund))
        {
            UIMgr.ShowUISync(UIFlag.ui_lovefund, UIFlag.ui_special_discount);
        }
        else
        {
            ShowErrorTips();
        }
    }

    private void ShowErrorTips()
    {
        string message = SystemTips.GetTipsContent("Jump_Error");
        TipsBoxControl.ShowOKTipsBox(message, null);
    }

    private void InitTab()
    {
        List<SpecialDiscountTabType> typeList = new List<SpecialDiscountTabType>();
        typeList.Add(SpecialDiscountTabType.MonthCard);
        typeList.Add(SpecialDiscountTabType.GiftPack);
        typeList.Add(SpecialDiscountTabType.OneYuan);
        typeList.Add(SpecialDiscountTabType.LoveFund);
        // Tabs whose type is in the list are shown and the rest are hidden, and then the grid is
        // repositioned.
        if (m_Tabs != null)
        {
            SpecialDiscountTabItem tab = null;
            for (int i = 0; i < m_Tabs.Length; i++)
            {
                tab = m_Tabs[i];
                UIUtils.SetActive<SpecialDiscountTabItem>(tab, typeList.Contains(tab.TabType));
            }
            if (m_GridTab != null)
            {
                m_GridTab.Reposition();
            }
        }
        // The month card checkbox is set directly, and OnCheckTab then loads the month card page.
        m_MonthCardCheckbox.CheckedInstantly = true;
        OnCheckTab(SpecialDiscountTabType.MonthCard);
    }

    private void OnClickClose()
    {
        ClearData();
        UIMgr.CloseUI(this);
    }

    private void ClearData()
    {
        // Resetting to None lets the next InitTab select the month card again, since OnCheckTab
        // skips the current tab.
        m_CurTabType = SpecialDiscountTabType.None;
        m_TableHandleDic = null;
    }

    public void OnClickHelp()
    {
        if (m_HelpCtrl != null)
        {
            UIUtils.SetActive(m_HelpCtrl, true);
            string title = SystemTips.GetTipsContent("SpecialDiscount_HelpTitle");
            string content = SystemTips.GetTipsContent("SpecialDiscount_HelpContent");
            m_HelpCtrl.SetHelp(title, content);
            m_HelpCtrl.Show();
        }
    }
    #endregion
}
