/*
 * Keeps the adventure quests in one static list, which Serialize replaces by reference.
 * RefreshQuestsState then writes the player's progress into the quest objects of that list in
 * place, matching them by quest ID.
 */
using System.Collections.Generic;
using LoveDance.Client.Network.Adventure;

namespace LoveDance.Client.Logic.Adventure
{
    /// <summary>
    /// 冒险活动的任务：配置来自活动配置，玩家的完成情况另外同步
    /// </summary>
    public class AdventureQuestData
    {
        static List<AdventureQuestInfo> m_AdventureQuestList = new List<AdventureQuestInfo>();

        public static List<AdventureQuestInfo> AdventureQuestList
        {
            get { return m_AdventureQuestList; }
        }

        public static void Serialize(List<AdventureQuestInfo> list)
        {
            m_AdventureQuestList = list;
        }

        /// <summary>
        /// 按任务ID更新玩家的任务状态、完成次数和待领取次数；列表中没有的任务不变
        /// </summary>
        public static void RefreshQuestsState(List<RoleAdventureQuest> roleQuests)
        {
            for (int i = 0; i < roleQuests.Count; i++)
            {
                RoleAdventureQuest roleQuest = roleQuests[i];
                for (int j = 0; j < m_AdventureQuestList.Count; j++)
                {
                    AdventureQuestInfo quest = m_AdventureQuestList[j];
                    // Each role quest is checked against every listed quest without stopping at a
                    // match. A quest ID that appears twice in the list gets the same progress on
                    // each copy, and the work grows as role quests times list size.
                    if (quest.m_nQuestID == roleQuest.m_nQuestID)
                    {
                        quest.m_nQuestState = roleQuest.m_nQuestState;
                        quest.m_nFinishTimes = roleQuest.m_nFinishTimes;
                        quest.m_nUnRewardTimes = roleQuest.m_nUnRewardTimes;
                    }
                }
            }
        }
    }
}
