/*
 * Holds month card state in static fields that the month card handlers fill from server replies
 * and the UI reads. RefreshMonthCardInfo sets the state, times and daily reward values, while
 * UpdateDredgeMonthCard and UpdateRenewMonthCard set the opening reward values, so the two groups
 * of fields are filled by different messages. ClearMonthCardCache resets most fields to their
 * defaults, and IsShow derives whether a daily reward is waiting.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MonthCard;
namespace LoveDance.Client.Logic.MonthCard
{
    public class MonthCardData
    {
        //月卡状态  0 未开通  1 开通未领取 2 已经领取 前端判断月卡的开启时间
        public static byte m_MonthCardState = 0;

        //月卡开启时间 秒      以前月卡的开启时间开始计时
        public static int m_StartTime = 0;

        //月卡结束时间 秒      以前月卡的结束时间展示
        public static int m_EndTime = 0;

        //是否已经领取每日奖励  0 未领取 1 已领取
        public static byte m_GetGift = 0;

        //每日赠送绑定彩豆数量
        public static int m_DailyBindMBill = 0;

        //开通赠送绑定彩豆数量
        public static int m_DredgeBindMBill = 0;

        //每日奖励
        public static IList<RewardItemElem> m_DailyReward = new List<RewardItemElem>();

        //开通奖励
        public static IList<RewardItemElem> m_DredgeReward = new List<RewardItemElem>();

        //开通需要人民币 分
        public static int m_DredgeMoney = 0;

        //续费时不处理
        public static int m_DailyMoney = 0;

        //活动规则说明
        public static string m_RuleText = string.Empty;

        //错误码     0 失败  1 游戏开关没打开  2 无点券购买
        public static byte m_errorTypes = 0;

        //开通月卡前花费B绑装券
        public static int m_OpenUseMB = 0;

        //开通月卡后赠送B绑装券
        public static int m_AfterOpenGain = 0;

        //当前时间
        public static int m_Now = 0;

        /// <summary>
        /// Read flag kept apart from the server data; ClearMonthCardCache does not reset it, so
        /// once SetRead is called HasRead returns true for the rest of the process.
        /// </summary>
        private static bool m_hasRead = false;
        public static void SetRead()
        {
            m_hasRead = true;
        }
        public static bool HasRead()
        {
            return m_hasRead;
        }

        /// <summary>
        /// True when the card is open (state 1 or 2) and m_GetGift is 0: state 2 with m_GetGift 0
        /// gives true, while state 0 or m_GetGift 1 gives false.
        /// </summary>
        public static bool IsShow()
        {
            bool flag = false;
            if (m_MonthCardState == 1 || m_MonthCardState == 2)
            {
                if (m_GetGift == 0)
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Empties the reward lists in place rather than replacing them; m_errorTypes and the read
        /// flag keep their values.
        /// </summary>
        public static void ClearMonthCardCache()
        {
            m_MonthCardState = 0;
            m_StartTime = 0;
            m_EndTime = 0;
            m_GetGift = 0;
            m_DailyReward.Clear();
            m_DredgeReward.Clear();
            m_DailyBindMBill = 0;
            m_DredgeBindMBill = 0;
            m_DredgeMoney = 0;
            m_DailyMoney = 0;
            m_RuleText = string.Empty;
            m_OpenUseMB = 0;
            m_AfterOpenGain = 0;
            m_Now = 0;
        }

        public static void RefreshMonthCardInfo(GameMsg_S2C_RequestMonthCardRes res)
        {
            m_MonthCardState = res.m_MonthCardState;
            m_StartTime = res.m_StartTime;
            m_EndTime = res.m_EndTime;
            m_GetGift = res.m_GetGift;
            // Stores the message's list reference, not a copy, so this field and the message share
            // one list object.
            m_DailyReward = res.m_RewardList;
            m_DailyBindMBill = res.m_nBindMBill;
            m_DailyMoney = res.m_Money;
            m_RuleText = res.m_RuleText;
            m_OpenUseMB = res.m_OpenUseMB;
            m_AfterOpenGain = res.m_AfterOpenGain;
            m_Now = res.m_Now;
            
        }

        /// <summary>
        /// Opening values are written only here and in the renew update; the renew update differs
        /// by leaving m_GetGift unchanged.
        /// </summary>
        public static void UpdateDredgeMonthCard(GameMsg_S2C_DredgeMonthCardSuc res)
        {
            m_MonthCardState = res.m_MonthCardState;
            m_StartTime = res.m_StartTime;
            m_EndTime = res.m_EndTime;
            m_GetGift = res.m_GetGift;
            m_DredgeBindMBill = res.m_nBindMBill;
            m_DredgeReward = res.m_RewardList;
            m_DredgeMoney = res.m_Money;
        }

        public static void UpdateRenewMonthCard(GameMsg_S2C_RenewMonthCardSuc res)
        {
            m_MonthCardState = res.m_MonthCardState;
            m_StartTime = res.m_StartTime;
            m_EndTime = res.m_EndTime;
            m_DredgeReward = res.m_RewardList;
            m_DredgeBindMBill = res.m_nBindMBill;
            m_DredgeMoney = res.m_Money;
        }

        public static void UpdataError(byte error)
        {
            m_errorTypes = error;
        }

    }
}
