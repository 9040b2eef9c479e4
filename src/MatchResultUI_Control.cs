using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Network.Room;

/// <summary>
/// Result panel of a dance: the dancers' rows ranked by place, the player's own hit counts beside
/// those of the row picked to compare with, and the team panel in a team dance. It fills itself
/// from RoomData each time it is shown.
/// </summary>
public class MatchResultUI_Control : MonoBehaviour
{
    [SerializeField]
    MatchResultUI_Rank[] m_Ranks;
    [SerializeField]
    MatchResultUI_Detail m_Detail;
    [SerializeField]
    TeamMatchResultUI_Control m_TeamResult;

    void OnEnable()
    {
        ShowResult();
    }

    /// <summary>
    /// The dancers with a place, first place on top; rows left over are hidden.
    /// </summary>
    public void ShowResult()
    {
        List<RoomPlayer> dancers = new List<RoomPlayer>();
        for (int i = 0; i < 4; i++)
        {
            RoomPlayer p = RoomData.GetPlayerInfoByPos(RoleRoomType.Dancer, i);
            if (p != null && p.MarkInfo.Place > 0)
            {
                dancers.Add(p);
            }
        }
        dancers.Sort(delegate(RoomPlayer a, RoomPlayer b) { return a.MarkInfo.Place.CompareTo(b.MarkInfo.Place); });

        bool isTeam = RoomData.DanceMode != RoomDanceMode.None;
        byte topTeam = TopTeam();
        int count = m_Ranks != null ? m_Ranks.Length : 0;
        for (int i = 0; i < count; i++)
        {
            bool show = i < dancers.Count;
            m_Ranks[i].gameObject.SetActive(show);
            if (show)
            {
                m_Ranks[i].RefreshResult(dancers[i], CommonLogicData.IsMainPlayer(dancers[i].RoleID));
                m_Ranks[i].RefreshTeamResult(dancers[i].TeamColor == topTeam, isTeam);
            }
        }

        if (m_Detail != null)
        {
            m_Detail.SetStaticLabel(RoomData.PlaySongMode);
            RoomPlayer me = RoomData.Me;
            if (me != null)
            {
                m_Detail.SetMyselfDetail(me.MarkInfo);
            }
        }

        if (m_TeamResult != null)
        {
            m_TeamResult.gameObject.SetActive(isTeam);
            if (isTeam)
            {
                m_TeamResult.ShowTeamInfo();
            }
        }
    }

    /// <summary>
    /// A rank row was picked: its dancer's counts go beside the player's own.
    /// </summary>
    public void RequestCompareWithOther(RoomMark markInfo, RoomPlayer playerInfo)
    {
        if (m_Detail != null)
        {
            m_Detail.SetVsOtherDetail(markInfo, playerInfo);
        }
    }

    /// <summary>
    /// The team with the highest team mark; 0 (no team) when no dancer is in a team.
    /// </summary>
    byte TopTeam()
    {
        byte team = 0;
        uint mark = 0;
        List<RoleTeamMarkInfo> teams = RoomData.TeamMarkInfo;
        for (int i = 0; i < teams.Count; i++)
        {
            if (team == 0 || teams[i].m_TeamMark > mark)
            {
                team = teams[i].m_eRoomTeamColor;
                mark = teams[i].m_TeamMark;
            }
        }
        return team;
    }
}
