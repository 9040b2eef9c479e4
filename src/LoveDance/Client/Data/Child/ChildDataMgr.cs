/*
 * Reads five child data sections back to back from one XQFileStream and offers keyed lookups over
 * them. The sections are state animation lists, level configs, mood value bands, explore configs
 * and explore rewards. The base class's _Load reads each section into a fresh collection, and for
 * level configs it passes a callback that records the highest child level. Explore rewards are
 * read as a flat list and then grouped by their Index. Lookups return null for a missing key, but
 * MoodLevel needs Load to have run first.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Child
{
    /// <summary>
    /// 萌娃基础数据
    /// </summary>
    public class ChildDataMgr : StaticDataMgrBase, IXQFileLoadable
    {
        private Dictionary<uint, ChildAniList> m_StateAniListDic = null;
        public Dictionary<uint, ChildAniList> StateAniListDic
        {
            get { return m_StateAniListDic; }
        }
        public ChildAniList GetAniListById(uint id)
        {
            return (m_StateAniListDic != null && m_StateAniListDic.ContainsKey(id)) ? m_StateAniListDic[id] : null;
        }

        private Dictionary<ushort, ChildLevelConfig> m_LevelConfigDic = null;
        public ChildLevelConfig GetConfigByLevel(ushort level)
        {
            return (m_LevelConfigDic != null && m_LevelConfigDic.ContainsKey(level)) ? m_LevelConfigDic[level] : null;
        }

        private ushort m_MaxConfigLevel = 0;
        public ushort MaxChildLevel
        {
            get { return m_MaxConfigLevel; }
        }
        /// <summary>
        /// Callback given to _Load for level configs. It keeps the largest ChildLevel seen, so
        /// MaxChildLevel stays 0 until a config with a higher level arrives. Null configs are
        /// ignored.
        /// </summary>
        private void OnLevelConfigLoad(ChildLevelConfig config, ushort index)
        {
            if (config != null && config.ChildLevel > m_MaxConfigLevel)
            {
                m_MaxConfigLevel = config.ChildLevel;
            }
        }

        private Dictionary<ushort, ChildMoodValueInfo> m_MoodValueInfoFDic = null;
        private void OnMoodValueLoad(ChildMoodValueInfo info, ushort index)
        {
        }
        private Dictionary<ushort, ChildExploreInfo> m_ExploreInfoDic = null;
        private void OnExploreConfigLoad(ChildExploreInfo arg1, ushort arg2)
        {
        }

        /// <summary>
        /// Scans the mood bands and returns the Level of the first one whose inclusive range
        /// LowerLimit to UpLimit holds the value, or 0 when none does. With bands 0–9 at level 1
        /// and 10–19 at level 2, a value of 15 gives 2 and 25 gives 0. The band dictionary is null
        /// before Load, so call this only afterwards.
        /// </summary>
        public ushort MoodLevel(float currentValue)
        {
            ushort currentLevel = 0;
            ChildMoodValueInfo tmpFInfo = null;
            foreach (ushort id in m_MoodValueInfoFDic.Keys)
            {
                tmpFInfo = m_MoodValueInfoFDic[id];
                if (currentValue >= tmpFInfo.LowerLimit && currentValue <= tmpFInfo.UpLimit)
                {
                    currentLevel = tmpFInfo.Level;
                    break;
                }
            }
            return currentLevel;
        }

        public ChildExploreInfo GetDetailInfo(ushort id)
        {
            ChildExploreInfo info = null;
            if (m_ExploreInfoDic != null && m_ExploreInfoDic.ContainsKey(id))
            {
                info = m_ExploreInfoDic[id];
            }
            return info;
        }

        private List<ExploreNormalReward> m_ExploreReward = null;
        private Dictionary<int, List<ExploreNormalReward>> m_ExploreRewardDic = null;
        /// <summary>
        /// Returns the grouped list itself for that Index, or null when no loaded reward carries
        /// it.
        /// </summary>
        public List<ExploreNormalReward> ExploreRewardListByID(int id)
        {
            List<ExploreNormalReward> tmpListReward = null;
            if (m_ExploreRewardDic != null && m_ExploreRewardDic.ContainsKey(id))
            {
                tmpListReward = m_ExploreRewardDic[id];
            }
            return tmpListReward;
        }

        /// <summary>
        /// The sections sit back to back in the same stream, so the order of these calls must match
        /// the file layout. Reordering them would make every later section read the wrong bytes.
        /// </summary>
        public bool Load(XQFileStream file) {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_StateAniListDic = new Dictionary<uint, ChildAniList>();
            _Load<ChildAniList>(file, m_StateAniListDic);

            m_LevelConfigDic = new Dictionary<ushort, ChildLevelConfig>();
            _Load(file, m_LevelConfigDic, OnLevelConfigLoad);

            m_MoodValueInfoFDic = new Dictionary<ushort, ChildMoodValueInfo>();
            _Load(file, m_MoodValueInfoFDic,OnMoodValueLoad);
            m_ExploreInfoDic = new Dictionary<ushort, ChildExploreInfo>();
            _Load(file, m_ExploreInfoDic,OnExploreConfigLoad);

            m_ExploreReward = new List<ExploreNormalReward>();
            _Load(file, m_ExploreReward);
            m_ExploreRewardDic = new Dictionary<int, List<ExploreNormalReward>>();
            ExploreNormalReward tmpInfo = null;
            // Groups the flat reward list by Index and keeps file order within each group. Rewards
            // with Index 3, 3, 5 give {3: [first, second], 5: [third]}. Null entries are skipped.
            for (int i = 0; i < m_ExploreReward.Count; i++)
            {
                tmpInfo = m_ExploreReward[i];
                if (tmpInfo != null && m_ExploreRewardDic != null)
                {
                    if (m_ExploreRewardDic.ContainsKey((int)tmpInfo.Index))
                    {
                        m_ExploreRewardDic[(int)tmpInfo.Index].Add(tmpInfo);
                    }
                    else 
	                {
                        List<ExploreNormalReward> tmpListFReward = new List<ExploreNormalReward>();
                        tmpListFReward.Add(tmpInfo);
                        m_ExploreRewardDic.Add((int)tmpInfo.Index,tmpListFReward);
	                }
                }
            }
            return true;
        }
    }
}
