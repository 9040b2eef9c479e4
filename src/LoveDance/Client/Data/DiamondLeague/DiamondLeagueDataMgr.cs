using System;
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
#if UNITY_EDITOR
#endif

namespace LoveDance.Client.Data.DiamondLeague
{
    public class DiamondLeagueDataMgr : StaticDataMgrBase
    {
        #region property
        /// <summary>
        /// 规则说明
        /// </summary>
        public string RulesContent { get; set; }
        #endregion

        #region data member
        Dictionary<ushort, Dictionary<ushort, CDiamondVoteInfo>> m_VoteInfoDict = new Dictionary<ushort, Dictionary<ushort, CDiamondVoteInfo>>();
        Dictionary<int, Dictionary<ushort, CDiamondPersonReward>> m_PersonRewardDict = new Dictionary<int, Dictionary<ushort, CDiamondPersonReward>>();
        Dictionary<ushort, Dictionary<ushort, CDiamondDanceReward>> m_DanceRewardDict = new Dictionary<ushort, Dictionary<ushort, CDiamondDanceReward>>();
        Dictionary<ushort, Dictionary<int, CDiamondLeagueInfo>> m_LeagueInfoDict = new Dictionary<ushort, Dictionary<int, CDiamondLeagueInfo>>();
        Dictionary<ushort, DiamondSeasonTime> m_SeasonTimeDict = new Dictionary<ushort, DiamondSeasonTime>();
        Dictionary<MatchStage, DiamondRankRange> m_RankRangeDict = new Dictionary<MatchStage, DiamondRankRange>();
        List<DiamondChallengeCount> m_ChallengeCountList = new List<DiamondChallengeCount>();
        #endregion

        #region public method

        /// <summary>
        /// 加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            bool isSuccess = false;
            if (file != null && file.IsOpen())
            {
                _Load<ushort, ushort, CDiamondVoteInfo>(file, m_VoteInfoDict);
                _Load<int, ushort, CDiamondPersonReward>(file, m_PersonRewardDict);
                _Load<ushort, ushort, CDiamondDanceReward>(file, m_DanceRewardDict);
                _Load<ushort, int, CDiamondLeagueInfo>(file, m_LeagueInfoDict);
                _Load<ushort, DiamondSeasonTime>(file, m_SeasonTimeDict);
                _Load<MatchStage, DiamondRankRange>(file, m_RankRangeDict);
                _Load<DiamondChallengeCount>(file, m_ChallengeCountList);
                isSuccess = true;
            }
            return isSuccess;
        }

        /// <summary>
        /// 根据赛季和期次获取钻石联赛投票信息
        /// </summary>
        public CDiamondVoteInfo GetDiamondVoteInfo(ushort season, ushort period)
        {
            CDiamondVoteInfo voteInfo = null;
            var periodDict = StaticDataMgrHelper.GetValue(m_VoteInfoDict, season);
            if (periodDict != null)
                voteInfo = StaticDataMgrHelper.GetValue(periodDict, period);
            return voteInfo;
        }

        /// <summary>
        /// 根据赛季和期次获取钻石联赛奖励信息（个人奖励，区别于列表奖励）
        /// </summary>
        public List<CDiamondPersonReward> GetPersonReward(ushort season, byte period)
        {
            List<CDiamondPersonReward> rewards = null;
            int key = season << 8 | period;
            var rankDict = StaticDataMgrHelper.GetValue(m_PersonRewardDict, key);
            if (rankDict != null)
                rewards = new List<CDiamondPersonReward>(rankDict.Values);
            return rewards;
        }

        /// <summary>
        /// 根据赛季获取钻石联赛奖励信息（团体奖励）
        /// </summary>
        public List<CDiamondDanceReward> GetDanceReward(ushort season)
        {
            List<CDiamondDanceReward> rewards = null;
            var rankDict = StaticDataMgrHelper.GetValue(m_DanceRewardDict, season);
            if (rankDict != null)
                rewards = new List<CDiamondDanceReward>(rankDict.Values);
            return rewards;
        }

