/*
 * Fills the side-by-side result detail panel with the local player's judgement counts on one side
 * and a chosen opponent's on the other. SetStaticLabel should run first for the current song mode.
 * It sets the heading of the last column and decides whether the opponent column is shown at all.
 * SetMyselfDetail and SetVsOtherDetail then write the per-judgement numbers. In HeartBeat mode
 * they show the team heart-beat mark from RoomData instead of the combo count.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Network.Room;
using LoveDance.Client.Common;

public class MatchResultUI_Detail : MonoBehaviour
{
	[SerializeField]
	GameObject m_VsObject;
	[SerializeField]
	GameObject m_VsPointGroup;
	[SerializeField]
	UILabel m_Static;
	[SerializeField]
	UILabel m_LabelStatic;
	[SerializeField]
	UILabel m_MyPerfect;
	[SerializeField]
	UILabel m_MyGreat;
	[SerializeField]
	UILabel m_MyGood;
	[SerializeField]
	UILabel m_MyBad;
	[SerializeField]
	UILabel m_MyMiss;
	[SerializeField]
	UILabel m_MyCombo;
	[SerializeField]
	UILabel m_VsPlayerRank;
	[SerializeField]
	UILabel m_VsPerfect;
	[SerializeField]
	UILabel m_VsGreat;
	[SerializeField]
	UILabel m_VsGood;
	[SerializeField]
	UILabel m_VsBad;
	[SerializeField]
	UILabel m_VsMiss;
	[SerializeField]
	UILabel m_VsCombo;

	/// <summary>
	/// Modes not named in the switch leave both heading labels empty. The opponent column appears
	/// only when the local player is a dancer; otherwise it is hidden and the point group is
	/// shifted to x = -100.
	/// </summary>
	public void SetStaticLabel (SongMode mode)
	{
		m_MyCombo.gameObject.SetActive (true);
		m_VsCombo.gameObject.SetActive (true);

		string strCombo = string.Empty;
		switch (mode)
		{
		case SongMode.Taiko:
		case SongMode.Osu:
		case SongMode.Rhythm:
		case SongMode.SuperTaiko:
		case SongMode.SuperOsu:
		case SongMode.InsaneTaiko:
			strCombo = "Combo";
			break;
		case SongMode.Tradition:
		case SongMode.Audition:
        case SongMode.SuperTradition:
        case SongMode.SuperAudition:
			strCombo = SystemTips.GetTipsContent("Score_SeriesPerfect");
			break;
		case SongMode.HeartBeat:
			strCombo = SystemTips.GetTipsContent("HeartBeat_HBPoint");
			break;
		default:
			break;
		}

		m_Static.text = strCombo;
		m_LabelStatic.text = strCombo;
		if(null != RoomData.Me && RoomData.Me.RoleType == RoleRoomType.Dancer)
		{
			 m_VsObject.SetActive (true);
			 m_VsPointGroup.transform.localPosition = new Vector3 (0, 0, 0);
		}
		else
		{
			m_VsObject.SetActive (false);
			m_VsPointGroup.transform.localPosition = new Vector3 (-100, 0, 0);
		}
	}

	public void SetMyselfDetail (RoomMark markInfo)
	{
		m_MyPerfect.text = markInfo.Perfect.ToString ();
		// The Cool count is what this panel shows under the Great label.
		m_MyGreat.text = markInfo.Cool.ToString ();
		m_MyGood.text = markInfo.Good.ToString ();
		m_MyBad.text = markInfo.Bad.ToString ();
		m_MyMiss.text = markInfo.Miss.ToString ();


		if (RoomData.PlaySongMode != SongMode.HeartBeat) 
		{
			m_MyCombo.text = markInfo.Special.ToString ();
		} 
		else 
		{
			// The local player's team mark is used here. If RoomData has no mark for that team,
			// the label keeps its previous text.
			HeartBeatMarkInfo hbMark = RoomData.GetHeartBeatMark((byte)RoomData.Me.HBTeam);
			if(null != hbMark)
			{
				m_MyCombo.text = hbMark.m_HeartBeatMark.ToString();
			}
		}
	}
	public void SetVsOtherDetail (RoomMark markInfo,RoomPlayer playerInfo)
	{
		// Place is prefixed with "No.", so Place 2 shows "No.2".
		m_VsPlayerRank.text = "No." + markInfo.Place.ToString ();
		m_VsPerfect.text = markInfo.Perfect.ToString ();
		m_VsGreat.text = markInfo.Cool.ToString ();
		m_VsGood.text = markInfo.Good.ToString ();
		m_VsBad.text = markInfo.Bad.ToString ();
		m_VsMiss.text = markInfo.Miss.ToString ();

		if (RoomData.PlaySongMode != SongMode.HeartBeat) 
		{
			m_VsCombo.text = markInfo.Special.ToString ();
		} 
		else 
		{
			// This uses the opponent's own team, so the two columns can show different heart-beat
			// marks.
			HeartBeatMarkInfo hbMark = RoomData.GetHeartBeatMark((byte)playerInfo.HBTeam);
			if(null != hbMark)
			{
				m_VsCombo.text = hbMark.m_HeartBeatMark.ToString();
			}
		}
	}
}
