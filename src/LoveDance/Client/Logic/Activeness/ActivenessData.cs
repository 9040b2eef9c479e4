using System.Collections.Generic;

namespace LoveDance.Client.Logic.Activeness
{
    /// <summary>
    /// The player's daily and weekly activeness points and the reward tiers, as the activeness
    /// window reads them. A daily tier is found by its Index, a weekly one by its position.
    /// </summary>
    public class ActivenessData
    {
        // No message class reads MSG_S2C_GetActivenessDataRes and no table holds the tiers, so the points stay 0, there are no daily tiers and no weekly list.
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
                if (s_RewardList[i] != null && s_RewardList[i].Index == index)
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
