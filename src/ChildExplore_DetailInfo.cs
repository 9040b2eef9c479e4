/*
 * Shows the detail panel for one child exploration task and sends the player's start, cancel and
 * reward requests. InitDetailInfo stores the chosen task info and its dock, then fills the title,
 * description, reward grid, the two child slots, the state button and the tips line.
 * RefreshDetailInfo repeats those fills from the stored pair. The dock's state (NotDo, Doing,
 * Complete) decides what each part shows. While the dock is NotDo, clicks on the two child slots
 * build m_SelectChildList, and that list is sent with the start request. While Doing, Update
 * counts down m_LastCD locally and redraws the time label, and OnClickClose clears all stored
 * state and hides the panel.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;

using LoveDance.Client;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Logic.ChildExplore;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Data.Tips;

/// <summary>
/// 宝贝探险-详细信息界面
/// </summary>
public class ChildExplore_DetailInfo : MonoBehaviour, IUpdatePageHandler
{
    [SerializeField]
    private UILabel m_TitleRequest;              // 描述探险任务详细信息

    [SerializeField]
    private UILabel m_Description;                // 描述探险界面的详细说明

    [SerializeField]
    private UILabel m_TipsOrTime;                // 消耗物品的Tips

    [SerializeField]
    private OverlappedGrid m_RewardGrid;          // 探险奖励的道具或者物品

    [SerializeField]
    private ChildExplore_ChildInfo m_ChildFirst; // 第一个宝贝

    [SerializeField]
    private ChildExplore_ChildInfo m_ChildSecond;// 第二个宝贝

    [SerializeField]
    private GameObject m_NotDoBtn;                // 未探险按钮

    [SerializeField]
    private GameObject m_DoingBtn;                // 探险中按钮

    [SerializeField]
    private GameObject m_CompleteBtn;             // 已完成按钮

    /// <summary>
    /// Tips container that RefreshTipsLabel hides first and shows only when a cost line or a
    /// remaining-time line has something to display.
    /// </summary>
    [SerializeField]
    private GameObject m_Tips;

    [SerializeField]
    private UILabel m_RewardTips;                 // 显示奖励物品的Tips

    [SerializeField]
    private Transform m_SelectTrans;              // 选中的宝贝本地位置

    /// <summary>
    /// Written by OnUpdatePage whenever the reward grid reports a page change.
    /// </summary>
    private int m_CurPage;

    private ChildExploreInfo m_CurrentInfo;       // 当前选择的Tips显示详细信息

    private ChildExploreDock m_CurrentDock;       // 当前Dock详细信息

    private bool m_ShowCutDownTime;               // 是否显示探险完成的读条时间

    /// <summary>
    /// Seconds left, taken from the dock's m_EndTime when the dock is Doing, reduced each frame in
    /// Update and clamped at zero.
    /// </summary>
    private float m_LastCD;                       // 上次倒计时信息

    /// <summary>
    /// Child IDs picked for the next start request. The list is kept across InitDetailInfo calls
    /// for the same task info and is cleared when a different info arrives or on close.
    /// RequestExploreTask sends it as it is, so it can be empty.
    /// </summary>
    private List<UInt32> m_SelectChildList = new List<uint>(); // 已选择的宝贝列表

    /// <summary>
    /// Set by ShowChildInfo when the task takes one child and two children with matching exploring
    /// flags are shown. Clicking one slot then deselects the other, so at most one stays picked.
    /// </summary>
    private bool IsSeceltSingle { get; set; }

    // 当前显示的Dock信息
    public ChildExploreDock CurrentDock
    {
        get { return m_CurrentDock; }
    }


    /// <summary>
    /// 初始化探险显示信息详细描述.以及已探险宝贝详细信息
    /// </summary>
    /// <param name="info"></param>
    public void InitDetailInfo(ChildExploreInfo info,ChildExploreDock dock)
    {
        // A null info returns at once, so the panel keeps whatever it showed before.
        if (null == info)
            return;

        // This is a reference comparison. Passing the same info object again keeps the earlier
        // picks, and passing a different task starts with an empty selection.
        if (info != m_CurrentInfo)
            m_SelectChildList.Clear();

        m_CurrentInfo = info;
        m_CurrentDock = dock;

        UIUtils.LabelShow(m_TitleRequest, info.TaskAsk);
        UIUtils.LabelShow(m_Description, info.TaskDescription);   
        // This runs before the dock null check, but InitRewardGrid returns early when the newly
        // stored dock is null, so the grid then keeps its old content.
        InitRewardGrid(info.TaskID);
        // Child slots, buttons and tips all depend on the dock's state, so they are refreshed only
        // when a dock is supplied.
        if (null != dock)
        {
            ShowChildInfo(dock.m_ChildIDList);
            RefreshBtnShow(dock.m_State);
            RefreshTipsLabel();
        }
    }

    /// <summary>
    /// 重新显示详细信息
    /// </summary>
    public void RefreshDetailInfo()
    {
        // Both values must have been set by InitDetailInfo and not yet cleared by OnClickClose.
        if (null == m_CurrentInfo || null == m_CurrentDock)
            return;

        InitRewardGrid(m_CurrentInfo.TaskID);
        ShowChildInfo(m_CurrentDock.m_ChildIDList);
        RefreshBtnShow(m_CurrentDock.m_State);
        RefreshTipsLabel();
    }

    /// <summary>
    /// 刷新宝贝头像
    /// </summary>
    public void RefreshChild(uint childID)
    {
        // Drops the child from the local selection (nothing happens if it is absent) and redraws
        // the slots from the selection list instead of the dock's list. For a Doing or Complete
        // dock, the slots then show the remaining picked children.
        if (m_SelectChildList.Contains(childID))
        {
            m_SelectChildList.Remove(childID);
        }

        ShowChildInfo(m_SelectChildList);
    }

    /// <summary>
    /// 显示探险宝贝详细头像信息
    /// </summary>
    /// <param name="childList"></param>
    void ShowChildInfo(List<uint> childList)
    {
        // Both slot components are required; without either one, nothing is reset or drawn.
        if (null == m_ChildFirst || null == m_ChildSecond)
            return;

        // Every slot is first hidden and has its marks cleared, so a slot with no child to show
        // stays hidden.
        IsSeceltSingle = false;

        m_ChildFirst.SetActive(false);
        m_ChildSecond.SetActive(false);
        m_ChildSecond.ChangeDoingMask(false);
        m_ChildFirst.ChangeDoingMask(false);
        m_ChildSecond.ChangeSelectChild(false);
        m_ChildFirst.ChangeSelectChild(false);

        // With no owned children, or with no dock stored, both slots stay hidden.
        if (ChildData.ChildAttrList.Count > 0 && null != m_CurrentDock)
        {
            // 当Dock未探险时候显示默认探险界面
            if (ChildExploreState.NotDo == m_CurrentDock.m_State)
            {
                bool isFirstExpore = false;
                bool isSecondExpore = false;

                // Only the first two owned children can be shown. For example, 3 owned children
                // give 2 slots, and 1 owned child fills only the first slot.
                int childCount = ChildData.ChildAttrList.Count >= 2 ? 2 : ChildData.ChildAttrList.Count;

                if (childCount >= 1)
                {
                    ChildAttr attr = ChildData.ChildAttrList[0];
                    if (null != attr)
                    {
                        m_ChildFirst.SetActive(true);
                        m_ChildFirst.ShowChildInfo(attr);
                        // A child already out on an exploration gets the busy mask and is removed
                        // from the selection, so it cannot be sent again.
                        bool isDoing = ChildExploreData.IsExploreChild(attr.ChildID);
                        isFirstExpore = isDoing;
                        if (isDoing)
                        {
                            m_ChildFirst.ChangeDoingMask(isDoing);
                            m_SelectChildList.Remove(attr.ChildID);
                        }
                        // The highlight is restored from m_SelectChildList, which is how picks
                        // survive a redraw.
                        m_ChildFirst.ChangeSelectChild(m_SelectChildList.Contains(attr.ChildID));
                    }
                }

                if (childCount >= 2)
                {
                    // A null list stops here after the first slot is drawn. The second slot then
                    // stays hidden and IsSeceltSingle stays false.
                    if (null == childList)
                        return;

                    ChildAttr attr2 = ChildData.ChildAttrList[1];
                    if (null != attr2)
                    {
                        m_ChildSecond.SetActive(true);
                        m_ChildSecond.ShowChildInfo(attr2);
                        bool isDoing2 = ChildExploreData.IsExploreChild(attr2.ChildID);
                        isSecondExpore = isDoing2;
                        if (isDoing2)
                        {
                            m_ChildSecond.ChangeDoingMask(isDoing2);
                            m_SelectChildList.Remove(attr2.ChildID);
                        }
                        m_ChildSecond.ChangeSelectChild(m_SelectChildList.Contains(attr2.ChildID));
                    }
                }

                // 两个宝贝的探险状态不同
                bool isNotDoubelExplore = isSecondExpore ^ isFirstExpore;

                // 符合任务要求宝贝个数>1,并且两个宝贝探险状态相同,而且当前任务最大是一个宝贝
                if (childCount >= 2 && !isNotDoubelExplore
                    && m_CurrentInfo.ChildCount == 1)
                {
                    IsSeceltSingle = true;
                }

            }
            else
            {
                // In Doing or Complete, the slots show the given IDs in order, always with the
                // busy mask and never with a selection highlight.
                int childCount2 = childList.Count;

                // 显示宝贝信息
                if (childCount2 >= 1)
                {
                    // An ID that ChildData cannot resolve leaves its slot hidden.
                    ChildAttr attr = ChildData.GetAttrById(childList[0]);
                    if (null != attr)
                    {
                        m_ChildFirst.SetActive(true);
                        m_ChildFirst.ShowChildInfo(attr);
                        m_ChildFirst.ChangeDoingMask(true);
                    }
                }

                if (childCount2 >= 2)
                {
                    ChildAttr attr2 = ChildData.GetAttrById(childList[1]);
                    if (null != attr2)
                    {
                        m_ChildSecond.SetActive(true);
                        m_ChildSecond.ShowChildInfo(attr2);
                        m_ChildSecond.ChangeDoingMask(true);
                    }
                }
            }   
        }

    }

    /// <summary>
    /// 刷新按钮显示组件
    /// </summary>
    /// <param name="state"></param>
    void RefreshBtnShow(ChildExploreState state)
    {
        // All three buttons are hidden first. Exactly one becomes visible for each known state,
        // and none for any other value.
        UIUtils.SetActive(m_NotDoBtn, false);
        UIUtils.SetActive(m_DoingBtn, false);
        UIUtils.SetActive(m_CompleteBtn, false);

        switch (state)
        {
            case ChildExploreState.NotDo:
                {
                    UIUtils.SetActive(m_NotDoBtn, true);
                    break;
                }
            case ChildExploreState.Doing:
                {
                    UIUtils.SetActive(m_DoingBtn, true);
                    break;
                }
            case ChildExploreState.Complete:
                {
                    UIUtils.SetActive(m_CompleteBtn, true);
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// 刷新Tips状态
    /// </summary>
    private void RefreshTipsLabel()
    {
        UIUtils.SetActive(m_Tips, false);
        // The countdown is turned off here and comes back on only in the Doing case. Complete
        // leaves both the tips and the countdown off.
        m_ShowCutDownTime = false;

        if (null != m_CurrentDock && null != m_CurrentInfo)
        {

            switch (m_CurrentDock.m_State)
            {
                case ChildExploreState.NotDo:
                    {
                        // When the task's cost item exists in the item table, the cost line names
                        // it with its count and also passes the power need. Otherwise the line
                        // shows only power. With no item and zero power, the label receives null.
                        CItemReward prop = m_CurrentInfo.TaskProp;
                        CItemInfo info = ItemDataMgr.GetByID(prop.ItemId);
                        string tipsInfo = null;
                        if (null != info)
                        {
                            UIUtils.SetActive(m_Tips, true);
                            // 格式：消耗（道具名xN）
                            tipsInfo = SystemTips.GetTipsContent("ChildExplore_Consume", info.m_strName, prop.Count, m_CurrentInfo.NeedPower);
                        }
                        else
                        {
                            if (m_CurrentInfo.NeedPower != 0)
                            {
                                UIUtils.SetActive(m_Tips, true);
                                // 格式：消耗（X体力
                                tipsInfo = SystemTips.GetTipsContent("ChildExplore_ConsumePower", m_CurrentInfo.NeedPower);
                            }
                        }

                        UIUtils.LabelShow(m_TipsOrTime, tipsInfo);
                        UIUtils.LabelShow(m_RewardTips, SystemTips.GetTipsContent("ChildExplore_RewardTips"));

                        break;
                    }
                case ChildExploreState.Doing:
                    {
                        UIUtils.SetActive(m_Tips, true);
                        // m_EndTime is formatted directly as hours:minutes:seconds, so it is used
                        // as seconds left. The same value seeds the Update countdown below.
                        string strTips = SystemTips.GetTipsContent("ChildExplore_Time", SetRemaindTime(m_CurrentDock.m_EndTime));
                        UIUtils.LabelShow(m_TipsOrTime, strTips);
                        UIUtils.LabelShow(m_RewardTips, SystemTips.GetTipsContent("ChildExplore_RewardTips"));
                        // From now on, m_LastCD counts down in Update without reading the dock
                        // again.
                        m_ShowCutDownTime = true;
                        m_LastCD = m_CurrentDock.m_EndTime;
                        break;
                    }
                case ChildExploreState.Complete:
                    {
                        // Complete does not touch m_TipsOrTime, so its earlier text stays while
                        // m_Tips is hidden.
                        UIUtils.LabelShow(m_RewardTips, SystemTips.GetTipsContent("ChildExplore_RewardTipsComplete"));
                        break;
                    }
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Splits a second count through GameTime into two-digit hour, minute and second fields. For
    /// example, if GameTime turns 3725 into 1 h 2 m 5 s, the text is 01:02:05. A negative value
    /// gives a placeholder instead.
    /// </summary>
    string SetRemaindTime(float times)
    {
        string strTime = null;

        if (times >= 0f)
        {
            GameTime time = new GameTime(times);
            // D2 pads each field to at least two digits; a value above 99 prints all of its
            // digits.
            strTime = time.Hour.ToString("D2") + ":" + time.Minute.ToString("D2") + ":" + time.Second.ToString("D2");
        }
        else
        {
            strTime = "--:--";
        }

        return strTime;
    }          


    // 显示探险物品信息
    void InitRewardGrid(ushort id)
    {
        // A dock is needed to choose between the granted rewards and the expected rewards.
        if (null == m_CurrentDock) 
           return;

        List<object> rewardlList = null;
        CItemBase itemBase = null;
        CItemInfo info = null;

        // 通过探险Dock完成状态显示奖励物品
        if (ChildExploreState.Complete == m_CurrentDock.m_State)
        {
            // Complete shows what the dock records as granted: its child experience and its reward
            // item list.
            rewardlList = new List<object>();

            // 显示宝贝经验值
            if (0 != m_CurrentDock.m_CompleteChildExp)
            {
                // Experience is wrapped as a numerical entry so the grid can show it next to the
                // items; zero experience is left out.
                INumericalInfo expInfo = new NumericalInfoImpl(
                    ItemNumerical_Type.ChildExp,
                    (int)m_CurrentDock.m_CompleteChildExp);

                rewardlList.Add(expInfo);
            }

           
            List<RewardItemElem> itemList = m_CurrentDock.m_CompleteRewardList;
            for (int i = 0; i < itemList.Count; i++)
            {
                if (null == itemList[i])
                    continue;

                info = ItemDataMgr.GetByID(itemList[i].m_nItemID);

                // Items that produce no CItemBase are skipped, so the grid only gets entries it
                // can draw.
                itemBase = CItemBase.CreateItem(info);
                if (null != itemBase)
                {
                    itemBase.Count = itemList[i].Count;
                    itemBase.Matune = itemList[i].m_nMatune;
                    rewardlList.Add(itemBase);
                }
            }
        }
        else
        {
            // The other states show the expected rewards: the task's static experience value plus
            // the reward table entries for the task ID.
            rewardlList = new List<object>();

            if (null != m_CurrentInfo && 0 != m_CurrentInfo.ExpValue)
            {
                INumericalInfo expInfo = new NumericalInfoImpl(
                    ItemNumerical_Type.ChildExp,
                    (int)m_CurrentInfo.ExpValue);

                rewardlList.Add(expInfo);
            }

            List<ExploreNormalReward> itemList = StaticData.ChildDataMgr.ExploreRewardListByID(id);
            // A missing reward table leaves only the experience to show.
            if (null == itemList)
                itemList = new List<ExploreNormalReward>();

            for (int i = 0; i < itemList.Count; i++)
            {
                if (null == itemList[i])
                    continue;

                info = ItemDataMgr.GetByID(itemList[i].ItemID);

                itemBase = CItemBase.CreateItem(info);
                if (null != itemBase)
                {
                    itemBase.Count = itemList[i].ItemCount;
                    // ItemTime goes into Matune, the same field that m_nMatune fills for granted
                    // rewards.
                    itemBase.Matune = itemList[i].ItemTime;
                    rewardlList.Add(itemBase);
                }
            }
        }
        

        if (null != m_RewardGrid && null != rewardlList)
        {
            // This panel is passed to the grid both as the control object and as the page handler.
            // Each ChildExplore_RewardItem gets it through SetOverlappedItemCtrl, and page changes
            // come back through OnUpdatePage.
            m_RewardGrid.RefreshGrid(rewardlList, this, this);
        }
    }

    // 刷新探险奖励物品翻页状态
    void RefreshRewardGridState()
    {
        // 刷新翻页组件
        if (null != m_RewardGrid)
        {
            m_RewardGrid.RefreshState();
        }
    }


    #region IUpdatePageHandler

    public void OnUpdatePage(int curPage, int totalPage)
    {
        // Only the current page is stored; the total page count is not kept.
        m_CurPage = curPage;
    }
    #endregion

    /// <summary>
    /// The page buttons forward to the grid, which then reports the new page through OnUpdatePage.
    /// </summary>
    void OnClickNextPage()
    {
        if (null != m_RewardGrid)
        {
            m_RewardGrid.OnClickNextPageBtn();
        }
    }

    void OnClickPrePage()
    {
        if (null != m_RewardGrid)
        {
            m_RewardGrid.OnClickPrePageBtn();
        }
    }

    /// <summary>
    /// 点击加倍探险
    /// </summary>
    void OnClickDoubel()
    {
        if (null == m_CurrentInfo)
            return; 
      
        PlayerBase player = CommonLogicData.MainPlayer;
        if (null != player && null != player.RoleAttr)
        {
            // RequestRecharge and DoConfirm are passed as the two outcomes of the money check on
            // MoneyType and Money, along with two tip keys for the shortage messages.
            PayUtility.CheckMoneyNoTranslate(m_CurrentInfo.MoneyType,
                player.RoleAttr,m_CurrentInfo.Money,
                RequestRecharge,DoConfirm,"ChildExplore_NotEnoughMBbind",
                "ChildExplore_NotEnoughGlodCoin");
        }  
    }

    void RequestRecharge()
    {  
        string strContent = string.Empty;
        uint needMB = 0;

        if (null != m_CurrentInfo)
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            if (null != player && null != player.RoleAttr)
            {
                // needMB is the gap between the cost and the player's Pt balance. For example,
                // Money 50 with Pt 30 gives 20. It stays 0 when there is no task info or no
                // player.
                needMB = m_CurrentInfo.Money - player.RoleAttr.Pt;
            }
        }       

        // A recharge button is offered only when both the function switch and the charge setting
        // are on. Otherwise the same text appears in an OK-only box.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) &&
            SystemSetting.IsOpenCharge())
        {
            strContent = SystemTips.GetTipsContent("ChildExplore_NotEnoughMBNeed", needMB);
            string btnOK = SystemTips.GetTipsContent("Goods_Recharge");

            TipsBoxControl.ShowYesNoTipsBox(strContent, btnOK, 
                DoRecharge, null);  
        }
        else
        {
            strContent = SystemTips.GetTipsContent("ChildExplore_NotEnoughMBNeed", needMB);
            TipsBoxControl.ShowOKTipsBox(strContent, null);
        }
    }

    void DoRecharge()
    {
        MainLogic.RequestRecharge();
    }

    void DoConfirm()
    {      
        if (null != m_CurrentInfo)
        {
            string strMoneyType = null;

            // MoneyType 1, 2 and 3 each pick a currency name; any other value leaves the name null
            // in the message.
            switch (m_CurrentInfo.MoneyType)
            {
                case 1:
                    strMoneyType = SystemTips.GetTipsContent("ChildExplore_MB");
                    break;
                case 2:
                    strMoneyType = SystemTips.GetTipsContent("ChildExplore_Money");
                    break;
                case 3:
                    strMoneyType = SystemTips.GetTipsContent("ChildExplore_BindMb");
                    break;
            }

            string strContent = SystemTips.GetTipsContent("ChildExplore_DoubeleReward", m_CurrentInfo.Money, strMoneyType);
            // Choosing Yes sends the reward request with the double flag set.
            TipsBoxControl.ShowYesNoTipsBox(strContent,
                DoubelReward, null);
        }
    }

    void DoubelReward()
    {    
        RequestReward(true);
    }

    // 向服务器发送探险奖励
    void RequestReward(bool isDouble)
    {
        // The lambda fills the outgoing message's fields, and MSG_S2C_GetExploreReward is passed
        // alongside as the paired reply type.
        MsgSender.SendMsg<GameMSG_C2S_RequestExploreReward>((msg) =>
        {
            if (null != msg)
            {
                msg.m_nTaskID = m_CurrentInfo.TaskID;
                msg.m_IsDouble = isDouble;
            }
        }, GameMsgType.MSG_S2C_GetExploreReward);
    }

    void OnClickGetReward()
    {
        // A plain collect sends the same request with isDouble false.
        RequestReward(false);
    }

    /// <summary>
    /// 探险
    /// </summary>
    void OnClickExplore()
    {
        if (null == m_CurrentInfo)
        {
            // With no task info, RequestExploreTask sends nothing.
            RequestExploreTask();
        }
        else
        {
            string strTips = null;  // 最终显示的Tips
            // The confirmation text is built in this order: item cost, then the picked children
            // with their power need, then the duration.
            StringBuilder builder = new StringBuilder();

            //Tips格式如下; X X X 消耗道具、宝贝(体力)、时间
            if (null != m_CurrentInfo.TaskProp
                && m_CurrentInfo.TaskProp.ItemId != 0)
            {
                CItemInfo info = ItemDataMgr.GetByID(m_CurrentInfo.TaskProp.ItemId);
                strTips = SystemTips.GetTipsContent("ChildExplore_RequestProp", info.m_strName, m_CurrentInfo.TaskProp.Count);
                builder.Append(strTips);
            }

            // Children are named only from the local selection, at most the first two, joined by
            // 、.
            if (null != m_SelectChildList && m_SelectChildList.Count > 0)
            {
                string strTemp = null; ;
                string strChildName = null;
                ChildAttr attr = ChildData.GetAttrById(m_SelectChildList[0]);
                if (null != attr)
                {
                    strChildName = attr.StrChildName;
                    strTips = SystemTips.GetTipsContent("ChildExplore_RequestChild", strChildName, m_CurrentInfo.NeedPower);
                    strTemp += strTips;
                }

                if (m_SelectChildList.Count > 1)
                {
                    ChildAttr attr2 = ChildData.GetAttrById(m_SelectChildList[1]);
                    if (null != attr2)
                    {
                        strChildName = attr2.StrChildName;
                        strTemp += "、";
                        strTips = SystemTips.GetTipsContent("ChildExplore_RequestChild", strChildName, m_CurrentInfo.NeedPower);
                        strTemp += strTips;
                    }
                }

                // strTemp stays null when no picked ID resolves, and then the children part is
                // left out.
                if (null != strTemp)
                {
                    string childInfo = SystemTips.GetTipsContent("ChildExplore_RequestChildInfo", strTemp,m_CurrentInfo.TaskName);
                    builder.Append(childInfo);
                }
            }

            string strHour = null;
            string strMiu = null;

            if (m_CurrentInfo.ExploreTime >= 0)
            {
                // ExploreTime is multiplied by 60 before it reaches GameTime, so it counts
                // minutes. For example, 90 becomes 5400 seconds, which shows as 01 and 30 if
                // GameTime splits it into hours and minutes.
                GameTime time = new GameTime(m_CurrentInfo.ExploreTime * 60u);

                strHour = time.Hour.ToString("D2");
                strMiu = time.Minute.ToString("D2");
            }
            else
            {
                strHour = "0";
                strMiu = "0";
            }
           
            strTips = SystemTips.GetTipsContent("ChildExplore_RequestCancel", strHour, strMiu);
            builder.Append(strTips);
            // RequestExploreTask runs only when the player chooses Yes.
            TipsBoxControl.ShowYesNoTipsBox(builder.ToString(),
                RequestExploreTask, null);
        }
    }

    /// <summary>
    /// 发送开始探险信息到服务器
    /// </summary>
    void RequestExploreTask()
    {
        if (null == m_CurrentInfo)
        {
            return;
        }

        MsgSender.SendMsg<GameMSG_C2S_RequestExploreTask>((msg) =>
        {
            if (null != msg)
            {
                msg.m_nTaskID = m_CurrentInfo.TaskID;
                // Sends whatever is currently picked, including an empty list when the player
                // picked no child.
                msg.m_ChildIDList = m_SelectChildList;
            }
        }, GameMsgType.MSG_S2C_RequestExploreTaskRes);
    }

    void OnClickCancelExplore()
    {
        // The cancel message is sent only after the player chooses Yes.
        TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("ChildExplore_Cancel"),
                CancelExplore, null);
    }

    /// <summary>
    /// 向服务器发送取消探险信息
    /// </summary>
    void CancelExplore()
    {
        MsgSender.SendMsg<GameMSG_C2S_CancelExplor>((msg) =>
        {
            if (null != msg)
            {
                msg.m_nTaskID = m_CurrentInfo.TaskID;
            }
        }, GameMsgType.MSG_S2C_CancelExplorRes);
    }

    #region 处理宝贝头像点击事件

    /// <summary>
    /// 点击第一个宝贝
    /// </summary>
    void OnClickFirstChild()
    {
        // Picking a slot works only while the dock is NotDo and only when that child is not
        // already exploring.
        if (null == m_CurrentDock)
            return;
               
        if (ChildExploreState.NotDo == m_CurrentDock.m_State
            && null != m_ChildFirst)
        {
            // 当前宝贝没有探险才可以选择
            if (!ChildExploreData.IsExploreChild(m_ChildFirst.m_Attr.ChildID))
            {
                // In single-select mode, clicking this slot toggles it and also clears the other
                // slot, so these clicks never leave both children picked.
                if (IsSeceltSingle)
                {
                    ChangeFirstSelect(m_ChildFirst.m_Attr.ChildID);
                    if (null != m_ChildSecond 
                        && null != m_ChildSecond.m_Attr)
                    {
                        m_SelectChildList.Remove(m_ChildSecond.m_Attr.ChildID);
                        m_ChildSecond.ChangeSelectChild(false);
                    }
                }
                else
                {
                    ChangeFirstSelect(m_ChildFirst.m_Attr.ChildID);
                }
            }   
        }
    }

    void OnClickSecondChild()
    {
        if (null == m_CurrentDock)
            return;

        if (ChildExploreState.NotDo == m_CurrentDock.m_State
            && null != m_ChildSecond)
        {
            if (!ChildExploreData.IsExploreChild(m_ChildSecond.m_Attr.ChildID))
            {
                if (IsSeceltSingle)
                {
                    ChangeScendSelect(m_ChildSecond.m_Attr.ChildID);
                    if (null != m_ChildFirst
                        && null != m_ChildFirst.m_Attr)
                    {
                        m_SelectChildList.Remove(m_ChildFirst.m_Attr.ChildID);
                        m_ChildFirst.ChangeSelectChild(false);
                    }
                }
                else
                {
                    ChangeScendSelect(m_ChildSecond.m_Attr.ChildID);
                }
            }  
        }
    }

    /// <summary>
    /// 通过改变第一个选择Child.让Btn Child改变整例列表
    /// </summary>
    /// <param name="childID"></param>
    void ChangeFirstSelect(UInt32 childID)
    {
        // Works as a toggle: a second click on the same slot removes the child again.
        if (null == m_SelectChildList)
            return;

        if (m_SelectChildList.Contains(childID))
        {
            m_SelectChildList.Remove(childID);
            m_ChildFirst.ChangeSelectChild(false);
        }
        else
        {
            m_SelectChildList.Add(childID);
            m_ChildFirst.ChangeSelectChild(true);
        }
    }

    /// <summary>
    /// Works the same way as ChangeFirstSelect, but for the second slot's highlight.
    /// </summary>
    void ChangeScendSelect(UInt32 childID)
    {
        if (null == m_SelectChildList)
            return;
        if (m_SelectChildList.Contains(childID))
        {
            m_SelectChildList.Remove(childID);
            m_ChildSecond.ChangeSelectChild(false);
        }
        else
        {
            m_SelectChildList.Add(childID); 
            m_ChildSecond.ChangeSelectChild(true);
        }
    }

    #endregion

    // 关闭界面清空数据
    public void OnClickClose()
    {
        // Stops the countdown and drops the stored task and dock, so RefreshDetailInfo does
        // nothing until InitDetailInfo runs again.
        m_ShowCutDownTime = false;
        m_LastCD = 0;
        m_CurrentInfo = null;
        m_SelectChildList.Clear();
        m_CurrentDock = null;

        UIUtils.SetActive<ChildExplore_DetailInfo>(this, false);
    }

    void Update()
    {     
        // 刷新任务探险成功倒计时
        if (m_ShowCutDownTime && m_LastCD > 0)
        {
            // Counts down by frame time and clamps at zero. Once the value reaches zero, the outer
            // check stops any further redraws.
            m_LastCD -= Time.deltaTime;
            if (m_LastCD <= 0)
                m_LastCD = 0;

            // The label is redrawn only on frames whose count is a multiple of 15, so between
            // redraws it shows a slightly older time.
            if (Time.frameCount % 15 == 0)
            {
                UIUtils.LabelShow(m_TipsOrTime, SystemTips.GetTipsContent("ChildExplore_Time", SetRemaindTime(m_LastCD)));
            }          
        }
    }
}
