/*
 * Drives the child exploration map window: it fills a fixed set of dock slots from
 * ChildExploreData, opens a detail panel for one task with a speed-up panel above it, and reacts
 * to server replies. Start hooks seven server message types to handlers. Each handler casts the
 * message, checks its error code, and then refreshes the map, refreshes or closes the detail
 * panel, or shows a reward popup. Clicking a dock slot sends a request, and the reply reaches
 * GetChildExploreInfo, which opens the detail panel. The speed panel takes its dock from that open
 * detail panel.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic.ChildExplore;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data;
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Logic.Tips;

public class ChildExploreCtrl : UIWnd
{
    /// <summary>
    /// Map slots that RefreshMap fills in order; any slot beyond the number of docks is left as it
    /// was.
    /// </summary>
    [SerializeField]
    List<ChildExploreDockItem> m_DockList;
    [SerializeField]
    GameObject m_Tips;
    [SerializeField]
    ChildExplore_DetailInfo m_DetailUI;
    [SerializeField]
    ChildExplore_SpeedCtrl m_SpeedUI;

    /// <summary>
    /// 唯一标识
    /// </summary>
    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_childexplore;
        }
    }

    // Use this for initialization
	void Start ()
    {
        // Each server reply type below is routed to one handler of this window.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestExploreTaskRes, ExploreTaskRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CompleteExploreTask,OnCompleteRefresh);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetExploreReward, ExploreReward);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestSpeedUpRes, SpeedUpRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CancelExplorRes, CancelExplorRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendAwayChildRes, OnSendAwayChildRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetChildExploreInfo, GetChildExploreInfo);
	}

    void GetChildExploreInfo(GameMsgBase Msg)
    {
        GameMSG_S2C_GetChildExploreInfo recvMsg = (Msg as GameMSG_S2C_GetChildExploreInfo);
        if (recvMsg != null)
        {
            // Only a reply with exactly one dock opens the detail panel; an empty list, a null
            // list or several docks are ignored.
            if (recvMsg.m_DockInfoList != null && recvMsg.m_DockInfoList.Count == 1)
            {
                OpenDetailExplore(recvMsg.m_DockInfoList[0].m_TaskID);
            }
        }
    }

    /// <summary>
    /// 某个任务完成刷新
    /// </summary>
    /// <param name="Msg"></param>
    void OnCompleteRefresh(GameMsgBase Msg)
    {
        GameMSG_S2C_CompleteExploreTask recvMsg = (Msg as GameMSG_S2C_CompleteExploreTask);
        if (recvMsg != null)
        {
            RefreshMap();
            RefreshDetail();
        }
    }

    /// <summary>
    /// 请求探索任务响应
    /// </summary>
    /// <param name="Msg"></param>
    void ExploreTaskRes(GameMsgBase Msg)
    {
        GameMSG_S2C_RequestExploreTaskRes recvMsg = (Msg as GameMSG_S2C_RequestExploreTaskRes);
        if (recvMsg != null)
        {
            // On success the map shows the new dock states and the detail panel closes; on any
            // other error code this handler does nothing.
            if (recvMsg.m_ErrorType == (int)ExploreErrorType.Ok)
            {
                RefreshMap();
                CloseDetail();
            }
        }
    }

    /// <summary>
    /// 探索任务奖励回调
    /// </summary>
    /// <param name="Msg"></param>
    void ExploreReward(GameMsgBase Msg)
    {
        GameMSG_S2C_GetExploreReward recvMsg = (Msg as GameMSG_S2C_GetExploreReward);
        if (recvMsg != null)
        {
            if (recvMsg.m_ErrorType == 0)
            {
                // The dock may be null here; the doubling is then skipped, and the popup gets no
                // reward list.
                ChildExploreDock dock = ChildExploreData.GetExploreDockByID(recvMsg.m_nTaskID);
                // The doubling changes the dock's own stored values, so GetShowRewardData below
                // reads the doubled amounts from it.
                if (recvMsg.m_IsDouble && dock != null)
                {
                    for (int i = 0; i < dock.m_CompleteRewardList.Count; i++)
                    {
                        if (dock.m_CompleteRewardList[i] != null)
                        {
                            // Example: Count 3 becomes 6. The cast to ushort keeps only the low 16
                            // bits, so a doubled count above 65535 wraps.
                            dock.m_CompleteRewardList[i].m_nCount = (ushort)(dock.m_CompleteRewardList[i].Count * 2);
                            // Matune is doubled only when it is positive; zero and negative values
                            // stay as they are.
                            if (dock.m_CompleteRewardList[i].m_nMatune > 0)
                            {
                                dock.m_CompleteRewardList[i].m_nMatune = dock.m_CompleteRewardList[i].m_nMatune*2;
                            }
                        }
                    }
                    // Example: child exp 50 becomes 100.
                    dock.m_CompleteChildExp = dock.m_CompleteChildExp*2;
                }
                RewardWithVipWndParam param = GetShowRewardData(dock);
                UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, param);
                CloseDetail();
                RefreshMap();
            }
            else
            {
                // The tip key is the prefix plus the numeric error code. For example, code 2 gives
                // ChildExplore_GetRewardError_2. Pressing OK runs GetExploreReward, which closes
                // the detail panel and refreshes the map.
                string strMsg = SystemTips.GetTipsContent("ChildExplore_GetRewardError_" + recvMsg.m_ErrorType.ToString());
                TipsBoxControl.ShowOKTipsBox(strMsg, GetExploreReward);
            }
        }
    }

    void OnSendAwayChildRes(GameMsgBase Msg)
    {
        GameMsg_S2C_SendAwayChildRes recvMsg = (Msg as GameMsg_S2C_SendAwayChildRes);
        if (recvMsg != null)
        {
            // Only a successful send-away refreshes that child's entry in the detail panel.
            if (recvMsg.m_requestRes == (int)SendAwayChild_Result.SUC)
            {
                m_DetailUI.RefreshChild(recvMsg.m_ChildID);
            }
        }
    }

	/// <summary>
	/// 探索任务奖励
	/// </summary>
    void GetExploreReward()
    {
        CloseDetail();
        RefreshMap();
    }

    /// <summary>
    /// 加速探索任务响应
    /// </summary>
    /// <param name="Msg"></param>
    void SpeedUpRes(GameMsgBase Msg)
    {
        GameMSG_S2C_RequestSpeedUpRes recvMsg = (Msg as GameMSG_S2C_RequestSpeedUpRes);
        if (recvMsg!=null)
        {
            if (recvMsg.m_ErrorType == (int)ExploreErrorType.Ok)
            {
                // An end time of zero or less skips the refresh, but the speed panel is still
                // hidden on any Ok reply.
                if (recvMsg.m_EndTime > 0)
                {
                    RefreshMap();
                    RefreshDetail();
                }
                UIUtils.SetActive(m_SpeedUI, false);
            }
        }
    }

    /// <summary>
    /// 放弃探索响应
    /// </summary>
    /// <param name="Msg"></param>
    void CancelExplorRes(GameMsgBase Msg)
    {
        GameMSG_S2C_CancelExplorRes recvMsg = (Msg as GameMSG_S2C_CancelExplorRes);
        if (recvMsg != null)
        {
            // Only error code 0 refreshes; any other code leaves the window unchanged.
            if (recvMsg.m_ErrorType == 0)
            {
                RefreshMap();
                RefreshDetail();
            }
        }
    }

    /// <summary>
    /// 响应界面是否显示
    /// </summary>
    /// <param name="wndData"></param>
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);        
        
        // Each show resets the window to the bare map, with the tips, detail and speed panels
        // hidden.
        InitMapUI();
    }

    /// <summary>
    /// 初始化图面板及其他基础信息
    /// </summary>
    void InitMapUI()
    {
        UIUtils.SetActive(m_SpeedUI, false);
        UIUtils.SetActive(m_Tips, false);
        UIUtils.SetActive(m_DetailUI, false);
        RefreshMap();
    }

    void RefreshMap()
    {
        if (m_DockList != null)
        {
            int i = 0;
            // Docks are paired with slots in the dictionary's key enumeration order, not by task
            // ID. For example, five docks and four slots fill all four slots, and the fifth dock
            // is not shown.
            foreach (ushort item in ChildExploreData.ChildExploreDockDic.Keys)
            {
                if (i<m_DockList.Count)
                {
                    m_DockList[i].InitDock(ChildExploreData.GetExploreDockByID(item),this);
                }
                else
                {
                    break;
                }
                i++;
            }
        }
    }

    /// <summary>
    /// 刷新详情
    /// </summary>
    void RefreshDetail()
    {
        // While the detail panel is hidden, nothing is redrawn; only an open panel is refreshed.
        if (m_DetailUI.gameObject.activeSelf)
        {
            m_DetailUI.RefreshDetailInfo();
        }
    }

    /// <summary>
    /// 关闭详情
    /// </summary>
    void CloseDetail()
    {
        if (m_DetailUI != null)
        {
            // Closing goes through the panel's own close handler, the same path as its close
            // button.
            m_DetailUI.OnClickClose();
        }
    }

    /// <summary>
    /// 刷新完数据响应
    /// </summary>
    public override void OnRefreshWnd()
    {
        // The map is redrawn from the current ChildExploreData before the base refresh runs.
        RefreshMap();
        base.OnRefreshWnd();
    }

    /// <summary>
    /// 当该窗口关掉时触发,默认多窗口情况下会执行1次. 
    /// [注：只对多窗口模式有效，单窗口情况请自行改造.]
    /// </summary>
    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    /// <summary>
    /// 打开探索详情界面时回调
    /// </summary>
    /// <param name="id"></param>
    public void OpenDetailExplore(ushort id)
    {//打开界面
        // Static task data comes from ChildDataMgr and the live dock state from ChildExploreData.
        // Both are passed to the panel as they are, even if null.
        ChildExploreInfo info = StaticData.ChildDataMgr.GetDetailInfo(id);
        ChildExploreDock dock = ChildExploreData.GetExploreDockByID(id);
        if (m_DetailUI != null)        
        {
			UIUtils.SetActive(m_DetailUI,true);
			m_DetailUI.InitDetailInfo(info, dock);
        }
    }

    /// <summary>
    /// 关闭探索地图响应
    /// </summary>
    void OnCloseExploreMap()
    {
        UIMgr.CloseUI(this);
    }

    /// <summary>
    /// 显示成就信息
    /// </summary>
    void OnClickAchieve()
    {
        if (m_Tips!=null)
        {
            bool isShow = m_Tips.activeSelf;
            // Each call flips the tips panel between shown and hidden.
            UIUtils.SetActive(m_Tips, !isShow);
        }
    }

    /// <summary>
    /// 加速探索
    /// </summary>
    void OnClickSpeedExplore()
    {
        if (m_SpeedUI!=null&&m_DetailUI!=null)
        {
            UIUtils.SetActive(m_SpeedUI,true);
            // The speed panel takes the detail panel's current dock, so it applies to whichever
            // task the detail panel last showed.
            m_SpeedUI._InitWnd(m_DetailUI.CurrentDock);
        }
    }

    /// <summary>
    /// 显示奖励Tips
    /// </summary>
    /// <param name="dock"></param>
    /// <returns></returns>
    RewardWithVipWndParam GetShowRewardData(ChildExploreDock dock)
    {
        string strSysTitle = SystemTips.GetTipsContent("ChildExplore_RewardTitle");
        string strSysContent = SystemTips.GetTipsContent("ChildExplore_RewardContent");
        byte flag = 0;

        RewardWithVipWndParam param = new RewardWithVipWndParam(strSysTitle, strSysContent, flag);

		List<RewardItemAndMoney> listRewards = new List<RewardItemAndMoney>();
		
		if (dock != null)
		{
			// A child exp reward is added only when it is nonzero.
			if (dock.m_CompleteChildExp != 0)
			{
				RewardItemAndMoney reward = new RewardItemAndMoney();
				reward.AddNumericalReward(ItemNumerical_Type.ChildExp,(int)dock.m_CompleteChildExp);
				listRewards.Add(reward);
			}
			List<RewardItemElem> listItem = new List<RewardItemElem>();
			// This is the dock's own list, not a copy, so any doubling made in ExploreReward
			// appears in the popup.
			listItem = dock.m_CompleteRewardList;
			
			RewardItemAndMoney reward1 = new RewardItemAndMoney();
			reward1.m_ListRewardItems = listItem;
			// The item entry is added even when the dock's reward list is empty.
			listRewards.Add(reward1);
			
			param.SetReward(listRewards);
		}
        return param;
    }
}
