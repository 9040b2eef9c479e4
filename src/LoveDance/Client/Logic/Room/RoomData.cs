/*
 * Holds the current dance room as static state: its settings and chosen song, dancers and audience
 * as RoomPlayer records in two separate lists, scene characters by role id, and the heart-beat
 * teams' marks. Server-driven updates add or replace records by role id or team, and lookups
 * search the lists by id or position. ResetRoom clears only match state between rounds.
 * DestroyRoom also destroys every character except the main player's, empties the player
 * collections and then calls ResetRoom. All of it is shared static state, so every caller sees and
 * changes the same room.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Room;

namespace LoveDance.Client.Logic.Room
{
    /// <summary>
    /// 当前舞蹈房间：房间设置、选的歌，房间里的舞者和观众以及他们在场景中的角色
    /// </summary>
    public static class RoomData
    {
        /// <summary>
        /// Dancers and audience are kept apart. A record's RoleType picks its list when it is
        /// added, and each lookup must be told which list to search.
        /// </summary>
        private static List<RoomPlayer> s_Dancers = new List<RoomPlayer>();
        private static List<RoomPlayer> s_Audiences = new List<RoomPlayer>();
        /// <summary>
        /// Scene characters keyed by role id. AddRoomPlayer fills this map separately from the two
        /// record lists, so a role can have a record without a character, or a character without a
        /// record.
        /// </summary>
        private static Dictionary<uint, PlayerBase> s_RoomPlayers = new Dictionary<uint, PlayerBase>();
        private static List<HeartBeatMarkInfo> s_HeartBeatMarks = new List<HeartBeatMarkInfo>();

        public static CreateRoomType RoomType = CreateRoomType.Normal;
        public static bool IsHost = false;
        public static bool IsSingle = false;
        public static bool IsCreatingRoom = false;
        public static bool HasQuit = false;
        public static bool HasInMatch = false;

        public static int ChoosedScene = 0;
        public static int ChoosedSongID = 0;
        public static SongMode ChoosedSongMode = SongMode.None;
        // no first-commit message tells the room's level: a room starts on the first one
        public static SongLevel ChoosedSongLevel = SongLevel.Easy;

        /// <summary>
        /// 比赛开始后实际跳的模式
        /// </summary>
        public static SongMode PlaySongMode = SongMode.None;

        /// <summary>
        /// 房间的跳舞方式（各自跳或分队跳）
        /// </summary>
        public static RoomDanceMode DanceMode = RoomDanceMode.None;

        /// <summary>
        /// 分队跳时各队的总分：队里舞者这一局的分数之和（每次取都是新的列表）
        /// </summary>
        public static List<RoleTeamMarkInfo> TeamMarkInfo
        {
            get
            {
                List<RoleTeamMarkInfo> teams = new List<RoleTeamMarkInfo>();
                for (int i = 0; i < s_Dancers.Count; i++)
                {
                    RoomPlayer dancer = s_Dancers[i];
                    // Dancers with no team color count toward no team. Example: red 100, red 50,
                    // blue 80, and one uncolored dancer with 70 give red 150 and blue 80, ordered
                    // by each color's first dancer.
                    if (dancer.TeamColor == (byte)RoomTeamColor.NONE)
                    {
                        continue;
                    }
                    RoleTeamMarkInfo team = teams.Find(delegate(RoleTeamMarkInfo t) { return t.m_eRoomTeamColor == dancer.TeamColor; });
                    if (team == null)
                    {
                        team = new RoleTeamMarkInfo();
                        team.m_eRoomTeamColor = dancer.TeamColor;
                        teams.Add(team);
                    }
                    team.m_TeamMark += dancer.MarkInfo.Mark;
                }
                return teams;
            }
        }

        /// <summary>
        /// 主角在房间中的信息
        /// </summary>
        public static RoomPlayer Me
        {
            // Searches the dancers first, then the audience; null when the main player is in
            // neither list.
            get { return GetPlayerInfoByID(RoleRoomType.Dancer, CommonLogicData.MainPlayerID) ?? GetPlayerInfoByID(RoleRoomType.Audience, CommonLogicData.MainPlayerID); }
        }

        /// <summary>
        /// 房间里的角色（一份新的列表）
        /// </summary>
        public static List<PlayerBase> RoomPlayers
        {
            // A copy, so callers can add or remove entries without touching the stored map.
            get { return new List<PlayerBase>(s_RoomPlayers.Values); }
        }

        /// <summary>
        /// 选的模式是否是超级模式
        /// </summary>
        /// <summary>
        /// Whether the room is a diamond league room.
        /// </summary>
        public static bool IsDiamondRoom
        {
            get { return RoomType == CreateRoomType.DiamondLeague; }
        }

        public static bool IsSuperMode()
        {
            // Only the four Super modes count, and this reads the chosen mode, not PlaySongMode.
            return ChoosedSongMode == SongMode.SuperTaiko || ChoosedSongMode == SongMode.SuperTradition
                || ChoosedSongMode == SongMode.SuperOsu || ChoosedSongMode == SongMode.SuperAudition;
        }

        public static void AddPlayerInfo(RoomPlayer info)
        {
            // RoleType picks the list, and any record there with the same RoleID is dropped first.
            // Adding a player twice therefore keeps one record, the newer one, at the end of the
            // list.
            List<RoomPlayer> list = info.RoleType == RoleRoomType.Dancer ? s_Dancers : s_Audiences;
            list.RemoveAll(delegate(RoomPlayer p) { return p.RoleID == info.RoleID; });
            list.Add(info);
        }

        public static void AddRoomPlayer(uint roleID, PlayerBase player)
        {
            // The indexer replaces any character already stored for this id instead of throwing as
            // Add would.
            s_RoomPlayers[roleID] = player;
        }

        public static RoomPlayer GetPlayerInfoByID(RoleRoomType roleType, uint roleID)
        {
            List<RoomPlayer> list = roleType == RoleRoomType.Dancer ? s_Dancers : s_Audiences;
            // Returns the first match or null; since AddPlayerInfo keeps ids unique per list,
            // there is at most one match.
            return list.Find(delegate(RoomPlayer p) { return p.RoleID == roleID; });
        }

        public static RoomPlayer GetPlayerInfoByPos(RoleRoomType roleType, int pos)
        {
            List<RoomPlayer> list = roleType == RoleRoomType.Dancer ? s_Dancers : s_Audiences;
            // Positions are not kept unique, so this returns the first record in list order at
            // that position.
            return list.Find(delegate(RoomPlayer p) { return p.RolePos == pos; });
        }

        public static PlayerBase GetRoomPlayerByID(uint roleID)
        {
            PlayerBase player = null;
            // TryGetValue leaves player null for an unknown id, so the result is null rather than
            // an exception.
            s_RoomPlayers.TryGetValue(roleID, out player);
            return player;
        }

        /// <summary>
        /// 该位置上舞者的角色
        /// </summary>
        public static PlayerBase GetRoomPlayerByPos(int pos)
        {
            RoomPlayer info = GetPlayerInfoByPos(RoleRoomType.Dancer, pos);
            // Only dancers are looked up by position; an audience member's position never leads to
            // a character here.
            return info != null ? GetRoomPlayerByID(info.RoleID) : null;
        }

        /// <summary>
        /// 心动模式选完舞伴后的各队
        /// </summary>
        public static List<HeartBeatTeamInfo> GetHeartBeatTeamList()
        {
            // No processor of the first commit takes the end of the partner pick
            // (MSG_S2C_EndToSelectPartner), so no team is known.
            return new List<HeartBeatTeamInfo>();
        }

        /// <summary>
        /// 心动模式中一个队伍的心动值；没有这个队伍时为null
        /// </summary>
        public static HeartBeatMarkInfo GetHeartBeatMark(byte team)
        {
            // Linear search; null when no mark for that team has arrived since the last ResetRoom.
            return s_HeartBeatMarks.Find(delegate(HeartBeatMarkInfo m) { return m.m_nTeam == team; });
        }

        /// <summary>
        /// 服务器发来的心动值：同一队伍的新值替换旧值
        /// </summary>
        public static void UpdateHeartBeatMarks(List<HeartBeatMarkInfo> marks)
        {
            for (int i = 0; i < marks.Count; i++)
            {
                HeartBeatMarkInfo mark = marks[i];
                // Replacing keeps one mark per team, and teams not in the message keep their
                // earlier mark. Example: with marks held for teams 1 and 2, a message with only
                // team 2 leaves team 1 as it was, and team 2's new mark moves to the end.
                s_HeartBeatMarks.RemoveAll(delegate(HeartBeatMarkInfo m) { return m.m_nTeam == mark.m_nTeam; });
                s_HeartBeatMarks.Add(mark);
            }
        }

        /// <summary>
        /// 服务器发来的整个房间的分队：跳舞方式和每个玩家的队伍
        /// </summary>
        public static void UpdateTeamInfo(byte danceMode, List<RoleRoomTeamInfo> teams)
        {
            // The dance mode is set even when the team list is empty.
            DanceMode = (RoomDanceMode)danceMode;
            for (int i = 0; i < teams.Count; i++)
            {
                // A role id found in neither list is skipped, and players the message does not
                // name keep their previous team color.
                RoomPlayer player = GetPlayerInfoByID(RoleRoomType.Dancer, teams[i].m_nRoleID) ?? GetPlayerInfoByID(RoleRoomType.Audience, teams[i].m_nRoleID);
                if (player != null)
                {
                    player.TeamColor = teams[i].m_nTeam;
                }
            }
        }

        public static void ShowClothEffect(bool show)
        {
            // AddRoomPlayer accepts null, so each entry is checked before use.
            foreach (PlayerBase player in s_RoomPlayers.Values)
            {
                if (player != null)
                {
                    player.ShowClothEffect(show);
                }
            }
        }

        /// <summary>
        /// 离开房间时的提示
        /// </summary>
        public static string QuitTips()
        {
            // No message carries why the player left the room (RoomQuitType), so there is no tip.
            return string.Empty;
        }

        /// <summary>
        /// 舞台场景的名字
        /// </summary>
        public static string RoomSceneName()
        {
            // Example: ChoosedScene 3 gives "Stage3", and the default 0 gives "Stage0".
            return "Stage" + ChoosedScene;
        }

        /// <summary>
        /// 一局结束后回到房间：比赛状态清掉，玩家留下
        /// </summary>
        public static void ResetRoom()
        {
            // Players, the host flag and the chosen song stay, so the next round can start in the
            // same room.
            HasInMatch = false;
            PlaySongMode = SongMode.None;
            s_HeartBeatMarks.Clear();
        }

        /// <summary>
        /// 离开房间：玩家和设置都清掉
        /// </summary>
        public static void DestroyRoom()
        {
            foreach (PlayerBase player in s_RoomPlayers.Values)
            {
                // The main player's character is not destroyed; the Clear below only drops this
                // map's reference to it.
                if (player != null && !CommonLogicData.IsMainPlayer(player.RoleAttr.RoleID))
                {
                    player.DestroyPlayerImmediate();
                }
            }
            // Cleared after the loop because clearing while enumerating Values would throw.
            s_RoomPlayers.Clear();
            s_Dancers.Clear();
            s_Audiences.Clear();
            ResetRoom();
            // ChoosedScene, the chosen song, mode and level, RoomType and IsSingle are not reset
            // here, so they carry into the next room.
            DanceMode = RoomDanceMode.None;
            IsHost = false;
            HasQuit = false;
            IsCreatingRoom = false;
        }
    }
}
