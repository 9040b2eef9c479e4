using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// The activities on now, with the rewards of each that the player can take. No message
    /// carries the activities on, so none is on.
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

        /// <summary>
        /// Whether the personal board shows the activity mark; the board clears it once seen.
        /// </summary>
        public static bool m_IsShowTips = false;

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

        // No message carries the charge, spend or exchange rewards ready to take: none, and none still to be won.
        public static int GetChargeRewardNum(out bool isNotAllGet)
        {
            isNotAllGet = false;
            return 0;
        }

        public static int GetSpendRewardNum(out bool isNotAllGet)
        {
            isNotAllGet = false;
            return 0;
        }

        public static int GetSpendRewardDayNum(out bool isNotAllGet, out AwardType awardType)
        {
            isNotAllGet = false;
            awardType = AwardType.None;
            return 0;
        }

        public static int GetCanExchangeNum()
        {
            return 0;
        }
    }
}
