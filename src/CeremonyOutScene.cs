/*
 * Places players in the outdoor ceremony scene and acts as the couple-cloth data adapter. Awake
 * registers this object as CoupleClothData.CoupleClothScenehandle, which OnDestroy clears, and
 * points the spring camera at the main player. It also caches the first stand position set. Update
 * ticks CoupleClothData every frame. The adapter methods read and write entries in
 * DanceGroupCeremonyData by player id. The entry methods put the main player and new players at
 * the first stand point and others at their stored positions, switching them to the CeremonyOut
 * style.
 */
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Logic.DanceGroup;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Network.DanceGroup;
using UnityEngine;

public class CeremonyOutScene : ICeremonyOutScene, ICoupleClothDataAdapter
{
	private CSceneCamera m_SceneCamera;					// 主摄像机
	private Transform[] m_TransPlayerPos;				// 玩家位置

	#region ICoupleClothDataAdapter

	public PlayerBase GetPlayerById(uint id)
	{
		PlayerBase player = null;
		player = DanceGroupCeremonyData.GetCeremonyPlayerById(id);
		return player;
	}

	/// <summary>
	/// Builds a fresh SimpleCoupleData from the ceremony entry found for this id, or returns null
	/// when no entry exists.
	/// </summary>
	public SimpleCoupleData GetCoupleInfo(uint id)
	{
		SimpleCoupleData coupleInfo = null;
		var info = DanceGroupCeremonyData.GetCeremonyInfoByIndex(id);
		if (null != info)
		{
			coupleInfo = new SimpleCoupleData(info.m_nPlayerID, info.m_GroupId, info.m_nSmallRoleId, info.m_CoupleId, info.m_nCurVehicleOwnerID);
		}
		return coupleInfo;
	}

	public List<uint> GetSceneMemberIDList()
	{
		// Hands back the shared list reference itself, so any change a caller makes alters
		// DanceGroupCeremonyData.m_ListIDs.
		List<uint> lst = DanceGroupCeremonyData.m_ListIDs;
		return lst;
	}

	#endregion

	public List<AmusementActionParam> GetActionParam()
	{
		return null;
	}

    /// <summary>
    /// Links both sides of the pair. The player gets the couple id, the small role id and the
    /// group. The partner gets the player as its couple and the same group, but its small role id
    /// is left unchanged. A side with no ceremony entry is skipped.
    /// </summary>
    public void SetCoupleInfo(uint playerID, uint coupleID, uint smallID, uint groupID)
    {
        var playerShowInfo1 = DanceGroupCeremonyData.GetCeremonyInfoByIndex(playerID);
        if (playerShowInfo1 != null)
        {
            playerShowInfo1.m_CoupleId = coupleID;
            playerShowInfo1.m_nSmallRoleId = smallID;
            playerShowInfo1.m_GroupId = groupID;
        }
        var playerShowInfo2 = DanceGroupCeremonyData.GetCeremonyInfoByIndex(coupleID);
        if (playerShowInfo2 != null)
        {
            playerShowInfo2.m_CoupleId = playerID;
            playerShowInfo2.m_GroupId = groupID;
         }
	}

	/// <summary>
	/// Zeroes the couple and group ids on both sides; small role ids are not reset.
	/// </summary>
	public void ClearCoupleInfo(uint playerID, uint coupleID)
	{
		var playerShowInfo1 = DanceGroupCeremonyData.GetCeremonyInfoByIndex(playerID);
		if (playerShowInfo1 != null)
		{
			playerShowInfo1.m_CoupleId = 0;
			playerShowInfo1.m_GroupId = 0;
		}
		var playerShowInfo2 = DanceGroupCeremonyData.GetCeremonyInfoByIndex(coupleID);
		if (playerShowInfo2 != null)
		{
            playerShowInfo2.m_CoupleId = 0;
			playerShowInfo2.m_GroupId = 0;
		}
	}

	private void Awake()
	{
		CoupleClothData.CoupleClothScenehandle = this;

		if (null != CSceneBehaviour.Current)
		{
			var main = CSceneBehaviour.Current;
			m_SceneCamera = main.CameraControl as CSceneCamera;

			var player = CommonLogicData.MainPlayer;
			if (null != m_SceneCamera && null != player)
			{
				m_SceneCamera.SpringControl.PlayerTran = player.cachedTransform;
			}

			// Only the first stand set is used, and only its first point is read by the methods
			// below.
			m_TransPlayerPos = CSceneBehaviour.Current.StandPlayerPosition[0].PlayerPosition;
		}
	}

	public void OnDestroy()
	{
		CoupleClothData.CoupleClothScenehandle = null;
	}

    private void Update()
    {
        CoupleClothData.OnUpdate(Time.deltaTime);
    }

    /// <summary>
    /// With bRefresh true, only non-main players are repositioned, and the main player is skipped
    /// entirely, including the style change.
    /// </summary>
    public override void PlayerEnterScene(bool bNewStyle, bool bRefresh)
	{
		var playerList = DanceGroupCeremonyData.m_ListShowPlayers;
		for (int i = 0; i < playerList.Count; i++)
		{
			var player = playerList[i];
			if (null != player)
			{
				var pos = Vector3.zero;
				var ori = 0f;

				if (CommonLogicData.IsMainPlayer(player.RoleAttr.RoleID))
				{
					// 如果刷新仅刷人
					if (bRefresh)
						continue;

					player.cachedTransform.position = m_TransPlayerPos[0].position;
					player.cachedTransform.rotation = m_TransPlayerPos[0].rotation;
				}
				else
				{
					pos = player.RoleAttr.RolePosition;
					// Other players use their server-side position lifted by 0.01 on y, plus their
					// stored orientation.
					pos.y += 0.01f;
					ori = player.RoleAttr.RoleOrient;

					player.cachedTransform.position = pos;
					// The orientation is applied as a yaw in degrees around the up axis; for
					// example, 90 turns the player to face +x.
					player.cachedTransform.rotation = Quaternion.Euler(Vector3.up * ori);
				}

				if (bNewStyle)
				{
					player.CurrentStyle = PlayerStyleType.CeremonyOut;
				}
			}
		}
	}

	public override void NewPlayerEnter(PlayerBase player)
	{
		if (null != player)
		{
			// New arrivals always go to the main player's stand point rather than to a position of
			// their own.
			player.cachedTransform.position = m_TransPlayerPos[0].position;
			player.cachedTransform.rotation = m_TransPlayerPos[0].rotation;
			player.CurrentStyle = PlayerStyleType.CeremonyOut;
		}
	}

	public override void OldPlayerEnter(PlayerBase player, CeremonyPlayerShowInfo playerInfo)
	{
		if (null != player && null != playerInfo)
		{
			// Returning players are placed at the coordinates and yaw stored in their ceremony
			// info.
			player.cachedTransform.position = new Vector3(playerInfo.m_fPosX, playerInfo.m_fPosY, playerInfo.m_fPosZ);
			player.cachedTransform.rotation = Quaternion.Euler(Vector3.up * playerInfo.m_fOrient);
			player.CurrentStyle = PlayerStyleType.CeremonyOut;
		}
	}

	public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
	{
		// Places everyone in one call, without refresh, then yields a single frame.
		PlayerEnterScene(bNewStyle, false);
		yield return null;
	}
}
