/*
 * Stages the in-scene dance group ceremony. Awake takes the camera and UI root from the
 * CeremonySceneBehaviour on the same object. The enter coroutine moves the applicant and then each
 * sorted rookie from DanceGroupCeremonyData onto stand transforms supplied by that behaviour, and
 * destroys each one's guest copy. It then destroys the leftover ceremony players, hides the main
 * player and starts the ceremony with the collected rookie indices. OnDestroy shows the main
 * player again, undoing the hide done on entry.
 */
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.DanceGroup;
using LoveDance.Client.Network.DanceGroup;
using UnityEngine;

/// <summary>仪式场景(队内和队外)</summary>
public class CeremonyInScene : ICeremonyInScene
{
	#region IScenceType

	private CSceneCamera m_SceneCamera;                 // 主摄像机
	private CeremonySceneBehaviour m_SceneBehaviour;    // 场景行为脚本

	#endregion

	private void Awake()
	{
		// The behaviour is looked up on this object; if it is missing, the camera stays null and
		// GetTransScreenPos then returns Vector3.zero.
		m_SceneBehaviour = transform.GetComponent<CeremonySceneBehaviour>();
		if (null != m_SceneBehaviour)
		{
			m_SceneCamera = m_SceneBehaviour.CameraControl;

			GlobalFunc.SetFont(m_SceneBehaviour.UIRoot);
		}
		else
		{
            UnityEngine.Debug.LogError("Start Ceremony Failed. CeremonySceneBehaviour is Missing!");
		}
	}

	/// <summary>
	/// Restores the main player's visibility, which IEPlayerEnterScene turned off once the ceremony
	/// started.
	/// </summary>
	protected override void OnDestroy()
	{
		base.OnDestroy();

		var mainPlayer = CommonLogicData.MainPlayer;
		if (null != mainPlayer && null != mainPlayer.RoleAttr)
		{
			mainPlayer.IsToShow = true;
		}
		m_SceneBehaviour = null;
	}

	public override void HideCeremonyUI()
	{
		if (m_SceneBehaviour != null)
		{
			m_SceneBehaviour.StopCeremony();
		}
	}

	/// <summary>
	/// Returns Vector3.zero when there is no scene camera, so callers get the screen origin rather
	/// than an exception.
	/// </summary>
	public override Vector3 GetTransScreenPos(Vector3 pos)
	{
		var uiPos = Vector3.zero;

		if (m_SceneCamera != null)
		{
			uiPos = m_SceneCamera.TargetCamera.WorldToScreenPoint(pos);
		}

		return uiPos;
	}

	/// <summary>
	/// The order matters: the applicant is placed first, then the rookies, and only then are the
	/// remaining ceremony players destroyed. The ceremony starts last, once every placement
	/// coroutine has finished.
	/// </summary>
	public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
	{
		IEnumerator itor = null;

		var tempApplicantInfo = DanceGroupCeremonyData.m_ApplicantInfo;
		if (null != tempApplicantInfo)
		{
			var tempPlayer = (PlayerBase)tempApplicantInfo.m_Player;
			if (null != tempPlayer)
			{
				var tempTrans = m_SceneBehaviour.TransApplicant;
				if (null != tempTrans)
				{
					tempTrans.gameObject.SetActive(true);

					itor = DanceGroupCeremonyData.ReplacePlayer(tempPlayer, tempTrans.gameObject, PhysicsType.Player);
					// Each step of the inner iterator costs one frame here, because its Current
					// value is dropped and null is yielded instead.
					while (itor.MoveNext()) { yield return null; }

					itor = DanceGroupCeremonyData.DestroyGuest(tempApplicantInfo);
					while (itor.MoveNext()) { yield return null; }
				}
			}
		}

		// An index is recorded for every non-null rookie info, even when it has no player or no
		// stand transform.
		var tempRookieIndexList = new List<int>();

		// Sorting first fixes the order in which rookies are placed and the order of indices
		// passed to StartCeremony.
		DanceGroupCeremonyData.SortRookieList();
		for (int i = 0; i < DanceGroupCeremonyData.m_ListRookieInfos.Count; ++i)
		{
			var tempInfo = DanceGroupCeremonyData.m_ListRookieInfos[i];
			if (null != tempInfo)
			{
				tempRookieIndexList.Add(tempInfo.m_nRookieIndex);

				var tempPlayer = (PlayerBase)tempInfo.m_Player;
				if (null != tempPlayer)
				{
					var tempTrans = m_SceneBehaviour.GetRookieTransByIndex(tempInfo.m_nRookieIndex);
					if (null != tempTrans)
					{
						tempTrans.gameObject.SetActive(true);

						itor = DanceGroupCeremonyData.ReplacePlayer(tempPlayer, tempTrans.gameObject, PhysicsType.Player);
						while (itor.MoveNext()) { yield return null; }

						itor = DanceGroupCeremonyData.DestroyGuest(tempInfo);
						while (itor.MoveNext()) { yield return null; }
					}
				}
			}
		}

		// Destroy the unused players
		itor = DanceGroupCeremonyData.DestroyCeremonyOutPlayer();
		while (itor.MoveNext()) { yield return null; }

		var gtMainPlayer = CommonLogicData.MainPlayer;
		if (null != gtMainPlayer && null != gtMainPlayer.RoleAttr)
		{
			// Moves the main player from the Player layer to Player_UI before hiding it.
			gtMainPlayer.ChangeCurrentLayer(GameLayer.Player, GameLayer.Player_UI);
			gtMainPlayer.IsToShow = false;
		}

		m_SceneBehaviour.StartCeremony(tempRookieIndexList);
	}

	private void ShowRookie(int index)
	{
		// DONT_REQUIRE_LISTENER lets this broadcast go out even when nothing is subscribed to the
		// event.
		Messenger<int>.Broadcast("Ceremony_ShowPraisePlayer", index, MessengerMode.DONT_REQUIRE_LISTENER);
	}
	private void HideRookie()
	{
		Messenger.Broadcast("Ceremony_HidePraisePlayer", MessengerMode.DONT_REQUIRE_LISTENER);
	}

	private void ShowPraiseBtn()
	{
		if (null != m_SceneBehaviour)
		{
			// The player title is shown before the praise button event is broadcast, and only if
			// the behaviour still exists.
			m_SceneBehaviour.ShowPlayerTitle();
		}

		Messenger.Broadcast("Ceremony_ShowPraiseButton", MessengerMode.DONT_REQUIRE_LISTENER);
	}
}
