using System;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.DiamondLeague;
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
        /// The server's clock less the local one, as the last sync gave it.
        /// </summary>
        private static TimeSpan s_ServerTimeOffset = TimeSpan.Zero;

        private static DiamondTimeInfo s_TimeInfo = new DiamondTimeInfo();

        /// <summary>
        /// Season, period, stage and schedule at the server's present time, from the league's
        /// table (StaticData.DiamondLeagueDataMgr), so it moves on as the schedule's times pass.
        /// </summary>
        public static DiamondTimeInfo TimeInfo
        {
            get
            {
                float clocking = 0f;
                StaticData.DiamondLeagueDataMgr.GetSeasonTime(DateTime.Now + s_ServerTimeOffset, ref s_TimeInfo, ref clocking);
                return s_TimeInfo;
            }
        }

        /// <summary>
        /// Takes the server's time stamp (seconds since 1970) of a sync.
        /// </summary>
        public static void SyncServerTime(uint nowTimeStamp)
        {
            s_ServerTimeOffset = CommonFunc.ConvertSecondToDateTime(nowTimeStamp) - DateTime.Now;
        }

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
