/*
 * Each handler casts the message to its own type and does nothing when the cast fails. Otherwise
 * it writes the message's values into the static AllActivityData or ThemeActivityData for other
 * code to read. Handlers differ in scope: the full activities answer replaces every panel's info,
 * while the update and claim messages change single fields of what is already held.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;

namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// Fills AllActivityData from the server: the activities on with their panels' info
    /// (MSG_S2C_GetAllActivitiesInfoSuc), the total top-up and online-time updates and claims; and
    /// ThemeActivityData from the theme activity's config (MSG_S2C_ThemeActivity_ConfigRes). It is
    /// registered before the world window, so the world bar's processors of the same messages read
    /// the data already filled.
    /// </summary>
    public class ActivityLogic : BaseLogic
    {
        public ActivityLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        public override void RegistNetMessage()
        {
            // The base registration runs before this class adds its own processors.
            base.RegistNetMessage();
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc, OnGetAllActivitiesInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateCumulativeRechargeNum, OnUpdateCumulativeRechargeNum);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCumulativeRechargeRewardSuc, OnGetCumulativeRechargeReward);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateOnlineRewardInfo, OnUpdateOnlineRewardInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetOnlineRewardSuc, OnGetOnlineReward);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ThemeActivity_ConfigRes, OnGetThemeActivityConfig);
        }

        public static ActivityLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new ActivityLogic(netObserver);
        }

        private void OnGetAllActivitiesInfo(GameMsgBase msg)
        {
            GameMsg_S2C_GetAllActivitiesInfoSuc res = msg as GameMsg_S2C_GetAllActivitiesInfoSuc;
            if (res != null)
            {
                // This replaces the lists and panel infos wholesale with the message's, including
                // the online-time info.
                AllActivityData.RefreshAllActivities(res);
            }
        }

        private void OnUpdateCumulativeRechargeNum(GameMsgBase msg)
        {
            GameMsg_S2C_UpdateCumulativeRechargeNum res = msg as GameMsg_S2C_UpdateCumulativeRechargeNum;
            // A total update that arrives before any top-up activity info exists is dropped, not
            // kept for later.
            if (res != null && AllActivityData.m_ChargeRewardInfo != null)
            {
                AllActivityData.m_ChargeRewardInfo.m_nChargeGrandTotal = res.m_nChargeGrandTotal;
            }
        }

        private void OnGetCumulativeRechargeReward(GameMsgBase msg)
        {
            GameMsg_S2C_GetCumulativeRechargeRewardSuc res = msg as GameMsg_S2C_GetCumulativeRechargeRewardSuc;
            if (res != null)
            {
                // Only the tier whose m_nIndex matches is marked claimed; an unknown index changes
                // nothing.
                AllActivityData.SetChargeRewardGot(res.m_nIndex);
            }
        }

        private void OnGetOnlineReward(GameMsgBase msg)
        {
            GameMsg_S2C_GetOnlineRewardSuc res = msg as GameMsg_S2C_GetOnlineRewardSuc;
            if (res != null)
            {
                // The current online-time info is written in place, so its other fields keep what
                // the last full update gave.
                AllActivityData.m_OnLineTimeInfo.m_CurIndex = res.m_nCurIndex;
                AllActivityData.m_OnLineTimeInfo.m_CurTimeRemain = res.m_nTimeRemain;
            }
        }

        private void OnUpdateOnlineRewardInfo(GameMsgBase msg)
        {
            GameMsg_S2C_UpdateOnlineRewardInfo res = msg as GameMsg_S2C_UpdateOnlineRewardInfo;
            if (res != null)
            {
                // The whole online-time info is swapped for the message's object.
                AllActivityData.m_OnLineTimeInfo = res.m_OnLineTimeInfo;
            }
        }

        private void OnGetThemeActivityConfig(GameMsgBase msg)
        {
            GameMsg_S2C_ThemeActivity_ConfigRes res = msg as GameMsg_S2C_ThemeActivity_ConfigRes;
            if (res != null)
            {
                // The theme config is handed over whole; ThemeActivityData decides what to keep
                // from it.
                ThemeActivityData.RefreshConfig(res);
            }
        }
    }
}
