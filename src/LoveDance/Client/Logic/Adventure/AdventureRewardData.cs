/*
 * Holds the adventure reward table in static state, shared by all callers. Serialize keeps the
 * received list as is and rebuilds a level-keyed dictionary, which GetAdventureRewardInfo uses for
 * lookups. The player's own reward records are assigned separately by AdventureLogic.
 */
using System.Collections.Generic;
using LoveDance.Client.Network.Adventure;

namespace LoveDance.Client.Logic.Adventure
{
    public class AdventureRewardData
    {
        public AdventureRewardData()
        {
        }

        static Dictionary<int, AdventureRewardInfo> m_AdventureRewardDic = new Dictionary<int, AdventureRewardInfo>();
        static List<AdventureRewardInfo> m_AdventureRewardList = new List<AdventureRewardInfo>();
        public static List<AdventureRewardInfo> AdventureRewardList
        {
            get { return AdventureRewardData.m_AdventureRewardList; }
        }
        public static List<RoleAdventureReward> m_PlayerRewardInfos = new List<RoleAdventureReward>();

        public static void Serialize(List<AdventureRewardInfo> list)
        {
            m_AdventureRewardDic.Clear();
            // Keeps the caller's list by reference; the getter returns this same object.
            m_AdventureRewardList = list;
            // Counts entries, not the highest level: entries with levels 1, 2, 2 give MaxLevel 3,
            // while the dictionary holds two keys.
            AdventureData.MaxLevel = list.Count;
            int count = list.Count;
            AdventureRewardInfo info = null;
            for (int i = 0; i < count; i++)
            {
                info = list[i];
                if (!m_AdventureRewardDic.ContainsKey(info.m_nLevel))
                {
                    m_AdventureRewardDic.Add(info.m_nLevel, info);
                }
                else
                {
                    // When a level appears twice, the later entry replaces the earlier one.
                    m_AdventureRewardDic[info.m_nLevel] = info;
                }
            }
        }

        public static AdventureRewardInfo GetAdventureRewardInfo(int level)
        {
            AdventureRewardInfo info = null;
            // Returns null when no entry has this level, including before any Serialize call.
            m_AdventureRewardDic.TryGetValue(level, out info);
            return info;
        }
    }
}
