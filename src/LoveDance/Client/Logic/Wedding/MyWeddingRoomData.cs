/*
 * Keeps the client's state for the current wedding room in static fields shared by all callers:
 * server room settings, guest records and their spawned roles. SerializeWeddingRoom loads the room
 * snapshot and creates roles, reusing the main player; CreateAllWeddingPlayer and
 * CheckAllWeddingPlayerVehicle then build physics, titles and vehicle riding. Later joins, quits
 * and changes update the same lists, and ReplacePlayer keeps a second set of copied roles. When
 * enabled, a per-second check sets distant or over-budget players to a default look. QuitRoom
 * waits for room creation to end, then DestroyRoom resets everything.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Data.GeneEffect;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Player;
using LoveDance.Client.Network.Wedding;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Network.Vehicle;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Vehicle;
using LoveDance.Client.Loader;

namespace LoveDance.Client.Logic.Wedding
{
    /// <summary>
    /// Every member is static, so there is one room state per client. The creation paths append to
    /// the lists below, and only the Destroy methods clear them.
    /// </summary>
    public class MyWeddingRoomData
    {
        public static uint m_WeddingRoomId = 0;
        public static string m_WeddingRoomName = string.Empty;
        public static uint m_GroomId = 0;
        public static uint m_BrideId = 0;
        public static bool m_HasPwd = false;
        public static string m_WeddingRoomPwd = string.Empty;
        public static bool m_IsHost = false;
        public static byte m_WeddingType = 0;
        public static float m_WeddingTimeRemain = 0;
        public static uint m_PairID = 0;
        public static int m_RoomCapacityMax = 0;
        public static uint m_nBlessValue = 0;
        /// <summary>
        /// The local player's guest record, found by role id while the snapshot is loaded in
        /// SerializeWeddingRoom.
        /// </summary>
        public static WeddingRoomPlayer m_MeInfo = null;
        /// <summary>
        /// Guest records in arrival order, including the NPC minister once CreateNPCMinister runs.
        /// Lookups by role id take the first match.
        /// </summary>
        public static List<WeddingRoomPlayer> m_GuestList = new List<WeddingRoomPlayer>();
        /// <summary>
        /// Role objects for the guests, filled alongside m_GuestList. It may hold null entries when
        /// role creation failed, which is why every loop over it checks for null.
        /// </summary>
        public static List<PlayerBase> m_WeddingPlayer = new List<PlayerBase>();
        /// <summary>
        /// Copies made by ReplacePlayer onto other GameObjects. They are kept apart from
        /// m_WeddingPlayer and destroyed separately by DestroyWeddingInPlayer.
        /// </summary>
        public static List<PlayerBase> m_WeddingInPlayer = new List<PlayerBase>();
        /// <summary>
        /// Role ids of joined guests, added in SerializeWeddingRoom and EnterPlayer and removed in
        /// QuitPlayer. The minister from CreateNPCMinister is not added.
        /// </summary>
        public static List<uint> m_ListIDs = new List<uint>();
        /// <summary>
        /// Released by ReleaseEffect together with its loader effect, whose name is found through
        /// m_nBlessValue.
        /// </summary>
        public static GameObject m_WeddingEffect = null;

        /// <summary>
        /// While true, QuitRoom waits before tearing the room down.
        /// </summary>
        public static bool m_IsCreatingRoom = false;
		/// <summary>
		/// Set by WeddingStart and cleared by WeddingEnd and DestroyRoom.
		/// </summary>
		public static bool m_StartWedding = false;

        #region  计算玩家位置
        /// <summary>
        /// Second at which the per-second check started. The check runs when the seconds elapsed
        /// since then are a multiple of m_ComputeInterval.
        /// </summary>
        private static uint m_EnterUnixTime = 0;
        /// <summary>
        /// Set from the limit config. When true, new roles cache their default look and the
        /// per-second check is registered.
        /// </summary>
        private static bool m_NeedShowDefault = false;
        private static int m_ComputeInterval = 0;
        /// <summary>
        /// Number of nearest players allowed to show their own outfits; a negative value means no
        /// count limit.
        /// </summary>
        private static int m_LimitCount = 0;
        /// <summary>
        /// Budget for the summed fashion value of the nearest players; a negative value means no
        /// fashion limit.
        /// </summary>
        private static int m_LimitFashion = 0;
        /// <summary>
        /// Reused buffer of squared-distance and player pairs, created on first use and cleared on
        /// each run.
        /// </summary>
        private static List<KeyValuePair<float, PlayerBase>> m_PlayerDistance = null;
        #endregion

        /// <summary>
        /// Takes the full room snapshot from the server. The lists are appended to, not cleared, so
        /// a previous room must already have been torn down by DestroyRoom. A null snapshot only
        /// logs.
        /// </summary>
        public static void SerializeWeddingRoom(WeddingRoomWholeInfo roomInfo)
        {
            if (roomInfo != null)
            {
                m_WeddingRoomId = roomInfo.m_nRoomID;
                m_WeddingRoomName = roomInfo.m_strRoomName;
                m_GroomId = roomInfo.m_nGroomID;
                m_BrideId = roomInfo.m_nBrideID;
                m_HasPwd = roomInfo.m_bHasPwd;
                m_WeddingRoomPwd = roomInfo.m_strRoomPwd;
                m_IsHost = roomInfo.m_bIsHost;
                m_WeddingType = roomInfo.m_nWeddingType;
                m_WeddingTimeRemain = roomInfo.m_nWeddingTimeRemain;
                m_PairID = roomInfo.m_nPairID;

                // Must run before the guest loop, because each new role's NeedCacheDefault copies
                // m_NeedShowDefault.
                SetWeddingFashionLevel(PlayerSetting.WeddingFashionLevel);

                for (int i = 0; i < roomInfo.m_GuestList.Count; i++)
                {
                    WeddingRoomPlayer guest = roomInfo.m_GuestList[i];
                    if (guest != null)
                    {
                        m_ListIDs.Add(guest.m_RoleId);
                        m_GuestList.Add(guest);

                        // m_MeInfo is set before the role is chosen below, so the local player's
                        // record reuses CommonLogicData.MainPlayer instead of spawning a second
                        // role.
                        if (guest.m_RoleId > 0 && CommonLogicData.IsMainPlayer(guest.m_RoleId))
                        {
                            m_MeInfo = guest;
                        }

                        //Scene/Main3 的情况在这时已经创建好了
                        PlayerBase player = null;
						if (m_MeInfo == guest)
						{
							player = CommonLogicData.MainPlayer;
						}
                        else if (CommonLogicData.UnityLogic != null)
                        {
                            player = CommonLogicData.UnityLogic.CreateRoleLogic(guest.GetBriefAttr(), true, guest.m_ItemPacket, guest.m_GenePacket);
                        }

                        if (player != null)
                        {
                            player.NeedCacheDefault = m_NeedShowDefault;
                            player.RoleAttr.RolePosition = new Vector3(guest.m_fPosX, guest.m_fPosY, guest.m_fPosZ);
                            player.RoleAttr.RoleOrient = guest.m_fOrient;
                            player.PlayerMoveType = (PlayerMoveType)guest.m_nMoveType;
                        }

                        // Added even when null, which keeps one entry per guest. Later loops skip
                        // or log the null entries.
                        m_WeddingPlayer.Add(player);
                        guest.m_Player = player;
                    }
                }

                // The entry second anchors the interval test in OnComputePlayerPos.
                if (m_NeedShowDefault)
                {
                    UpdateMgr.Instance.RegisterUpdatePerSecond(OnComputePlayerPos);
                    m_EnterUnixTime = GameUnixTime.Now;
                }
            }
            else
            {
                Debug.Log("Serialize Wedding Room Error: roomInfo is null");
            }
        }

        #region 计算玩家位置
        /// <summary>
        /// Sorts ascending by squared distance, so the nearest player comes first.
        /// </summary>
        private static int SortKVP(KeyValuePair<float, PlayerBase> x, KeyValuePair<float, PlayerBase> y)
        {
            return x.Key.CompareTo(y.Key);
        }

        /// <summary>
        /// Runs once per second while registered. Other players are ranked by squared distance from
        /// the main player. Walking outward from the nearest, a player past m_LimitCount, or one
        /// whose running fashion total exceeds m_LimitFashion, is set to show the default look.
        /// Example: with a count limit of 3, a fashion limit of 100, and the four nearest having
        /// fashion 40, 50, 30 and 20, the totals 40 and 90 stay shown, 120 switches the third to
        /// default, and the fourth is cut by the count.
        /// </summary>
        private static void OnComputePlayerPos(uint unixTime)
        {
            if (m_GuestList != null)
            {
                // An interval of 0 or 1 runs every second. With interval 5 and entry at 1000, runs
                // happen at 1000, 1005, 1010 and so on.
                if (m_ComputeInterval <= 1 || (unixTime - m_EnterUnixTime) % m_ComputeInterval == 0)
                {
                    if (m_PlayerDistance == null)
                    {
                        m_PlayerDistance = new List<KeyValuePair<float,PlayerBase>>();
                    }
                    else
                    {
                        m_PlayerDistance.Clear();
                    }

                    Vector3 mainPlayerPos = CommonLogicData.MainPlayer.cachedTransform.position;
				
                    for (int i = 0; i < m_WeddingPlayer.Count; i++)
                    {
                        PlayerBase entity = m_WeddingPlayer[i];
                        if (entity == null)
                        {
                            continue;
                        }
                        // The main player never enters the ranking, so it never gets a default
                        // look here.
                        if (entity.RoleAttr == null || entity.RoleAttr.RoleID == CommonLogicData.MainPlayerID)
                        {
                            continue;
                        }

                        KeyValuePair<float,PlayerBase> kvp = new KeyValuePair<float, PlayerBase>((entity.cachedTransform.position - mainPlayerPos).sqrMagnitude, entity);
                        m_PlayerDistance.Add(kvp);
                    }
                    m_PlayerDistance.Sort(SortKVP);

                    uint fashion = 0;
                    for (int i = 0, count = m_PlayerDistance.Count; i < count; i++)
                    {
                        PlayerBase entity = m_PlayerDistance[i].Value;
                        if (entity == null)
                        {
                            continue;
                        }

                        // Past the count limit, the player is forced to default without adding to
                        // the fashion total.
                        if (m_LimitCount >= 0 && i >= m_LimitCount)
                        {
                            entity.IsShowDefault = true;
                            continue;
                        }

                        // A player with no item data neither adds fashion nor has its flag
                        // changed, so it keeps its previous state.
                        if (entity.RoleItem == null)
                        {
                            continue;
                        }
                        // The total only grows, so once it passes the budget, every later player
                        // with item data is also set to default.
                        fashion += entity.RoleItem.GetEquipFashion();
                        if (m_LimitFashion >= 0 && fashion > m_LimitFashion)
                        {
                            entity.IsShowDefault = true;
                        }
                        else
                        {
                            entity.IsShowDefault = false;
                        }
                    }  
                }
            }
        }
        #endregion

        #region 主角场景和大厅场景共有逻辑
        /// <summary>
        /// Adds one guest who joined after the snapshot. It records the guest and creates the role.
        /// When the current scene is a wedding-out scene, it also builds physics and hands the
        /// player to that scene before setting the title. Inner coroutines are pumped with
        /// MoveNext, so each inner step costs one frame and any value they yield is discarded.
        /// </summary>
        public static IEnumerator EnterPlayer(WeddingRoomPlayer guest)
        {
            if (guest != null)
            {
                m_ListIDs.Add(guest.m_RoleId);
                m_GuestList.Add(guest);

                PlayerBase player = null;
                if (CommonLogicData.UnityLogic != null)
                {
                    player = CommonLogicData.UnityLogic.CreateRoleLogic(guest.GetBriefAttr(), true, guest.m_ItemPacket, guest.m_GenePacket);
                }

                if (player != null)
                {
                    // Same setup as in SerializeWeddingRoom, so late joiners follow the current
                    // default-look rule.
                    player.NeedCacheDefault = m_NeedShowDefault;
                    player.RoleAttr.RolePosition = new Vector3(guest.m_fPosX, guest.m_fPosY, guest.m_fPosZ);
                    player.RoleAttr.RoleOrient = guest.m_fOrient;
                    player.PlayerMoveType = (PlayerMoveType)guest.m_nMoveType;
                }

                m_WeddingPlayer.Add(player);
                guest.m_Player = player;

                // CreatNewChild and the scene branch run only when role creation produced a
                // player.
                if (player != null)
                {
                    CommonLogicData.UnityLogic.CreatNewChild(player);
                }
                IWeddingOutScene weddingScene = GetWeddingOutScene();
                if (weddingScene != null && player != null)
                {
                    // Physics is built before NewPlayerEnter and the title are applied.
                    IEnumerator itor = player.CreatePhysics(true);
                    while (itor.MoveNext())
                        yield return null;

                    weddingScene.NewPlayerEnter(guest, player);
                    player.RoleTitle.SetWeddingPlayerType(guest.m_PlayerType, guest.m_RoleName);

                }

                // Runs for every non-null guest, whether or not a role was created.
                LoveDance.Client.Logic.CoupleCloth.CoupleClothData.PlayerEnterChange(guest.m_RoleId);
            }
            else
            {
                Debug.Log("Enter Player Error: guest is null");
            }
        }

        /// <summary>
        /// Builds the NPC minister record and role. Sex is 1 for the two male wedding types and 2
        /// for the female single type; otherwise the record keeps its default. The name comes from
        /// the tips table. The role is only created here, with no physics. It is added to
        /// m_GuestList and m_WeddingPlayer but not to m_ListIDs.
        /// </summary>
        public static WeddingRoomPlayer CreateNPCMinister()
        {
            WeddingRoomPlayer minister = new WeddingRoomPlayer();
            minister.m_PlayerType = (byte)EPlayerType.EPT_Minister;
            if (m_WeddingType == (byte)EWeddingType.EWT_SingleMale || m_WeddingType == (byte)EWeddingType.EWT_MarriedMale)
            {
                minister.m_RoleSex = 1;
            }
            else if (m_WeddingType == (byte)EWeddingType.EWT_FemaleSingle)
            {
                minister.m_RoleSex = 2;
            }
            minister.m_RoleName = SystemTips.GetTipsContent("Wedding_MinisterName");
            m_GuestList.Add(minister);

            PlayerBase player = null;
            if (CommonLogicData.UnityLogic != null)
            {
                player = CommonLogicData.UnityLogic.CreateRoleLogic(minister.GetBriefAttr(), true, minister.m_ItemPacket, minister.m_GenePacket);
            }
            m_WeddingPlayer.Add(player);
            minister.m_Player = player;

            return minister;
        }

        /// <summary>
        /// Removes a departing guest. The record and the role are looked up separately, so a role
        /// without a record is still removed. The role leaves m_WeddingPlayer at once and is
        /// destroyed by a coroutine on MainCoroutine, so this returns before destruction ends.
        /// Vehicle data for the role id is cleared in every case.
        /// </summary>
        public static void QuitPlayer(uint roleId)
        {
            WeddingRoomPlayer guest = GetWeddingGuestById(roleId);
            if (guest != null)
            {
                m_GuestList.Remove(guest);
                LoveDance.Client.Logic.CoupleCloth.CoupleClothData.RemovPlayerChange(roleId, guest.m_GroupId);

                if (m_ListIDs.Contains(guest.m_RoleId))
                {
                    m_ListIDs.Remove(guest.m_RoleId);
                }
            }
            
            PlayerBase player = GetWeddingPlayerById(roleId);
            if (player != null)
            {
                m_WeddingPlayer.Remove(player);
                // Fire-and-forget: the caller cannot wait for this coroutine.
                MainCoroutine.mainCoroutine.StartCoroutine(DestoryPlayerAsync(player));
            }

            VehicleData.PlayerQuitRoom(roleId);

            if (guest != null)
            {
                LoveDance.Client.Logic.CoupleCloth.CoupleClothData.RemovPlayerChange(guest.m_RoleId, guest.m_GroupId);
            }
        }

        /// <summary>
        /// Detaches the role from UnityLogic first, then drives its DestroyPlayer steps one frame
        /// each.
        /// </summary>
        private static IEnumerator DestoryPlayerAsync(PlayerBase newPlayer)
        {
            if (newPlayer != null)
            {
                CommonLogicData.UnityLogic.RemoveChild(newPlayer);
                IEnumerator itor = newPlayer.DestroyPlayer();
                while (itor.MoveNext())
                    yield return null;
            }
        }

        /// <summary>
        /// Builds physics for every listed role except the main player and attaches each role to
        /// UnityLogic. It then sets wedding titles from the guest records. The physics creators are
        /// advanced side by side, one step each per frame, so the wait follows the slowest creator
        /// rather than the sum of all.
        /// </summary>
        public static IEnumerator CreateAllWeddingPlayer()
        {
            List<IEnumerator> createlist = new List<IEnumerator>();
            int weddingCount = m_WeddingPlayer.Count;
            for (int i = 0; i < weddingCount; i++)
            {
                PlayerBase newPlayer = m_WeddingPlayer[i];
                if (newPlayer != null)
                {
                    // The main player is not rebuilt here, but it is still attached to UnityLogic
                    // below.
                    if (!CommonLogicData.IsMainPlayer(newPlayer.RoleAttr.RoleID))
                    {
                        IEnumerator itor = newPlayer.CreatePhysics(true);
                        createlist.Add(itor);
                    }
                    CommonLogicData.UnityLogic.CreatNewChild(newPlayer);
                }
                else
                {
                    Debug.LogError("MyWeddingRoomData CreateAllWeddingPlayer failed.PlayerBase can not be null.");
                }
            }
            // The first step of each creator runs only after one yielded frame.
            while (createlist.Count != 0)
            {
                yield return null;
                for (int i = 0; i < createlist.Count; i++)
                {
                    if (!createlist[i].MoveNext())
                    {
                        createlist.RemoveAt(i);
                    }
                }
            }

            // Titles are found by role id, so a guest whose role was not created gets no title.
            int listCount = m_GuestList.Count;
            for (int i = 0; i < listCount; i++)
            {
                WeddingRoomPlayer guest = m_GuestList[i];
                if (guest != null)
                {
                    PlayerBase player=GetWeddingPlayerById(guest.m_RoleId);
                    if (player != null)
                    {
                        if (player.RoleTitle!=null)
                        {
                            player.RoleTitle.SetWeddingPlayerType(guest.m_PlayerType, guest.m_RoleName);
                        }
                    }
                }
                else
                {
                    Debug.LogError("MyWeddingRoomData CreateAllWeddingPlayer failed.WeddingRoomPlayer can not be null.");
                }
            }
			yield break;
        }

        /// <summary>
        /// Restores vehicle riding for guests already on a vehicle when the room loaded. Every
        /// rider with a role is registered as a passenger of the owner. A guest riding someone
        /// else's vehicle also follows the owner's transform, stops its own move sync, and plays
        /// the vehicle animation for its seat. Owners get only the passenger entry.
        /// </summary>
        public static IEnumerator CheckAllWeddingPlayerVehicle()
        {
            IEnumerator itor = null;
            for (int j = 0; j < m_GuestList.Count; j++)
            {
                WeddingRoomPlayer tempGuest = m_GuestList[j];
                if (tempGuest != null)
                {
                    PlayerBase tempPlayer = GetWeddingPlayerById(tempGuest.m_RoleId);
                    if (tempPlayer != null && tempGuest.m_nCurVehicleOwnerID != 0)
                    {
                        // The same scene id value that DestroyWeddingOutPlayer passes to
                        // VehicleData.QuitRoom.
                        VehicleData.m_SceneID = 1;
                        VehicleData.AddPassenger(tempGuest.m_RoleId, tempGuest.m_nCurVehicleOwnerID);
                        if (tempGuest.m_RoleId != tempGuest.m_nCurVehicleOwnerID)
                        {
                            PlayerBase tempOwnerPlayer = GetWeddingPlayerById(tempGuest.m_nCurVehicleOwnerID);
                            if (tempOwnerPlayer != null && tempPlayer.MovementMotor != null)
                            {
                                tempPlayer.MovementMotor.SetFollowTarget(tempOwnerPlayer.transform, 0, 0);
                            }

                           // Move sync is turned off while the passenger follows the owner's
                           // transform.
                           PlayerMoveController tempCrtl=tempPlayer.gameObject.GetComponent<PlayerMoveController>();
                            if(tempCrtl!=null)
                            {
                                tempCrtl.SetSyncMoveInfo(false); 

                            }
                            if (tempPlayer.RoleStyle != null)
                            {
                                LoveDance.Client.Data.Vehicle.VehicleInfo tempInfo = LoveDance.Client.Data.StaticData.VehicleMgr.GetVehicleInfoByID(tempGuest.m_nCurVehicleID);
                                if (tempInfo != null)
                                {
                                    itor = tempPlayer.RoleStyle.AddVehicleAnimationWithInfo(tempGuest.m_nCurVehicleOwnerID, tempGuest.m_nCurVehiclePos, tempInfo);
                                    while (itor.MoveNext())
                                        yield return null;
                                }
                            }
                        }
                    }
                }
            }
			yield break;
        }

        /// <summary>
        /// Linear scan that returns the first record with the id, or null. Null entries are logged
        /// and skipped.
        /// </summary>
        public static WeddingRoomPlayer GetWeddingGuestById(uint roleId)
        {
            WeddingRoomPlayer guest = null;
            for (int i = 0, count = m_GuestList.Count; i < count; i++)
            {
                WeddingRoomPlayer player = m_GuestList[i];
                if (player != null)
                {
                    if (player.m_RoleId == roleId)
                    {
                        guest = player;
                        break;
                    }
                }
                else
                {
                    Debug.LogError("MyWeddingRoomData GetWeddingGuestById failed.WeddingRoomPlayer can not be null.");
                }
            }

            return guest;
        }

        /// <summary>
        /// Matches on RoleAttr.RoleID, so non-null entries are expected to have RoleAttr. Returns
        /// null when no role has the id.
        /// </summary>
        public static PlayerBase GetWeddingPlayerById(uint roleId)
        {
            PlayerBase player = null;
            for (int i = 0, count = m_WeddingPlayer.Count; i < count; i++)
            {
                PlayerBase temPlayer = m_WeddingPlayer[i];
                if (temPlayer != null)
                {
                    if (temPlayer.RoleAttr.RoleID == roleId)
                    {
                        player = temPlayer;
                        break;
                    }
                }    
                else
                {
                    Debug.LogError("MyWeddingRoomData GetWeddingPlayerById failed.PlayerBase can not be null.");
                }
            }

            return player;
        }

        public static bool IsGroomInRoom()
        {
            bool ret = false;
            WeddingRoomPlayer groom = GetWeddingGuestById(m_GroomId);
            if (groom != null)
            {
                ret = true;
            }
            return ret;
        }

        public static bool IsBrideInRoom()
        {
            bool ret = false;
            WeddingRoomPlayer bride = GetWeddingGuestById(m_BrideId);
            if (bride != null)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Counts guests other than the couple. For example, 6 records with the groom and bride
        /// present gives 4; a partner who is absent is not subtracted.
        /// </summary>
        public static int GetGuestCount()
        {
            int count = m_GuestList.Count;
            if (IsGroomInRoom())
                count--;
            if (IsBrideInRoom())
                count--;
            return count;
        }

        /// <summary>
        /// Any non-empty string turns the password flag on, and null or empty turns it off. The
        /// value is stored as given.
        /// </summary>
        public static void ChangeWeddingRoomPwd(string roomPwd)
        {
            if (!string.IsNullOrEmpty(roomPwd))
            {
                m_HasPwd = true;
            }
            else
            {
                m_HasPwd = false;
            }
            m_WeddingRoomPwd = roomPwd;
        }

        /// <summary>
        /// Updates both the guest record and the title on its role. Either one may be missing and
        /// is then skipped.
        /// </summary>
        public static void SetWeddingPlayerType(uint roleId, byte type)
        {
            WeddingRoomPlayer guest = GetWeddingGuestById(roleId);
            if (guest!= null)
            {
                guest.m_PlayerType = type;
            }
            
            PlayerBase player = GetWeddingPlayerById(roleId);
            if (player != null && player.RoleTitle != null)
            {
                player.RoleTitle.SetWeddingPlayerType(type, player.RoleAttr.RoleName);
            }
        }

        /// <summary>
        /// Only touches roles in m_WeddingPlayer, not the copies in m_WeddingInPlayer.
        /// </summary>
        public static void HidePlayerChatBubble()
        {
            for (int i = 0; i < m_WeddingPlayer.Count; i++)
            {
                if (m_WeddingPlayer[i] == null)
                {
                    continue;
                }
                m_WeddingPlayer[i].HideChatBubble();
                m_WeddingPlayer[i].HidePlayerEmoji();
            }
        }

		public static void WeddingStart()
		{
			m_StartWedding = true;
		}
		
		public static void WeddingEnd()
		{
			m_StartWedding = false;
		}

        /// <summary>
        /// Clears the couple, host flag and remaining time, then demotes every guest to EPT_Free
        /// through SetWeddingPlayerType so the titles change too. The room id, name and lists stay.
        /// </summary>
        public static void WeddingRoomNotValid()
        {
            m_GroomId = 0;
            m_BrideId = 0;
            m_IsHost = false;
            m_WeddingTimeRemain = 0;
            for (int i = m_GuestList.Count, j = 0; j < i; j++)
            {
                WeddingRoomPlayer guest = m_GuestList[j];
                if (guest != null)
                {
                    SetWeddingPlayerType(guest.m_RoleId, (byte)EPlayerType.EPT_Free);
                }
                else
                {
                    Debug.LogError("MyWeddingRoomData WeddingRoomNotValid failed.WeddingRoomPlayer can not be null.");
                }
            }
        }

        /// <summary>
        /// Adapter for callers that pass an object. It must be a boxed byte, since unboxing to byte
        /// throws InvalidCastException for any other boxed type, such as an int or the enum itself.
        /// </summary>
        public static IEnumerator QuitRoom(object obj)
        {
            EWeddingRoomQuitTo hallId = (EWeddingRoomQuitTo)(byte)obj;
            
            IEnumerator itor = QuitRoom(hallId);
            while (itor.MoveNext())
                yield return null;
        }

        /// <summary>
        /// Waits out any room creation, then tears the room down. For the friend-follow target it
        /// switches the main player to the world style. Otherwise it returns to the world with the
        /// hall or lantern-world UI flag; other targets return with UIFlag.none.
        /// </summary>
        public static IEnumerator QuitRoom(EWeddingRoomQuitTo hallId)
        {
            while (m_IsCreatingRoom)
            {
                yield return null;
            }

            // DestroyRoom runs before the scene change, so the per-second check and the lists are
            // gone before BackToWorld starts.
            DestroyRoom();

            if (hallId == EWeddingRoomQuitTo.QuitTo_FriendFollow)
            {
                PlayerBase gtPlayer = CommonLogicData.MainPlayer;
                if (gtPlayer != null)
                {
                    gtPlayer.CurrentStyle = PlayerStyleType.World;
                }
            }
            else
            {
                UIFlag backToFlag = UIFlag.none;
                if (hallId == EWeddingRoomQuitTo.QuitTo_WeddingHall)
                {
                    backToFlag = UIFlag.ui_weddinghall;
                }
                else if (hallId == EWeddingRoomQuitTo.QuitTo_LanternWorld)
                {
                    backToFlag = UIFlag.ui_lanternworld;
                }

                if (CommonLogicData.UnityLogic != null)
                {
                    IEnumerator itor = CommonLogicData.UnityLogic.BackToWorld(backToFlag, new BackToWorldData());
                    while (itor.MoveNext())
                        yield return null;
                }
            }
        }
        
        /// <summary>
        /// Resets all room state: it clears couple cloth data, unregisters the per-second check,
        /// zeroes the settings, destroys both player sets and releases the effect. m_PairID and
        /// m_nBlessValue are not reset here. ReleaseEffect needs the bless value and clears it
        /// itself when an effect exists.
        /// </summary>
        public static void DestroyRoom()
        {
            LoveDance.Client.Logic.CoupleCloth.CoupleClothData.ClearDicData();

            UpdateMgr.Instance.UnRegisterUpdatePerSecond(OnComputePlayerPos);

            m_WeddingRoomId = 0;
            m_WeddingRoomName = string.Empty;
            m_GroomId = 0;
            m_BrideId = 0;
            m_HasPwd = false;
            m_WeddingRoomPwd = string.Empty;
            m_IsHost = false;
            m_WeddingType = 0;
            m_WeddingTimeRemain = 0;
            m_RoomCapacityMax = 0;
            m_EnterUnixTime = 0;
            m_NeedShowDefault = false;
            m_ComputeInterval = 0;
            m_LimitCount = 0;
            m_LimitFashion = 0;


            m_IsCreatingRoom = false;
			m_StartWedding = false;
			
            DestroyWeddingOutPlayer();
            DestroyWeddingInPlayer();

            ReleaseEffect();
        }

        /// <summary>
        /// Empties the guest data and m_WeddingPlayer. Other roles are nulled in the list and
        /// destroyed asynchronously. The main player is kept and detached from UnityLogic. It gets
        /// its plain name title, moves to the origin with no rotation, takes the default move type,
        /// loses its bubbles and emoji, and leaves the room's vehicle state.
        /// </summary>
        public static void DestroyWeddingOutPlayer()
        {
            m_MeInfo = null;
            m_GuestList.Clear();
            m_ListIDs.Clear();

            for (int i = 0; i < m_WeddingPlayer.Count; i++)
            {
                if (m_WeddingPlayer[i] != null)
                {
                    bool isMainPlayer = CommonLogicData.IsMainPlayer(m_WeddingPlayer[i].RoleAttr.RoleID);
                    if (!isMainPlayer)
                    {
                        PlayerBase delPlayer = m_WeddingPlayer[i];
                        // The slot is cleared before the coroutine starts, so the list no longer
                        // refers to a role being destroyed.
                        m_WeddingPlayer[i] = null;

                        MainCoroutine.mainCoroutine.StartCoroutine(DestoryPlayerAsync(delPlayer));
                    }
                    else
                    {
                        PlayerBase player = m_WeddingPlayer[i];
                        CommonLogicData.UnityLogic.RemoveChild(player);
                        m_WeddingPlayer[i].RoleTitle.SetPlayerName(m_WeddingPlayer[i].RoleAttr.RoleName, isMainPlayer);

                        m_WeddingPlayer[i].transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                        m_WeddingPlayer[i].transform.position = Vector3.zero;
                        m_WeddingPlayer[i].PlayerMoveType = SystemManager.SysMgr.m_DefPlayerMoveType;
                        m_WeddingPlayer[i].HideChatBubble();
                        m_WeddingPlayer[i].HidePlayerEmoji();

                        VehicleData.QuitRoomUnloard();
                        VehicleData.QuitRoom(1);
                    }
                }
            }
            m_WeddingPlayer.Clear();

            LoveDance.Client.Logic.CoupleCloth.CoupleClothData.ClearDicData();
        }

        /// <summary>
        /// Destroys every ReplacePlayer copy asynchronously and empties the list.
        /// </summary>
        public static void DestroyWeddingInPlayer()
        {
            for (int i = 0; i < m_WeddingInPlayer.Count; i++)
            {
                PlayerBase player = m_WeddingInPlayer[i];
                m_WeddingInPlayer[i] = null; 
                if (player != null)
                {
                    MainCoroutine.mainCoroutine.StartCoroutine(DestoryPlayerAsync(player));
                }
            }
            m_WeddingInPlayer.Clear();
        }

        /// <summary>
        /// Destroys one guest's role and waits for it to finish; the main player's role is never
        /// destroyed here. The guest's record stays in m_GuestList.
        /// </summary>
        public static IEnumerator DestroyPlayer(WeddingRoomPlayer guest)
        {
            if (guest != null)
            {
                PlayerBase srcPlayer = (PlayerBase)guest.m_Player;
                if (srcPlayer != null)
                {
                    bool isMainPlayer = CommonLogicData.IsMainPlayer(srcPlayer.RoleAttr.RoleID);
                    if (!isMainPlayer)
                    {
                        m_WeddingPlayer.Remove(srcPlayer);

                        LoveDance.Client.Logic.CoupleCloth.CoupleClothData.RemovPlayerChange(srcPlayer.RoleAttr.RoleID, guest.m_GroupId);
                        guest.m_Player = null;
                        IEnumerator itor = DestoryPlayerAsync(srcPlayer);
                        while (itor.MoveNext())
                            yield return null;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the titles of the ReplacePlayer copies only.
        /// </summary>
        public static void ShowPlayerTitle(bool bShow)
        {
            for (int i = m_WeddingInPlayer.Count, j = 0; j < i; j++)
            {
                PlayerBase player = m_WeddingInPlayer[j];
                if (player != null && player.RoleTitle != null)
                {
                    player.RoleTitle.EnableTitle(bShow);
                }
            }
        }

        /// <summary>
        /// Copies the guest's role onto targetGO with physics of pType, sets its title and resets
        /// its scale to 1. For the groom, bride and minister it also unloads hand, shoulder, wing
        /// and hip items, every gene effect and the vehicle, then resets body size to 1. guest must
        /// not be null. The result is added to m_WeddingInPlayer even if copying failed.
        /// </summary>
        public static IEnumerator ReplacePlayer(WeddingRoomPlayer guest, GameObject targetGO, LoveDance.Client.Common.PhysicsType pType)
        {
            PlayerBase tempPlayer = (PlayerBase)guest.m_Player;

            PlayerBase player = null;
            if (CommonLogicData.UnityLogic != null)
            {
                player = CommonLogicData.UnityLogic.CopyLogic(tempPlayer, targetGO);
            }

            if (player != null)
            {
                IEnumerator itor = player.CreatePhysics(true, pType);
                while (itor.MoveNext())
                    yield return null;

                if (player.RoleTitle != null)
                {
                    player.RoleTitle.SetWeddingPlayerType(guest.m_PlayerType, guest.m_RoleName);
                }
                player.transform.localScale = Vector3.one;

                if (guest.m_PlayerType == (byte)EPlayerType.EPT_Groom ||
                    guest.m_PlayerType == (byte)EPlayerType.EPT_Bride ||
                    guest.m_PlayerType == (byte)EPlayerType.EPT_Minister)
                {
                    // Each unload finishes before the next one starts.
                    itor=player.UnloadBodyPartAsync(ItemCloth_Type.ItemCloth_Type_LeftHand, true);
                    while (itor.MoveNext())
                        yield return null; 
                    itor =player.UnloadBodyPartAsync(ItemCloth_Type.ItemCloth_Type_RightHand, true);
                    while (itor.MoveNext())
                        yield return null;
                    itor =player.UnloadBodyPartAsync(ItemCloth_Type.ItemCloth_Type_Shoulders, true);
                    while (itor.MoveNext())
                        yield return null;
                    itor =player.UnloadBodyPartAsync(ItemCloth_Type.ItemCloth_Type_Wing, true);
                    while (itor.MoveNext())
                        yield return null;
                    itor =player.UnloadBodyPartAsync(ItemCloth_Type.ItemCloth_Type_Hip, true);
                    while (itor.MoveNext())
                        yield return null;
                    
                    if (player.RoleGene != null)
                    {
                        Dictionary<ushort, LoveDance.Client.Network.Gene.GeneData> allGene = player.RoleGene.AllGene;
                        foreach (KeyValuePair<ushort, LoveDance.Client.Network.Gene.GeneData> kvp in allGene)
                        {
                            itor =player.UnloadEffectPartAsync(kvp.Key);
                            while (itor.MoveNext())
                                yield return null;
                        }
                    }
                    
                    itor=player.UnloadVehicleAsync();
                    while (itor.MoveNext())
                        yield return null;
                    player.ChangeBodySizeScale(1.0f);
                }
            }

            m_WeddingInPlayer.Add(player);
        }

        #endregion

        #region ChangeName
        /// <summary>
        /// Renames every matching guest record; role titles are not updated here.
        /// </summary>
        public static void OnChangeName(GameMsg_S2C_ChangeRoleName msg)
        {
            for (int i = 0; i < m_GuestList.Count; i++)
            {
                if (m_GuestList[i] != null && m_GuestList[i].m_RoleId == msg.m_nRoleId)
                {
                    m_GuestList[i].m_RoleName = msg.m_str;
                }
            }
        }
        #endregion

        /// <summary>
        /// The field is cleared before Destroy. The loader's copy of the effect is released using
        /// the name found from m_nBlessValue. Nothing happens when no effect exists.
        /// </summary>
        private static void ReleaseEffect()
        {
            if (m_WeddingEffect != null)
            {
                GameObject temp = m_WeddingEffect;
                m_WeddingEffect = null;
                GameObject.Destroy(temp);

                CWeddingSceneEffectInfo info = LoveDance.Client.Data.StaticData.EffectInfoMgr.GetWeddingSceneEffectInfoByBlessValue(m_nBlessValue);
                if (info != null)
                {
                    EffectLoader.ReleaseEffect(info.m_EffectName, null);
                }
                m_nBlessValue = 0;
                
            }
        }

        /// <summary>
        /// Returns the IWeddingOutScene component on the current scene's GameObject, or null if
        /// there is no scene or the scene has no such component.
        /// </summary>
        private static IWeddingOutScene GetWeddingOutScene()
        {
            IWeddingOutScene tmpWeddingOutScene = null; 
            
            if (CommonLogicData.CurrentSceneBehaviour != null)
            {
                tmpWeddingOutScene = CommonLogicData.CurrentSceneBehaviour.gameObject.GetComponent<IWeddingOutScene>();
            }
            
            return tmpWeddingOutScene;
        }

        /// <summary>
        /// Copies the wedding limit config: whether limiting is on, the check interval, and the
        /// player count and fashion budget for the level in PlayerSetting.WeddingFashionLevel.
        /// Nothing changes when no config exists.
        /// </summary>
        public static void SetWeddingFashionLevel(int level)
        {
            LoveDance.Client.Data.Amusement.AmusementLimitInfo limitInfo = LoveDance.Client.Data.StaticData.WeddingRoomMgr.WeddingLimitInfo;
            if (limitInfo != null)
            {
                m_NeedShowDefault = limitInfo.IsOpen;
                m_ComputeInterval = limitInfo.Interval;
                m_LimitCount = limitInfo.GetPlayerCount(PlayerSetting.WeddingFashionLevel);
                m_LimitFashion = limitInfo.GetFashionValue(PlayerSetting.WeddingFashionLevel);
            }
        }
    }
}