        /// <summary>
        /// 获取赛季时间
        /// </summary>
        /// <returns>赛季</returns>
        public bool GetSeasonTime(DateTime time, ref DiamondTimeInfo timeInfo, ref float clocking)
        {
            bool ret = false;
            timeInfo.TotalCount = m_ChallengeCountList.Count > 0 ? m_ChallengeCountList[0].Count : 0;
            timeInfo.TimeList.Clear();
            double seconds = double.MaxValue;
            foreach (DiamondSeasonTime item in m_SeasonTimeDict.Values)
            {
                if (time < item.StartTime)
                {
                    // 报名
                    timeInfo.Season = item.Season;
                    timeInfo.Period = 1;
                    timeInfo.Stage = MatchStage.Empty;
                    timeInfo.TimeList.Clear();
                    var infoDict = StaticDataMgrHelper.GetValue(m_LeagueInfoDict, item.Season);
                    if (infoDict != null)
                    {
                        var itorInfo = infoDict.GetEnumerator();
                        if (itorInfo.MoveNext())
                        {
                            var info = itorInfo.Current.Value;
                            if (info != null)
                            {
                                timeInfo.Stage = MatchStage.Empty;
                                timeInfo.Period = info.Period;
                                timeInfo.Schedule = Schedule.Next;
                                timeInfo.TimeList.Add(info.EntryTime);
                                timeInfo.TimeList.Add(info.EndTime);
                                seconds = (info.EntryTime - time).TotalSeconds;
                                ret = true;
                            }
                        }
                    }
                    break;
                }
                if (time < item.EndTime)
                {
                    timeInfo.Season = item.Season;
                    var infoDict = StaticDataMgrHelper.GetValue(m_LeagueInfoDict, item.Season);
                    if (infoDict != null)
                    {
                        foreach (var info in infoDict.Values)
                        {
                            switch (info.Stage)
                            {
                                case MatchStage.Qualifiers:
                                    timeInfo.TimeList.Clear();
                                    if (time < info.EntryTime)
                                    {
                                        timeInfo.Period = 1;
                                        timeInfo.Stage = MatchStage.Empty;
                                        timeInfo.Schedule = Schedule.Next;
                                        seconds = (info.EntryTime - time).TotalSeconds;
                                        ret = true;
                                    }
                                    else if (time < info.EndTime)
                                    {
                                        timeInfo.Period = info.Period;
                                        timeInfo.Stage = info.Stage;
                                        timeInfo.Schedule = Schedule.Enterable;
                                        seconds = (info.EndTime - time).TotalSeconds;
                                        timeInfo.Period = info.Period;
                                        timeInfo.Stage = info.Stage;
                                        ret = true;
                                    }
                                    if (ret)
                                    {
                                        timeInfo.TimeList.Add(info.EntryTime);
                                        timeInfo.TimeList.Add(info.EndTime);
                                    }
                                    break;
                                case MatchStage.Vote:
                                    timeInfo.Period = info.Period;
                                    timeInfo.Stage = info.Stage;
                                    timeInfo.TimeList.Clear();
                                    if (time < info.EntryTime)
                                    {
                                        timeInfo.Schedule = Schedule.Forecast;
                                        seconds = (info.EntryTime - time).TotalSeconds;
                                        ret = true;
                                    }
                                    else if (time < info.EndTime)
                                    {
                                        timeInfo.Schedule = Schedule.Enterable;
                                        seconds = (info.EndTime - time).TotalSeconds;
                                        timeInfo.Period = info.Period;
                                        timeInfo.Stage = info.Stage;
                                        ret = true;
                                    }
                                    if (ret)
                                    {
                                        timeInfo.TimeList.Add(info.EntryTime);
                                        timeInfo.TimeList.Add(info.EndTime);
                                    }
                                    break;
                                case MatchStage.Knockout:
                                case MatchStage.Final32:
                                case MatchStage.Final8:
                                case MatchStage.Semifinals:
                                case MatchStage.Finals:
                                    timeInfo.Period = info.Period;
                                    timeInfo.Stage = info.Stage;
                                    timeInfo.TimeList.Clear();
                                    if (time < info.EntryTime)
                                    {
                                        timeInfo.Schedule = Schedule.Forecast;
                                        seconds = (info.EntryTime - time).TotalSeconds;
                                        timeInfo.TimeList.Add(info.EntryTime);
                                        timeInfo.TimeList.Add(info.StartTime);
                                        ret = true;
                                    }
                                    else if (time < info.StartTime)
                                    {
                                        timeInfo.Schedule = Schedule.Enterable;
                                        seconds = (info.StartTime - time).TotalSeconds;
                                        timeInfo.TimeList.Add(info.EntryTime);
                                        timeInfo.TimeList.Add(info.StartTime);
                                        ret = true;
                                    }
                                    else if (time < info.EndTime)
                                    {
                                        timeInfo.Schedule = Schedule.Clearing;
                                        seconds = (info.EndTime - time).TotalSeconds;
                                        timeInfo.TimeList.Add(info.EndTime);
                                        ret = true;
                                    }
                                    else
                                    {
                                        timeInfo.Period++;
                                    }
                                    break;
                            }
                            if (ret)
                            {
                                break;
                            }
                        }
                    }
                    break;
                }
                else
                {
                    timeInfo.Season = (ushort)(item.Season + 1);
                }
            }
            if (!ret)
            {
                timeInfo.Stage = MatchStage.Empty;
                timeInfo.Schedule = Schedule.None;
                seconds = double.MaxValue;
                timeInfo.TimeList.Clear();
            }
            clocking = (float)(seconds + 0.01f);
            return ret;
        }
        /// <summary>
        /// 根据阶段获取钻石联赛排行段信息
        /// </summary>
        public DiamondRankRange GetRankRange(MatchStage stage)
        {
            return StaticDataMgrHelper.GetValue(m_RankRangeDict, stage);
        }
        #endregion
    }
}
