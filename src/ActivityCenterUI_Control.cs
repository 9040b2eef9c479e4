/*
 * Runs the activity centre window. OnShowWnd picks an activity type, and ShowActivity turns on at
 * most one of nine panel controls, then runs that panel's own init. Claims go out from the panels
 * or from the request methods here. The four server answers registered in Start rebuild a panel
 * only if m_CurActType still names it, or else show a failure tip. m_CurActType links the handlers
 * to whatever ShowActivity last showed.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;

/// <summary>
/// The activity centre: shows the panel of the activity it is opened on (ActCenWndParam, else the
/// first activity on), sends the panels' claims and shares, and refreshes a panel when the server
/// answers.
/// </summary>
public class ActivityCenterUI_Control : UIWnd
{
    [SerializeField]
    private GlobUI_PreviewControl m_PreviewControl;

    [SerializeField]
    private ActivityUI_ChargeRewardControl m_ChargeRewardControl;
    [SerializeField]
    private ActivityUI_ExpenseAndRechargeControl m_ExpenseAndRechargeControl;
    [SerializeField]
    private ActivityUI_HourlyOnlineControl m_HourlyOnlineControl;
    [SerializeField]
    private ActivityUI_OnLineTimeRewardControl m_OnLineTimeRewardControl;
    [SerializeField]
    private ActivityUI_PlainTextControl m_PlainTextControl;
    [SerializeField]
    private ActivityUI_ProprietaryControl m_ProprietaryControl;
    [SerializeField]
    private ActivityUI_RedEnvelopeControl m_RedEnvelopeControl;
    [SerializeField]
    private ActivityUI_OldUserReturnControl m_OldUserReturnControl;
    [SerializeField]
    private ActivityUI_OldUserShareControl m_OldUserShareControl;

    /// <summary>
    /// Set by every ShowActivity call. The handlers compare against it, so an answer for a panel
    /// that is not on screen does not rebuild it.
    /// </summary>
    private ActivityType m_CurActType = ActivityType.Activity_None;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_activitycenter; }
    }

    /// <summary>
    /// These handlers are registered once, when the component starts, on the window's NetObserver.
    /// </summary>
    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetDailyRechargeSpendRewardResult, OnGetDailyRechargeSpendRewardResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PlayerReturnShareResult, OnPlayerReturnShareResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCumulativeRechargeRewardSuc, OnGetCumulativeRechargeRewardSuc);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnGetOnlineRewardSuc);
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        // ExData that is not an ActCenWndParam counts as no parameter. If the list is then empty,
        // or its first entry is null, Activity_None stays and no panel shows.
        ActCenWndParam param = wndData != null ? wndData.ExData as ActCenWndParam : null;
        ActivityType actType = ActivityType.Activity_None;
        if (param != null)
        {
            // m_ActType is stored as a number and cast to ActivityType here; a value with no case
            // below shows no panel.
            actType = (ActivityType)param.m_ActType;
        }
        else if (AllActivityData.m_AllActList.Count > 0 && AllActivityData.m_AllActList[0] != null)
        {
            actType = (ActivityType)AllActivityData.m_AllActList[0].m_ActivityType;
        }
        // Passes true on every open so the panel scrolls back to its start. The refresh handlers
        // pass false, which keeps the player's scroll position.
        ShowActivity(actType, true);
    }

    /// <summary>
    /// Shows the one panel of that activity and hides the others; an activity without a panel
    /// here shows none.
    /// </summary>
    public void ShowActivity(ActivityType actType, bool reposition)
    {
        m_CurActType = actType;
        // Every panel is switched before the init, so the chosen one is active when it is filled
        // and all others are off.
        UIUtils.SetActive(m_ChargeRewardControl, actType == ActivityType.Activity_ChargeReward);
        UIUtils.SetActive(m_ExpenseAndRechargeControl, actType == ActivityType.Activity_ExpenseAndRecharge);
        UIUtils.SetActive(m_HourlyOnlineControl, actType == ActivityType.Activity_HourlyOnline);
        UIUtils.SetActive(m_OnLineTimeRewardControl, actType == ActivityType.Activity_OnLineTime);
        UIUtils.SetActive(m_PlainTextControl, actType == ActivityType.Activity_PlainText);
        UIUtils.SetActive(m_ProprietaryControl, actType == ActivityType.Activity_Proprietary);
        UIUtils.SetActive(m_RedEnvelopeControl, actType == ActivityType.Activity_RedEnvelope);
        UIUtils.SetActive(m_OldUserReturnControl, actType == ActivityType.Activity_OldUserReturn);
        UIUtils.SetActive(m_OldUserShareControl, actType == ActivityType.Activity_InviteShare);

        // Only the active panel is initialised. The plain-text, proprietary and red-envelope inits
        // take no reposition flag, and the two returning-player panels get their data passed from
        // AllActivityData.
        switch (actType)
        {
            case ActivityType.Activity_ChargeReward:
                m_ChargeRewardControl.Init(reposition);
                break;
            case ActivityType.Activity_ExpenseAndRecharge:
                m_ExpenseAndRechargeControl.Init(reposition);
                break;
            case ActivityType.Activity_HourlyOnline:
                m_HourlyOnlineControl.InitHourlyOnline(reposition);
                break;
            case ActivityType.Activity_OnLineTime:
                m_OnLineTimeRewardControl.Init(reposition);
                break;
            case ActivityType.Activity_PlainText:
                m_PlainTextControl.InitItemReward();
                break;
            case ActivityType.Activity_Proprietary:
                m_ProprietaryControl.InitActivityInfo();
                break;
            case ActivityType.Activity_RedEnvelope:
                m_RedEnvelopeControl.InitRedEnvelope();
                break;
            case ActivityType.Activity_OldUserReturn:
                m_OldUserReturnControl.InitData(AllActivityData.m_OldUserReturnInfo);
                break;
            case ActivityType.Activity_InviteShare:
                m_OldUserShareControl.InitData(AllActivityData.m_OldUserInviteShareInfo);
                break;
        }
    }

    public void OnClickPreview(CItemInfo info)
    {
        if (m_PreviewControl != null)
        {
            m_PreviewControl.OnClickPreview(info);
        }
    }

    /// <summary>
    /// Claims the daily top-up or spending tier of that index; the answer refreshes the panel.
    /// </summary>
    public void RequestGetDailyRechargeSpendReward(int index)
    {
        GameMsg_C2S_RequestGetDailyRechargeSpendReward msg = new GameMsg_C2S_RequestGetDailyRechargeSpendReward();
        msg.m_nIndex = index;
        NetworkMgr.SendMsg(msg);
        // Starts waiting on the same message type that OnGetDailyRechargeSpendRewardResult
        // handles.
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetDailyRechargeSpendRewardResult);
    }

    /// <summary>
    /// Claims the platform's own activity.
    /// </summary>
    public void RequestGetProprietaryReward()
    {
        // No waiting is started and no answer is handled for this claim here.
        NetworkMgr.SendMsg(new GameMsg_C2S_GetProprietaryReward());
    }

    private void OnGetDailyRechargeSpendRewardResult(GameMsgBase msg)
    {
        GameMsg_S2C_GetDailyRechargeSpendRewardResult res = msg as GameMsg_S2C_GetDailyRechargeSpendRewardResult;
        if (res == null)
        {
            return;
        }
        // An error of 0 means success. The tier is recorded as taken before the panel is rebuilt,
        // so the rebuilt row reads the new state. Any other error shows the tip whatever panel is
        // showing.
        if (res.m_nError == 0)
        {
            AllActivityData.SetExpenseAndRechargeGot(res.m_nIndex);
            if (m_CurActType == ActivityType.Activity_ExpenseAndRecharge)
            {
                m_ExpenseAndRechargeControl.Init(false);
            }
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("SpendReward_GetFail"));
        }
    }

    // ActivityLogic, registered before this window, has marked the tier or step taken.
    private void OnGetCumulativeRechargeRewardSuc(GameMsgBase msg)
    {
        // The panel is rebuilt without repositioning so the list keeps its scroll; if another
        // panel is showing, nothing is done.
        if (m_CurActType == ActivityType.Activity_ChargeReward)
        {
            m_ChargeRewardControl.Init(false);
        }
    }

    private void OnGetOnlineRewardSuc(GameMsgBase msg)
    {
        // This follows the same pattern as the top-up answer, for the online-time panel.
        if (m_CurActType == ActivityType.Activity_OnLineTime)
        {
            m_OnLineTimeRewardControl.Init(false);
        }
    }

    private void OnPlayerReturnShareResult(GameMsgBase msg)
    {
        GameMsg_S2C_PlayerReturnShareResult res = msg as GameMsg_S2C_PlayerReturnShareResult;
        // A successful share shows nothing here; only a non-zero error gives a tip. A message of
        // another type is ignored.
        if (res != null && res.m_nError != 0)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Activity_OldUserReturn_ShareFail"));
        }
    }

    private void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}
