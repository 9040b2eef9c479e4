using System;
using LoveDance.Client.Data.Setting;

namespace LoveDance.Client.Logic.DiamondLeague
{
    /// <summary>
    /// The diamond league as the server last synced it (MSG_S2C_DiamondLeague_Sync).
    /// </summary>
    public class DiamondLeagueData
    {
        /// <summary>
        /// The player's challenges left.
        /// </summary>
        public static ushort Count = 0;

        /// <summary>
        /// Lit while challenges are left and the player has not opened the league today.
        /// </summary>
        public static bool HasRedPoint
        {
            get
            {
                DateTime lastClickTime = PlayerSetting.GetLastDiamondClickTime(CommonLogicData.MainPlayerID);
                return Count > 0 && DateTime.Today.Subtract(lastClickTime) >= TimeSpan.FromDays(1.0);
            }
        }
    }
}
