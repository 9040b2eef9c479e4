using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Activity;

namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// The activities on now, with the rewards of each that the player can take, as the server's
    /// MSG_S2C_GetAllActivitiesInfoSuc gives them (ActivityLogic fills them); the claims that
    /// messages answer (the daily top-up and spending tiers) are kept here.
    /// </summary>
    public static class AllActivityData
    {
        public static List<AllActivityInfo> m_AllActList = new List<AllActivityInfo>();
        public static FresherRewardData m_FresherRewardDataInfo = null;
        public static OnLineTimeInfo m_OnLineTimeInfo = new OnLineTimeInfo();

        /// <summary>
        /// The activity hall's pictures, in the order they turn.
        /// </summary>
        public static List<HotActivityInfo> m_HotActList = new List<HotActivityInfo>();

        public static ChargeRewardActivityInfo m_ChargeRewardInfo = null;
        public static ExpenseAndRechargeDayInfo m_ExpenseAndRechargeDay = null;
        public static HourlyOnlineInfo m_HourlyOnlineInfo = null;
        public static PlainTextActivityInfo m_PlainTextInfo = null;
        public static ProprietaryActivityInfo m_proprietaryDataInfo = null;
        public static DanceGroupRedEnvelopeInfo m_RedEnvelopeInfo = null;
        public static OldUserReturnInfo m_OldUserReturnInfo = null;
        public static OldUserInviteShareInfo m_OldUserInviteShareInfo = null;
        public static ExchangeSealInfo m_ExchangeSealInfo = new ExchangeSealInfo();

        /// <summary>
        /// Whether the personal board shows the activity tip; looking at the board clears it.
        /// </summary>
        public static bool m_IsShowTips = false;

        /// <summary>
        /// True until the player opens the welfare window in this session.
        /// </summary>
        public static bool m_nFirstInGame = true;

        /// <summary>
        /// Takes the server's activities and their panels' info in place of what was there: an
        /// activity the message leaves out is no longer on.
        /// </summary>
        public static void RefreshAllActivities(GameMsg_S2C_GetAllActivitiesInfoSuc msg)
        {
            m_AllActList = msg.m_AllActList;
            m_HotActList = msg.m_HotActList;
            m_ChargeRewardInfo = msg.m_ChargeRewardInfo;
            m_HourlyOnlineInfo = msg.m_HourlyOnlineInfo;
            m_PlainTextInfo = msg.m_PlainTextInfo;
            m_OnLineTimeInfo = msg.m_OnLineTimeInfo;
            m_proprietaryDataInfo = msg.m_ProprietaryInfo;
            m_RedEnvelopeInfo = msg.m_RedEnvelopeInfo;
            m_ExpenseAndRechargeDay = msg.m_ExpenseAndRechargeDay;
            m_OldUserReturnInfo = msg.m_OldUserReturnInfo;
            m_OldUserInviteShareInfo = msg.m_OldUserInviteShareInfo;
        }

        public static bool isOpened(ActivityType type)
        {
            for (int i = 0; i < m_AllActList.Count; ++i)
            {
                if (m_AllActList[i] != null && m_AllActList[i].m_ActivityType == (byte)type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The total top-up tiers reached and not claimed; isNotAllGet tells whether any tier is
        /// still unclaimed, reached or not.
        /// </summary>
        public static int GetChargeRewardNum(out bool isNotAllGet)
        {
            isNotAllGet = false;
            int num = 0;
            if (m_ChargeRewardInfo != null)
            {
                for (int i = 0; i < m_ChargeRewardInfo.m_ListRewardInfo.Count; ++i)
                {
                    ChargeRewardInfo info = m_ChargeRewardInfo.m_ListRewardInfo[i];
                    if (info != null && !info.m_bAlreadyGet)
                    {
                        isNotAllGet = true;
                        if (m_ChargeRewardInfo.m_nChargeGrandTotal >= info.m_nTarget)
                        {
                            ++num;
                        }
                    }
                }
            }
            return num;
        }

        // No message carries the total spending or exchange rewards ready to take: none, and none still to be won.
        public static int GetSpendRewardNum(out bool isNotAllGet)
        {
            isNotAllGet = false;
            return 0;
        }

        /// <summary>
        /// The daily top-up and spending tiers reached and not claimed; awardType is the type of
        /// the first of them.
        /// </summary>
        public static int GetSpendRewardDayNum(out bool isNotAllGet, out AwardType awardType)
        {
            isNotAllGet = false;
            awardType = AwardType.None;
            int num = 0;
            if (m_ExpenseAndRechargeDay != null)
            {
                for (int i = 0; i < m_ExpenseAndRechargeDay.m_ListInfo.Count; ++i)
                {
                    ExpenseAndRechargeInfo info = m_ExpenseAndRechargeDay.m_ListInfo[i];
                    if (info != null && !info.m_bAlreadyGet)
                    {
                        isNotAllGet = true;
                        if (CanGetExpenseAndRecharge(info))
                        {
                            if (num == 0)
                            {
                                awardType = info.GetAwardType();
                            }
                            ++num;
                        }
                    }
                }
            }
            return num;
        }

        public static int GetCanExchangeNum()
        {
            return 0;
        }

        /// <summary>
        /// The daily tiers of one type, in the order the activity gives them.
        /// </summary>
        public static List<ExpenseAndRechargeInfo> SeleteExpenseAndRecharge(AwardType type)
        {
            List<ExpenseAndRechargeInfo> list = new List<ExpenseAndRechargeInfo>();
            if (m_ExpenseAndRechargeDay != null)
            {
                for (int i = 0; i < m_ExpenseAndRechargeDay.m_ListInfo.Count; ++i)
                {
                    ExpenseAndRechargeInfo info = m_ExpenseAndRechargeDay.m_ListInfo[i];
                    if (info != null && info.GetAwardType() == type)
                    {
                        list.Add(info);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// A tier is reached when the day's top-up, spending or both meet what it needs.
        /// </summary>
        public static bool CanGetExpenseAndRecharge(ExpenseAndRechargeInfo info)
        {
            if (m_ExpenseAndRechargeDay == null || info == null)
            {
                return false;
            }
            switch (info.GetAwardType())
            {
                case AwardType.Recharge:
                    return m_ExpenseAndRechargeDay.m_Recharge >= info.m_nRechargeValue;
                case AwardType.Spend:
                    return m_ExpenseAndRechargeDay.m_Expense >= info.m_nSpendValue;
                case AwardType.RechargeSpend:
                    return m_ExpenseAndRechargeDay.m_Recharge >= info.m_nRechargeValue && m_ExpenseAndRechargeDay.m_Expense >= info.m_nSpendValue;
            }
            return false;
        }

        /// <summary>
        /// Marks the total top-up tier of that index claimed, as the server's claim answer says.
        /// </summary>
        public static void SetChargeRewardGot(int index)
        {
            if (m_ChargeRewardInfo == null)
            {
                return;
            }
            for (int i = 0; i < m_ChargeRewardInfo.m_ListRewardInfo.Count; ++i)
            {
                ChargeRewardInfo info = m_ChargeRewardInfo.m_ListRewardInfo[i];
                if (info != null && info.m_nIndex == index)
                {
                    info.m_bAlreadyGet = true;
                }
            }
        }

        /// <summary>
        /// Marks the daily tier of that index claimed, as the server's claim answer says.
        /// </summary>
        public static void SetExpenseAndRechargeGot(int index)
        {
            if (m_ExpenseAndRechargeDay == null)
            {
                return;
            }
            for (int i = 0; i < m_ExpenseAndRechargeDay.m_ListInfo.Count; ++i)
            {
                ExpenseAndRechargeInfo info = m_ExpenseAndRechargeDay.m_ListInfo[i];
                if (info != null && info.m_nIndex == index)
                {
                    info.m_bAlreadyGet = true;
                }
            }
        }
    }
}
