/*
 * Holds one match stage's serialized schedule entries and finds the entry for a given Schedule.
 * OverviewMatch returns the stage name string, which serves as a lookup key. GetMatchStage builds
 * a Schedule-keyed dictionary from m_MatchSchedules on its first call, then answers every later
 * call from that dictionary.
 */
using System;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.DiamondLeague;
using UnityEngine;
using System.Collections.Generic;

/// <summary> 竞钻联赛界面配置表 </summary>
[Serializable]
public class DiamondLeagueOverview
{
    #region 属性方法

    public string OverviewMatch
    {
        get{return m_Stage;}
    }

    #endregion


    #region 公共方法

    public DiamondLeagueMatchSchedule GetMatchStage(Schedule schedule)
    {
        if(m_MatchScheduleDict == null)
        {
            // Runs only once, so changes to m_MatchSchedules after the first lookup are not seen;
            // if two entries share a Schedule, the later one in the array wins.
            m_MatchScheduleDict = new Dictionary<Schedule, DiamondLeagueMatchSchedule>(m_MatchSchedules.Length);
            Array.ForEach(m_MatchSchedules,
                   s => m_MatchScheduleDict[s.Schedule] = s);
        }

        DiamondLeagueMatchSchedule tmpSchedule;
        // On a miss TryGetValue leaves tmpSchedule null, so callers get null for a schedule with
        // no configured entry.
        m_MatchScheduleDict.TryGetValue(schedule, out tmpSchedule);
        return tmpSchedule;
    }

    #endregion

    #region 成员变量


    /// <summary> 竞钻联赛时段配置 </summary>
    [SerializeField]
    private DiamondLeagueMatchSchedule[] m_MatchSchedules = null;

    /// <summary> 用于缓存的字典 </summary>
    private Dictionary<Schedule, DiamondLeagueMatchSchedule> m_MatchScheduleDict;

    /// <summary> 竞钻联赛大赛程阶段 </summary>
    [EnumStringAttribute(typeof(MatchStage))]
    [SerializeField]
    private string m_Stage = MatchStage.Empty.ToString();
    
    #endregion
}
