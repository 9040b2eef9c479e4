/*
 * Adapts the wedding reception room to the couple-cloth system. It registers itself as
 * CoupleClothData's scene handle for its lifetime, ticks that system every frame, and answers its
 * player and couple queries from MyWeddingRoomData. On entry it places the room's players, with
 * the main player at the origin and others at their stored positions. It also points the scene
 * camera's spring at the main player.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Logic.Wedding;
using LoveDance.Client.Network.Wedding;
using LoveDance.Client.Network.Amusement;

public class WeddingOutScene : IWeddingOutScene, ICoupleClothDataAdapter
{		
	private CSceneCamera m_SceneCamera;

	public PlayerBase GetPlayerById(uint id)
	{
		return MyWeddingRoomData.GetWeddingPlayerById(id);
	}

	public SimpleCoupleData GetCoupleInfo(uint id)
	{
		// Returns null when no guest has this id.
		SimpleCoupleData coupleData = null;
		WeddingRoomPlayer player = MyWeddingRoomData.GetWeddingGuestById(id);
		if(player != null)
		{
			coupleData = new SimpleCoupleData(player.m_RoleId,player.m_GroupId,player.m_nSmallRoleId,
			                                              player.m_CoupleId,player.m_nCurVehicleOwnerID);
		}
		return coupleData;		
	}

	public List<uint> GetSceneMemberIDList()
	{
		// Returns the room's own list, not a copy, so changes made by the caller affect
		// MyWeddingRoomData.
		List<uint> listIDs = MyWeddingRoomData.m_ListIDs;
		return listIDs;
	}
	
	public List<AmusementActionParam> GetActionParam()
	{
		return null;
	}

	/// <summary>
	/// Links both guests to each other and to the group, but only the first guest receives smallID.
	/// Either side is skipped if its id matches no guest.
	/// </summary>
	public void SetCoupleInfo(uint playerID, uint coupleID, uint smallID, uint groupID)
	{
		WeddingRoomPlayer player = MyWeddingRoomData.GetWeddingGuestById(playerID);
		if(player != null)
		{
			player.m_CoupleId = coupleID;
			player.m_nSmallRoleId = smallID;
			player.m_GroupId = groupID;
		}
		player = MyWeddingRoomData.GetWeddingGuestById(coupleID);
		if(player != null)
		{
			player.m_CoupleId = playerID;
			player.m_GroupId = groupID;
		}
	}

	public void ClearCoupleInfo(uint playerID, uint coupleID)	
	{
		// Zeroes the couple and group ids on both sides. The small role id is left as it was.
		WeddingRoomPlayer player = MyWeddingRoomData.GetWeddingGuestById(playerID);
		if(player != null)
		{
			player.m_CoupleId = 0;
			player.m_GroupId = 0;
		}
		player = MyWeddingRoomData.GetWeddingGuestById(coupleID);
		if(player != null)
		{
			player.m_CoupleId = 0;
			player.m_GroupId = 0;
		}
	}

    private void Awake()
    {
		// Registering here and clearing in OnDestroy bracket the time CoupleClothData can call
		// back into this object.
		CoupleClothData.CoupleClothScenehandle = this;

		if(CSceneBehaviour.Current != null)
		{
			m_SceneCamera = CSceneBehaviour.Current.CameraControl as CSceneCamera;
	        PlayerBase mainPlayer = CommonLogicData.MainPlayer;			
			if(m_SceneCamera != null && mainPlayer != null)
			{
				m_SceneCamera.SpringControl.PlayerTran = mainPlayer.cachedTransform;
			}
		}
    }
	
	public void OnDestroy()
	{
		CoupleClothData.CoupleClothScenehandle = null;
	}
	
	void Update()
	{
		CoupleClothData.OnUpdate( Time.deltaTime );
	}

    public void PlayerEnterScene(bool bNewStyle)
    {
        List<PlayerBase> players = MyWeddingRoomData.m_WeddingPlayer;
        foreach (PlayerBase player in players)
        {
            Transform playerTran = player.cachedTransform;

            Vector3 pos;
            float rotation;

            if (CommonLogicData.IsMainPlayer(player.RoleAttr.RoleID))
            {
                // The main player always starts at the origin facing 180 degrees. The small y lift
                // of 0.01 applies to every player placed here.
                pos = new Vector3(0, 0.01f, 0);
                rotation = 180;
            }
            else
            {
                pos = player.RoleAttr.RolePosition;
                pos.y += 0.01f;
                rotation = player.RoleAttr.RoleOrient;
            }

            playerTran.position = pos;
            playerTran.rotation = Quaternion.Euler(Vector3.up * rotation);

            if (bNewStyle)
            {
                player.CurrentStyle = PlayerStyleType.WeddingOut;
            }
        }
    }

    public override void NewPlayerEnter(WeddingRoomPlayer playerData, PlayerBase player)
    {
        if (player != null && playerData != null)
        {
            Transform playerTran = player.cachedTransform;

            Vector3 pos;
            float rotation;

            // A newly arriving player is placed like the main player, at the origin facing 180
            // degrees. It always gets the WeddingOut style, whatever playerData holds.
            pos = new Vector3(0, 0.01f, 0);
            rotation = 180;

            playerTran.position = pos;
            playerTran.rotation = Quaternion.Euler(Vector3.up * rotation);

            player.CurrentStyle = PlayerStyleType.WeddingOut;
        }
    }

    public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
    {
        this.PlayerEnterScene(bNewStyle);
        yield return null;
    }

}
