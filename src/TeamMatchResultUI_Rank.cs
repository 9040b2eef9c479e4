/*
 * Shows one team-match member row: the name and mark of the RoomPlayer it is given.
 */
using UnityEngine;
using LoveDance.Client.Logic.Room;

public class TeamMatchResultUI_Rank : MonoBehaviour
{
	[SerializeField]
	UILabel m_LabelName;
	[SerializeField]
	UILabel m_LabelScore;

    public void RefreshResult (RoomPlayer playerInfo)
	{
		m_LabelName.text = playerInfo.RoleName;
		m_LabelScore.text = playerInfo.MarkInfo.Mark.ToString ();
	}
}
