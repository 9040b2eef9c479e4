using System;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.DiamondLeague;
using UnityEngine;

/// <summary> 竞钻联赛时段弹出框 </summary>
[Serializable]
public class DiamondLeagueMatchSchedule
{
    /// <summary> 时段赛程 </summary>
    public Schedule Schedule { get { return m_Schedule; } }

    /// <summary> 赛程时段说明文本 </summary>
    public string Overview { get { return m_Overview; } }

    /// <summary> 赛程时段日期文本 </summary>
    public string Duration { get { return m_Duration; } }

    /// <summary> 赛程 </summary>
    [SerializeField]
    private Schedule m_Schedule;

    /// <summary> 赛程时段说明文本 </summary>
    [SerializeField]
    private string m_Overview = null;

    /// <summary> 赛程时段日期文本 </summary>
    [SerializeField]
    private string m_Duration = null;
}
