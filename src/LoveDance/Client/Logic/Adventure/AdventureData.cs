using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Network.Adventure;

namespace LoveDance.Client.Logic.Adventure
{
    /// <summary>
    /// Static store of the adventure state: the open flags and week end from the config reply, the
    /// player's level, bonus points and suit, the level count of the reward table, and the reward
    /// shown after a claim.
    /// </summary>
    public class AdventureData
    {
        public static bool m_bIsOpen;

        public static bool m_bIsQuestOpen;

        public static uint m_WeeklyEndTime;

        /// <summary>
        /// Set by AdventureRewardData from the number of reward levels.
        /// </summary>
        public static int MaxLevel;

        public static AdventurePlayerInfo m_PlayerInfo = new AdventurePlayerInfo();

        public static RewardWithVipWndParam CurShowReward;

        public static void Serialize(AdventurePlayerInfo playerInfo)
        {
            m_PlayerInfo = playerInfo;
        }

        /// <summary>
        /// The level goes through AdventurePlayerInfo.Level, so it is held at MaxLevel.
        /// </summary>
        public static void RefreshLevelAndPoint(int level, int bonusPoint)
        {
            m_PlayerInfo.Level = level;
            m_PlayerInfo.m_nBonusPoint = bonusPoint;
        }
    }
}
