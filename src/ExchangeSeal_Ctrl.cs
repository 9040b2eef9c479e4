/*
 * Window that shows the exchange seal activity info held in AllActivityData. On show it fills the
 * title, content, reminder text and reward list, then clears the shared info. On close it
 * broadcasts the guide-arrow message before hiding.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using UnityEngine;

public class ExchangeSeal_Ctrl : UIWnd
{
    [SerializeField]
    private UILabel m_Title;
    [SerializeField]
    private UILabel m_Content;
    [SerializeField]
    private UILabel m_Remind;
    [SerializeField]
    private RewardUI_RewardList m_RewardList;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_exchangeseal;
        }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        InitInfo();
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

    private void InitInfo()
    {
        ExchangeSealInfo mStrSealInfo = AllActivityData.m_ExchangeSealInfo;
        // With no reward entries, the labels and the list are left as they were.
        if (mStrSealInfo.mListRewardElem.Count > 0)
        {
            m_Title.text = mStrSealInfo.mTitle;
            m_Content.text = mStrSealInfo.mContent;
            m_Remind.text = SystemTips.GetTipsContent("ExchangeSeal_Rewind");
            // The rewards are copied into a new list, so the list UI does not share the list held
            // by the info that is cleared on the next line.
            InitRewardItemList(new List<RewardItemElem>(mStrSealInfo.mListRewardElem)); //初始化奖励列表
            mStrSealInfo.ClearData(); //初始化之后就清除掉
        }
    }

    private void InitRewardItemList(List<RewardItemElem> itemList) //初始化奖励列表
    {
        m_RewardList.InitItemList(itemList, 0, 0);
    }

    void OnClickCloseBtn()
    {
        Messenger.Broadcast("NewGuide_ShowGuideArrow", MessengerMode.DONT_REQUIRE_LISTENER); //关闭界面后显示下级界面的引导手指
        UIMgr.HideUI(UIID);
    }
}
