/*
 * Controls one day's entry in the comeback sign-in list. InitItem takes a ComebackInfo, keeps its
 * reward list and day number, and registers the entry in ComebackData under that day. RefreshItem
 * then reads the day's sign-in state from ComebackData to set the button and label, and refills a
 * paged grid of ComebackRewardItem cells. Clicks on cells, previews and sign-in are forwarded to
 * the MiShuUI_Control received through SetOverlappedItemCtrl, which must arrive before InitItem
 * for the cache clearing in RefreshRewardGrid to reach it.
 */
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MiShu;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Data.Tips;
using UnityEngine;

/// <summary>
/// 召回奖励界面控制
/// </summary>
public class ComebackItem : OverlappedItemBase
{
    [SerializeField]
    private UILabel m_Describe;
    [SerializeField]
    private OverlappedGrid m_RewardOverlapped;
    [SerializeField]
    private UIImageButton m_SignInButton;
    [SerializeField]
    private UILabel m_SignLabel;
    
    /// <summary>
    /// Day number taken from ComebackInfo.m_Day. It is the key used with ComebackData and in the
    /// sign-in request.
    /// </summary>
    public ushort m_Days;
    public SigninState m_SigninState = SigninState.None;

    protected MiShuUI_Control m_MiShuCtrl;
    private List<RewardItemElem> m_RewardList;

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_MiShuCtrl = ctrl as MiShuUI_Control;
    }

    /// <summary>
    /// 刷阿新Item
    /// </summary>
    public override void RefreshItem()
    {
        // The state is looked up by day each time, so a call to RefreshItem picks up any sign-in
        // recorded in ComebackData since the last draw.
        SigninState state = ComebackData.GetSigninState(m_Days);
        SetSignInState(state);
        RefreshRewardGrid();
    }

    public override void DestroyItem()
    {
      
    }

    public override void InitItem(object data)
    {
        ComebackInfo tempData = data as ComebackInfo;
        if (tempData != null)
        {
            m_RewardList = tempData.m_RewardList;
            m_Days = tempData.m_Day;
            // The label shows the day count followed by the character for "day".
            m_Describe.LabelShow(m_Days + "天");
            // Registers this entry under its day. Each InitItem call registers again.
            ComebackData.AddComebackItem(m_Days, this);
        }
        // Runs even when data is not a ComebackInfo, redrawing with whatever day and rewards were
        // set before.
        RefreshItem();
    }
    /// <summary>
    /// 清除数据
    /// </summary>
    public void ClearData()
    {
        ClearRewardItems();
        m_RewardList = null;
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    private void RefreshRewardGrid()
    {
        if (m_RewardOverlapped != null && m_RewardList != null)
        {
            // Passes this entry as the controller, which each ComebackRewardItem picks up as its
            // ComebackItem in SetOverlappedItemCtrl. The controller's reward cache is cleared
            // after every refill.
            m_RewardOverlapped.RefreshGrid(m_RewardList, this, null);
            ClearRewardItemCache();
        }
    }

    /// <summary>
    /// 清楚奖励缓存
    /// </summary>
    private void ClearRewardItemCache()
    {
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.ClearRewardItemCache();
        }
    }
    /// <summary>
    /// 设置RewardState
    /// </summary>
    /// <param name="tempRewardItem"></param>
    public void SetButtonState(ComebackRewardItem tempRewardItem)
    {
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.SetButtonState(tempRewardItem);
        }
    }
    /// <summary>
    /// 设置签到状态
    /// </summary>
    /// <param name="state"></param>
    public void SetSignInState(SigninState state)
    {
        // NeedSign enables the button with the "sign in" label; FullSign disables it and shows
        // "signed in"; NotYet disables it but keeps "sign in". None changes nothing.
        switch(state) 
        {
            case SigninState.NeedSign:
                m_SignInButton.SetButtonEnable(true);
                m_SignLabel.LabelShow("签到");
                break;
                
                
            case SigninState.FullSign:
                m_SignInButton.SetButtonEnable(false);
                m_SignLabel.LabelShow("已签到");
                break;
                
            case SigninState.NotYet:
                m_SignInButton.SetButtonEnable(false);
                m_SignLabel.LabelShow("签到");
                break;
                
            case SigninState.None:
                break;

        }
    }

    /// <summary>
    /// 点击预览
    /// </summary>
    /// <param name="item"></param>
    public void OnClickPreview(CItemInfo[] item)
    {
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.OnClickPreview(item);
        }
    }
    /// <summary>
    /// 清除数据
    /// </summary>
    private void ClearRewardItems()
    {
        // Walks every cell the grid has cached, including ones not currently shown, and clears the
        // data of each one that is a ComebackRewardItem.
        ComebackRewardItem tempRewardTtem = null;
        if (m_RewardOverlapped != null && m_RewardOverlapped.Unit != null && m_RewardOverlapped.Unit.ItemMgr != null)
        {
            DragpanelItemCache<OverlappedItemBase> tempCache = m_RewardOverlapped.Unit.ItemMgr.ItemCache;
            if (tempCache != null)
            {
                for (int i = 0; i < tempCache.ItemList.Count; i++)
                {
                    tempRewardTtem = tempCache.ItemList[i].GetComponent<ComebackRewardItem>();
                    if (tempRewardTtem != null)
                    {
                        tempRewardTtem.ClearData();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 获取tips数据
    /// </summary>
    /// <returns></returns>
    private RewardWithVipWndParam GetShowRewardData()
    {
         // Builds the parameters for the reward window. The whole reward list is wrapped as one
         // RewardItemAndMoney entry with no money added, and at most 6 entries are shown.
         string title = SystemTips.GetTipsContent("RewardWithVip_Title");
         string content = SystemTips.GetTipsContent("RewardWithVip_Content");
        byte maxShowCounte = 6;
        RewardWithVipWndParam param = new RewardWithVipWndParam(title, content, maxShowCounte);
        List<RewardItemAndMoney> rewardList = new List<RewardItemAndMoney>();
        RewardItemAndMoney item = new RewardItemAndMoney();
        item.m_ListRewardItems = m_RewardList;
        rewardList.Add(item);
        param.SetReward(rewardList);
        return param;
    }

    /// <summary>
    /// 点击签到
    /// </summary>
    private void OnClickSignIn()
    {
        // The window parameters are built before the request and handed to the controller together
        // with the day.
        RewardWithVipWndParam param = GetShowRewardData();
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.RequestGetSignInReward(m_Days, param);
        }
    }

    /// <summary>
    /// 下一页
    /// </summary>
    private void OnClickNext()
    {
        // Pages the reward grid forward; OnClickPre pages it back.
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowNext();
        }
    }

    /// <summary>
    /// 上一页
    /// </summary>
    private void OnClickPre()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowPre();
        }
    }
}
