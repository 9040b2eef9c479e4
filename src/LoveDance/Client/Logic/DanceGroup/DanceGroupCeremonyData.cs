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

        // No first-commit message carries the ceremony's guests, so no one is ever found.
        public static CeremonyPlayerShowInfo GetCeremonyGuestById(uint roleID)
        {
            return null;
        }

        public static CeremonyPlayerShowInfo GetCeremonyInfoByIndex(uint roleID)
        {
            return GetCeremonyGuestById(roleID);
        }

        public static PlayerBase GetCeremonyPlayerById(uint roleID)
        {
            return null;
        }
    }
}
