using System.Collections.Generic;

namespace LoveDance.Client.Logic.MiShu
{
    /// <summary>
    /// The fresher (seven-day goal) quests, as the server sends them (QuestLogic): whether they are
    /// open and which are done with their reward not taken.
    /// </summary>
    public class FresherQuestData
    {
        //新手任务是否开启
        public static bool m_bIsOpen = false;

        //已完成未领奖的任务
        private static List<ushort> s_UnAwardQuests = new List<ushort>();

        //已完成未领奖的任务数
        public static int GetUnAwardCount()
        {
            return s_UnAwardQuests.Count;
        }

        /// <summary>
        /// The server's list of the quests done whose reward is not taken.
        /// </summary>
        public static void SetUnAwardQuests(List<ushort> questIDs)
        {
            s_UnAwardQuests = new List<ushort>(questIDs);
        }

        /// <summary>
        /// A quest's reward was taken.
        /// </summary>
        public static void OnQuestRewarded(ushort questID)
        {
            s_UnAwardQuests.Remove(questID);
        }
    }
}
