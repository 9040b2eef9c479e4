using System.Collections.Generic;
using LoveDance.Client.Network.DanceGroup;

namespace LoveDance.Client.Logic.DanceGroup
{
    /// <summary>
    /// 舞团仪式场景中的玩家：各玩家的信息和场景中的角色
    /// </summary>
    public class DanceGroupCeremonyData
    {
        /// <summary>
        /// 场景中玩家的角色ID，按进入的顺序
        /// </summary>
        public static List<uint> m_ListIDs = new List<uint>();

        /// <summary>
        /// 没有真实房间的仪式（只给自己看的）
        /// </summary>
        public static bool IsFakeRoom = false;

        private static Dictionary<uint, CeremonyPlayerShowInfo> s_Guests = new Dictionary<uint, CeremonyPlayerShowInfo>();
        private static Dictionary<uint, PlayerBase> s_Players = new Dictionary<uint, PlayerBase>();

        public static void AddCeremonyPlayer(CeremonyPlayerShowInfo info, PlayerBase player)
        {
            if (!s_Guests.ContainsKey(info.m_nPlayerID))
            {
                m_ListIDs.Add(info.m_nPlayerID);
            }
            s_Guests[info.m_nPlayerID] = info;
            s_Players[info.m_nPlayerID] = player;
        }

        public static CeremonyPlayerShowInfo GetCeremonyGuestById(uint roleID)
        {
            CeremonyPlayerShowInfo info = null;
            s_Guests.TryGetValue(roleID, out info);
            return info;
        }

        public static CeremonyPlayerShowInfo GetCeremonyInfoByIndex(uint roleID)
        {
            return GetCeremonyGuestById(roleID);
        }

        public static PlayerBase GetCeremonyPlayerById(uint roleID)
        {
            PlayerBase player = null;
            s_Players.TryGetValue(roleID, out player);
            return player;
        }
    }
}
