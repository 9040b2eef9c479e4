using System.Collections.Generic;

namespace LoveDance.Client.Logic.Activeness
{
    /// <summary>
    /// The player's daily and weekly activeness points and the reward tiers, as the activeness
    /// window reads them; ActivenessLogic sets them from MSG_S2C_GetActivenessDataRes. A daily
    /// tier is found by its Index, a weekly one by its position. Before the first answer the
    /// points are 0, there are no daily tiers and no weekly list.
    /// </summary>
    public class ActivenessData
    {
        private static int s_DayActiveness = 0;
        private static int s_WeekActiveness = 0;
        private static List<ActivenessRewardInfo> s_RewardList = new List<ActivenessRewardInfo>();
        private static List<ActivenessRewardInfo> s_WeekRewardList = null;

        public static int DayActiveness
        {
            get { return s_DayActiveness; }
        }

        public static int WeekActiveness
        {
            get { return s_WeekActiveness; }
        }

        public static void SetActivenessData(int dayActiveness, int weekActiveness, List<ActivenessRewardInfo> rewardList, List<ActivenessRewardInfo> weekRewardList)
        {
            s_DayActiveness = dayActiveness;
            s_WeekActiveness = weekActiveness;
            s_RewardList = rewardList;
            s_WeekRewardList = weekRewardList;
        }

        public static List<ActivenessRewardInfo> GetActivenessRewardsList()
        {
            return s_RewardList;
        }

        public static List<ActivenessRewardInfo> GetWeekRewardList()
        {
            return s_WeekRewardList;
        }

        public static ActivenessRewardInfo GetRewardByIndex(ushort index)
        {
            for (int i = 0; i < s_RewardList.Count; i++)
            {
                if (s_RewardList[i].Index == index)
                {
                    return s_RewardList[i];
                }
            }
            return null;
        }

        public static ActivenessRewardInfo GetWeekRewardByIndex(ushort index)
        {
            if (s_WeekRewardList != null && index < s_WeekRewardList.Count)
            {
                return s_WeekRewardList[index];
            }
            return null;
        }
    }
}
