/*
 * Shows the team-match result: a score label per team, member rows per team, and a marker placed
 * at the leading team. ShowTeamInfo hides the panel when the room has no dance mode; otherwise it
 * calls PrepareTeamInfo. PrepareTeamInfo buckets dancers by team colour and sorts them by place.
 * It then sorts RoomData's team marks highest first and pads missing RED to BLUE teams with
 * zero-score entries before filling the rows.
 */
using UnityEngine;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Network.Room;
using LoveDance.Client.Common;

public class TeamMatchResultUI_Control : MonoBehaviour
{
	[SerializeField]
	TeamMatchResultUI_Rank[] mRedTeamRank;
	[SerializeField]
	TeamMatchResultUI_Rank[] mBlueTeamRank;
	[SerializeField]
	Vector3[] mOwnPos;
	[SerializeField]
	GameObject mOwnGo;
	[SerializeField]
	UILabel[] mLabelTeamScore;

	void Start ()
	{
	}

	public void ShowTeamInfo ()
	{
		if (RoomData.DanceMode == RoomDanceMode.None) {
			this.gameObject.SetActive (false);
		}
		else {
			PrepareTeamInfo ();
		}
	}

	void PrepareTeamInfo ()
	{
		// Arrays are sized BLUE + 1 so they can be indexed directly by team colour value.
		var playerList = new System.Collections.Generic.List<RoomPlayer> [(int)RoomTeamColor.BLUE + 1];
		for (int i = 0; i < (int)RoomTeamColor.BLUE + 1; i++) {
			playerList[i] = new System.Collections.Generic.List<RoomPlayer>();
		}
		var totalScore = new uint[(int)RoomTeamColor.BLUE + 1];
		// Scans dancer positions 0 to 3. A player whose Place is 0 is left out of both the rows
		// and the totals.
		for (int i = 0; i < 4; i++) {
			RoomPlayer p = RoomData.GetPlayerInfoByPos (RoleRoomType.Dancer, i);
			if (p != null && p.MarkInfo.Place > 0) {
				playerList[(int)p.TeamColor].Add (p);
				totalScore[(int)p.TeamColor] += p.MarkInfo.Mark;
			}
		}
		for (int i = 0;i < (int)RoomTeamColor.BLUE + 1;i++) {
			if (i == (int)RoomTeamColor.NONE) {
				continue;
			}
			if (playerList[i] != null) {
				// Sorted by ascending place, so place 1 fills the team's first row.
				playerList[i].Sort (delegate(RoomPlayer a, RoomPlayer b) {
					return a.MarkInfo.Place.CompareTo (b.MarkInfo.Place);
				});
			}
		}
		System.Collections.Generic.List<RoleTeamMarkInfo> teamInfo = RoomData.TeamMarkInfo;
		if (teamInfo != null) {
			// Sorted by highest team mark first, so teamInfo[0] is the leading team.
			teamInfo.Sort(delegate(RoleTeamMarkInfo a, RoleTeamMarkInfo b) {
				return b.m_TeamMark.CompareTo (a.m_TeamMark);
			});
		}

		// 先把有的放上去
		RoomTeamColor ownColor = RoomTeamColor.NONE;
		// The own marker is placed at the leading team's slot using the colour value minus 1, so
		// mOwnPos is ordered by colour starting from RED. It reads teamInfo[0], so it is skipped
		// when the list is empty.
		if (teamInfo == null) {
			teamInfo = new System.Collections.Generic.List<RoleTeamMarkInfo> ();
		}
		if (teamInfo.Count > 0) {
			mOwnGo.transform.localPosition = mOwnPos[teamInfo[0].m_eRoomTeamColor - 1];
		}
		// When fewer than two teams are reported, each colour from RED to BLUE that is missing
		// gets a zero-score entry, so every team panel is refreshed.
		if (teamInfo.Count < 2) {
			for (int color = (int)RoomTeamColor.RED;color < (int)RoomTeamColor.BLUE + 1;color++) {
				if (!ExistTeamInfo (teamInfo, (RoomTeamColor)color)) {
					RoleTeamMarkInfo emptyTeam = new RoleTeamMarkInfo ();
					emptyTeam.m_eRoomTeamColor = (byte)color;
					emptyTeam.m_TeamMark = 0;
					teamInfo.Add (emptyTeam);
				}
			}
		}
		for (int i = 0;i < teamInfo.Count;i++) {
			ownColor = (RoomTeamColor)teamInfo[i].m_eRoomTeamColor;
			// Score labels are ordered by colour starting from RED, so a colour value maps to the
			// index value minus 1.
			int label_idx = (int)ownColor - 1;
			mLabelTeamScore[label_idx].text = teamInfo[i].m_TeamMark.ToString ();
				TeamMatchResultUI_Rank[] rank = null;
				if (ownColor == RoomTeamColor.RED) {
					rank = mRedTeamRank;
				} else if (ownColor == RoomTeamColor.BLUE) {
					rank = mBlueTeamRank;
				}
				int count = 0;
				// Fills one row per sorted player, then hides the remaining rows in that team's
				// array.
				for (int rk = 0;rk < playerList[(int)ownColor].Count;rk++) {
					rank[rk].gameObject.SetActive (true);
					rank[rk].RefreshResult (playerList[(int)ownColor][rk]);
					count++;
				}
				for (;count < rank.Length;count++) {
					rank[count].gameObject.SetActive (false);
				}
		}
		
	}

	/// <summary>
	/// Linear scan by colour value. Null entries are logged and skipped rather than ending the
	/// search.
	/// </summary>
	bool ExistTeamInfo(System.Collections.Generic.List<RoleTeamMarkInfo> teamInfo,LoveDance.Client.Common.RoomTeamColor teamColor)
	{
		for (int i = 0,c = teamInfo.Count;i < c;i++)
		{
			RoleTeamMarkInfo item = teamInfo[i];
			if (item != null)
			{
				if (item.m_eRoomTeamColor == (byte)teamColor)
				{
					return true;
				}
			}
			else
			{
				UnityEngine.Debug.LogError("TeamMatchResultUI_Control ExistTeamInfo failed.Var can not be null.");
			}
		}
		return false;
	}
}
