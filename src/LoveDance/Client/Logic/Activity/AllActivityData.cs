using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// The activities on now as the server last told them, with the rewards of each that the
    /// player can take. Nothing is on until the server tells.
    /// </summary>
    public static class AllActivityData
    {
        public static List<AllActivityInfo> m_AllActList = new List<AllActivityInfo>();
        public static FresherRewardData m_FresherRewardDataInfo = null;
        public static OnLineTimeInfo m_OnLineTimeInfo = new OnLineTimeInfo();

        /// <summary>
        /// True until the player opens the welfare window in this session.
        /// </summary>
        public static bool m_nFirstInGame = true;

        // Rewards ready to take, by activity; isNotAllGet tells whether some are still to be won.
        public static int m_ChargeRewardNum = 0;
        public static bool m_ChargeRewardNotAllGet = false;
        public static int m_SpendRewardNum = 0;
        public static bool m_SpendRewardNotAllGet = false;
        public static int m_SpendRewardDayNum = 0;
        public static bool m_SpendRewardDayNotAllGet = false;
        public static AwardType m_SpendRewardDayAwardType = AwardType.None;
        public static int m_CanExchangeNum = 0;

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

        public static int GetChargeRewardNum(out bool isNotAllGet)
        {
            isNotAllGet = m_ChargeRewardNotAllGet;
            return m_ChargeRewardNum;
        }

        public static int GetSpendRewardNum(out bool isNotAllGet)
        {
            isNotAllGet = m_SpendRewardNotAllGet;
            return m_SpendRewardNum;
        }

        public static int GetSpendRewardDayNum(out bool isNotAllGet, out AwardType awardType)
        {
            isNotAllGet = m_SpendRewardDayNotAllGet;
            awardType = m_SpendRewardDayAwardType;
            return m_SpendRewardDayNum;
        }

        public static int GetCanExchangeNum()
        {
            return m_CanExchangeNum;
        }
    }
}
