using System.Collections.Generic;

namespace LoveDance.Client.Logic.Activeness
{
    /// <summary>
    /// The player's daily and weekly activeness points and the reward tiers, as the activeness
    /// window reads them. A daily tier is found by its Index, a weekly one by its position.
    /// </summary>
    public class ActivenessData
    {
        // MSG_S2C_GetActivenessDataRes carries no values (its processor reads none) and no table holds the tiers, so the points stay 0, there are no daily tiers and no weekly list.
        private static List<ActivenessRewardInfo> s_RewardList = new List<ActivenessRewardInfo>();

        public static int DayActiveness
        {
            get { return 0; }
        }

        public static int WeekActiveness
        {
            get { return 0; }
        }

        public static List<ActivenessRewardInfo> GetActivenessRewardsList()
        {
            return s_RewardList;
        }

        public static List<ActivenessRewardInfo> GetWeekRewardList()
        {
            return null;
        }

        public static ActivenessRewardInfo GetRewardByIndex(ushort index)
        {
            return null;
        }

        public static ActivenessRewardInfo GetWeekRewardByIndex(ushort index)
        {
            return null;
        }
    }
}
