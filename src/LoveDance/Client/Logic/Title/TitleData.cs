using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Title;

namespace LoveDance.Client.Logic.Title
{
    /// <summary>
    /// The player's titles as the server reports them: the worn title (0 for none) and the time
    /// each title the player has worn stays owned. No message lists the titles a player owns: a
    /// title counts as owned once the server lets the player wear it, and stays so (forever unless
    /// the server gives its duration) until the server says it expired.
    /// </summary>
    public class TitleData
    {
        /// <summary>
        /// Remaining time that means the title never expires.
        /// </summary>
        public const float FOREVER = -1f;

        private static uint s_CurrentTitle = 0;

        // title id -> the Time.realtimeSinceStartup it expires at, or FOREVER
        private static Dictionary<uint, float> s_OwnedTitles = new Dictionary<uint, float>();

        public static uint CurrentTitle
        {
            get { return s_CurrentTitle; }
        }

        /// <summary>
        /// True for the title the player wears now (never for 0, "no title").
        /// </summary>
        public static bool IsSelected(uint titleID)
        {
            return titleID != 0 && titleID == s_CurrentTitle;
        }

        /// <summary>
        /// The titles of a tab, from the title table; null when no title uses the tab.
        /// </summary>
        public static List<CTitleInfo> TitleInfoList(uint tabID)
        {
            return StaticData.TitleDataMgr.GetTitleInfoListByTabID(tabID);
        }

        /// <summary>
        /// Seconds the title stays owned: 0 when not owned (or expired), FOREVER when it never
        /// expires.
        /// </summary>
        public static float GetSurplusTime(uint titleID)
        {
            float endTime = 0;
            if (!s_OwnedTitles.TryGetValue(titleID, out endTime))
            {
                return 0;
            }
            if (endTime == FOREVER)
            {
                return FOREVER;
            }
            float surplus = endTime - Time.realtimeSinceStartup;
            return surplus > 0 ? surplus : 0;
        }

        /// <summary>
        /// The result of looking the title up among the player's: 1 when found (owned), 0 when not
        /// (the title list shows its lock then).
        /// </summary>
        public static int FindTitleResult(uint titleID)
        {
            return GetSurplusTime(titleID) != 0 ? 1 : 0;
        }

        /// <summary>
        /// The server let the player wear the title (0 takes the worn title off).
        /// </summary>
        public static void ChangeTitle(uint titleID)
        {
            s_CurrentTitle = titleID;
            if (titleID != 0 && !s_OwnedTitles.ContainsKey(titleID))
            {
                s_OwnedTitles[titleID] = FOREVER;
            }
        }

        /// <summary>
        /// The worn title stays owned for the given seconds; 0 means it has expired and is taken off.
        /// </summary>
        public static void SyncCurrentTitleTime(uint durationSeconds)
        {
            if (s_CurrentTitle == 0)
            {
                return;
            }
            if (durationSeconds == 0)
            {
                s_OwnedTitles.Remove(s_CurrentTitle);
                s_CurrentTitle = 0;
            }
            else
            {
                s_OwnedTitles[s_CurrentTitle] = Time.realtimeSinceStartup + durationSeconds;
            }
        }
    }
}
