/*
 * Keeps the client's copy of the music list event configuration in static fields. ProcessConfig
 * first wipes everything through ClearData and then rebuilds it from one server message. Songs are
 * looked up in CMusicInfoManager and indexed by mode and by music ID, and reward tiers are grouped
 * by mode with their rank ranges filled in. Several getters return the stored lists themselves, so
 * a caller that modifies them changes the shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LoveDance.Client.Network.MusicList;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Network.Music;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Logic.MusicList
{
    public class MusicListData
    {
        public static List<MusicListConfig> ConfigList = null;
        public static Dictionary<SongMode, List<MusicListReward>> Rewards = new Dictionary<SongMode, List<MusicListReward>>();

        /// <summary>
        /// Starts at SongMode.Max and is only ever lowered by ProcessConfig, ending as the smallest
        /// mode among the rewards; ClearData leaves it untouched.
        /// </summary>
        public static SongMode DefaultMode = SongMode.Max;
        public static uint StartTime = 0;
        public static uint EndTime = 0;
        public static bool IsOpen = false;
        /// <summary>
        /// Maps each mode to its songs; SongMode.Campaign holds every configured song that was
        /// found locally, whatever its modes.
        /// </summary>
        public static Dictionary<SongMode, List<CMusicInfo>> MusicInfoDict = new Dictionary<SongMode, List<CMusicInfo>>();
        public static Dictionary<uint, List<SongMode>> MusicModeDict = new Dictionary<uint, List<SongMode>>();
        public static List<CMusicInfo> MusicInfoList = new List<CMusicInfo>();

        /// <summary>
        /// Never returns null: an unknown mode yields a fresh empty list that is not stored, so
        /// adding to it has no effect on Rewards.
        /// </summary>
        public static List<MusicListReward> GetRewardList(SongMode mode)
        {
            List<MusicListReward> list = null;
            Rewards.TryGetValue(mode, out list);
            if (list == null)
                list = new List<MusicListReward>();
            return list;
        }

        public static void ProcessConfig(GameMsg_S2C_MusicList_Config configMsg)
        {
            if (configMsg != null)
            {
                MusicListConfig data = null;
                CMusicInfo info = null;
                MusicListReward reward = null;
                SongMode mode = SongMode.None;
                ClearData();
                ushort start = 1;
                // Campaign's list is created before the loop so that the unconditional add further
                // down always finds it.
                MusicInfoDict.Add(SongMode.Campaign, new List<CMusicInfo>());
                if (configMsg.m_Config != null)
                {
                    for(int i=0,count= configMsg.m_Config.Count; i<count; i++)
                    {
                        data = configMsg.m_Config[i];
                        // A config entry whose music ID isn't known locally is skipped entirely,
                        // so it appears in none of the three collections.
                        info = CMusicInfoManager.MusicDataMgr.GetMusicByID((ushort)data.mMusicId);
                        if (info == null)
                            continue;
                        for (int j = 0, jCount = data.mSongs.Count; j < jCount; j++)
                        {
                            mode = data.mSongs[j];
                            if (!MusicInfoDict.ContainsKey(mode))
                            {
                                MusicInfoDict[mode] = new List<CMusicInfo>() { info };
                            }
                            else if (!MusicInfoDict[mode].Contains(info))
                            {
                                MusicInfoDict[mode].Add(info);
                            }
                        }
                        MusicInfoDict[SongMode.Campaign].Add(info);
                        MusicModeDict[data.mMusicId] = data.mSongs;
                        MusicInfoList.Add(info);
                    }
                }
                

                if (configMsg.m_Reward != null)
                {
                    for (int i = 0, count = configMsg.m_Reward.Count; i < count; i++)
                    {
                        reward = configMsg.m_Reward[i];
                        // Compares SongMode by its underlying value; with rewards in modes 3 and
                        // 1, DefaultMode ends as 1.
                        if (DefaultMode > reward.mMode)
                            DefaultMode = reward.mMode;

                        // mRank is the last rank of a tier, and mFromRank is filled in as its
                        // first rank. The first reward seen for a mode starts at its own rank, and
                        // each later one starts one past the previous reward's mRank, which is
                        // tracked in start. Example: ranks 1, 3 and 10 arriving in that order give
                        // the bands 1-1, 2-3 and 4-10.
                        if (!Rewards.ContainsKey(reward.mMode))
                        {
                            reward.mFromRank = reward.mRank;
                            start = (ushort)(reward.mRank + 1);

                            Rewards[reward.mMode] = new List<MusicListReward>() { reward };
                        }
                        else if (!Rewards[reward.mMode].Contains(reward))
                        {
                            reward.mFromRank = start;
                            start = (ushort)(reward.mRank + 1);
                            Rewards[reward.mMode].Add(reward);
                        }
                    }
                }

                StartTime = configMsg.m_StartTime;
                EndTime = configMsg.m_EndTime;
                IsOpen = configMsg.m_IsOpen;
            }
        }

        public static List<CMusicInfo> GetMusicInfos(SongMode rankingMode)
        {
            List<CMusicInfo> list = null;
            if (!MusicInfoDict.TryGetValue(rankingMode, out list))
                list = new List<CMusicInfo>();
            return list;
        }

        /// <summary>
        /// A songID of 0 returns every mode key, Campaign included, as a new list. Any other ID
        /// returns the stored list, or null when the ID is absent.
        /// </summary>
        public static List<SongMode> GetMusicModes(int songID)
        {
            List<SongMode> list = null;
            if (songID == 0)
            {
                list = new List<SongMode>(MusicInfoDict.Keys);
            }
            else
            {
                MusicModeDict.TryGetValue((UInt32)songID, out list);
            }
            return list;
        }

        public static List<SongMode> GetMusicModes()
        {
            return new List<SongMode>(MusicInfoDict.Keys);
        }

        public static List<CMusicInfo> GetMusicInfos()
        {
            return MusicInfoList;
        }

        /// <summary>
        /// Goes through the songs in config order. For each song it formats every mode's tip text
        /// with musicDelimiter and drops the final character, then formats the mode text and the
        /// trimmed name with sepFormat. Example: with musicDelimiter "{0}," and modes A and B, the
        /// mode text becomes "A,B".
        /// </summary>
        public static string GetMusicListNames(string musicDelimiter, string sepFormat)
        {
            StringBuilder names = new StringBuilder();
            
            StringBuilder modes = new StringBuilder();
            List<SongMode> modeList = null;
            for (int i = 0, iCount = MusicInfoList.Count; i < iCount; i++)
            {
                modes.Length = 0;
                MusicModeDict.TryGetValue(MusicInfoList[i].MusicID, out modeList);
                if (modeList.Count > 0)
                {
                    for (int j = 0; j < modeList.Count; j++)
                    {
                        modes.AppendFormat(musicDelimiter, SystemTips.GetTipsContent(CommonFunc.GetModeTips(modeList[j])));
                    }
                    modes.Length--;
                }
                names.AppendFormat(sepFormat, modes.ToString(), MusicInfoList[i].MusicName.Trim());
                

            }
            return names.ToString();
        }

        public static  List<SongMode> GetMusicRewardModes()
        {
            return new List<SongMode>(Rewards.Keys);
        }

        public static bool Contains(ushort musicId, SongMode mode)
        {
            List<SongMode> list = null;
            MusicModeDict.TryGetValue(musicId, out list);
            if (list == null || list.Count == 0)
                return false;

            // A mode of 0 matches any song that has at least one mode.
            return mode == 0 || list.Contains(mode);
        }

        /// <summary>
        /// Empties the four collections but leaves DefaultMode, StartTime, EndTime and IsOpen as
        /// they were.
        /// </summary>
        public static void ClearData()
        {
            MusicInfoDict.Clear();
            MusicModeDict.Clear();
            Rewards.Clear();
            MusicInfoList.Clear();
        }
    }
}
