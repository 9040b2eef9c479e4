/*
 * Holds the client-side state of the amusement or catwalk room the local player is in, as static
 * fields shared by every caller, and moves that state into the scene. SerializeAmusementRoom loads
 * a server room snapshot into guest records, player objects, pending actions, poses, events and
 * device invite types. The coroutines and Do* methods then build physics, restore vehicles and
 * replay the pending lists onto the current scene behaviour, mostly through SendMessage. Later
 * server messages add or remove players, start and stop poses and device use, move players and
 * change hosts. Photo mode, body scale and a per-second check that shows distant or over-limit
 * players in default clothing all act on the same player dictionary. DestroyRoom, reached through
 * the quit coroutines, resets all of it and keeps only the main player object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Data;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Logic.Vehicle;
using LoveDance.Client.Logic.CatWalk;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Lantern;
using LoveDance.Client.Data.Pose;
using LoveDance.Client.Logic.ThemeCheck;
using LoveDance.Client.Network.Player;
using LoveDance.Client.Network.CatWalk;
using LoveDance.Client.Logic.CoupleCloth;

namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// Static-only holder, so there is exactly one room state per client at a time and every method
    /// reads and writes the same fields.
    /// </summary>
    public class AmusementData
    {
        /// <summary>
        /// True when the snapshot came from a catwalk room; it turns off the default-clothing check
        /// both at load and for players who join later.
        /// </summary>
        public static bool m_isCatWalk = false;
        public static bool m_IsPickUping = false;
        public static bool s_IsHitDucking = false;
        public static bool m_IsInteracting = false;
        public static uint m_RoomId = 0;
        public static byte m_SceneId = 0;
        public static byte m_TitelID = 0;
        public static string m_RoomName = string.Empty;
        public static bool m_HasPwd = false;
        public static string m_RoomPwd = string.Empty;
        /// <summary>
        /// Host flag of the local player only; DismissOldHost and PromoteNewHost change it when the
        /// affected guest is m_MeInfo, while each guest record keeps its own m_IsHost.
        /// </summary>
        public static bool m_IsHost = false;
        /// <summary>
        /// Seats currently open; GetSeatDataByIndex reports indices below it that are past the
        /// members as Open and the rest as Close.
        /// </summary>
        public static byte m_RoomCapacity = 0;
        /// <summary>
        /// Seat count used for the lazily built AllSeatIndexList and for the cap on players given
        /// physics, which is one less because the main player takes a seat.
        /// </summary>
        public static int m_RoomCapacityMax = 0;
        public static byte m_RoomType = 0;
        public static byte m_RoomColor = 0;
        /// <summary>
        /// Mirror of the local guest's m_ItemIndex, kept in step by DoActionUseItem and
        /// StopActionUseItem; 0 means the local player is on no device.
        /// </summary>
        public static int m_MeItemIndex = 0;
        /// <summary>
        /// Mirror of the local guest's m_PoseAniID; 0 means no pose, as StopActionPose sets it.
        /// </summary>
        public static int m_MePoseID = 0;

        /// <summary>
        /// Guest record of the local player, picked while loading the snapshot by matching the main
        /// player id; DestroyAmusementPlayer sets it back to null.
        /// </summary>
        public static AmusementPlayer m_MeInfo = null;
        public static byte[] s_byteStage=null;

        /// <summary>
        /// Role ids in arrival order: snapshot order first, then each joiner appended. Seat indices
        /// in GetSeatDataByIndex and the physics creation order follow this list.
        /// </summary>
        private static List<uint> m_listIDs = new List<uint>();
        /// <summary>
        /// Server-side data per role id (position, device index, pose, vehicle, host flag). Lookups
        /// go through GetAmusementGuestById, which returns null for absent ids.
        /// </summary>
        private static Dictionary<uint, AmusementPlayer> m_dicGuest = new Dictionary<uint, AmusementPlayer>();
        /// <summary>
        /// Scene player per role id. A value may be null when CreateRoleLogic was not available or
        /// returned null, so callers check the value as well as the key.
        /// </summary>
        private static Dictionary<uint, PlayerBase> m_dicPlayer = new Dictionary<uint, PlayerBase>();
        /// <summary>
        /// Number of non-main players given physics; EnterAmusementPlayer and
        /// CreateAllAmusementPlayer cap it at m_RoomCapacityMax - 1 and each quit decrements it.
        /// </summary>
        private static int m_nViewPlayerCount = 0;

        /// <summary>
        /// Pending actions from the room snapshot, replayed once by DoAllAmusementAction and then
        /// cleared.
        /// </summary>
        public static List<AmusementActionParam> m_ActionList = new List<AmusementActionParam>();
        /// <summary>
        /// Catwalk device state from the snapshot, stored as DoDeviceSuc messages so it can be
        /// replayed with the same fields as live messages; device id 0 marks a leave.
        /// </summary>
        public static List<GameMsg_S2C_GroupAmuse_DoDeviceSuc> m_ActionListCatWalk = new List<GameMsg_S2C_GroupAmuse_DoDeviceSuc>();
        public static List<GameMsg_S2C_GroupAmuse_PosedSuc> m_PoseListCatWalk = new List<GameMsg_S2C_GroupAmuse_PosedSuc>();
        /// <summary>
        /// Device occupancy: scene item index to the role ids currently using it. Filled by
        /// RecordItemUseState and read to find a remaining partner when someone leaves a device.
        /// </summary>
        public static Dictionary<int, List<uint>> m_SceneItemState = new Dictionary<int, List<uint>>();
        /// <summary>
        /// Events waiting to be applied to the scene, keyed by event id, so at most one per event
        /// type. OnUpdate keeps their durations growing until DoAllAmusementEvent dispatches and
        /// clears them.
        /// </summary>
        public static Dictionary<AmusementEvent, AmusementEventParam> m_EventDic = new Dictionary<AmusementEvent, AmusementEventParam>();
        /// <summary>
        /// Scene item index to invite type, copied from the snapshot and pushed onto scene items by
        /// SetAllDeviceInviteType.
        /// </summary>
        public static Dictionary<byte, byte> m_DeviceInviteType = new Dictionary<byte, byte>();
        /// <summary>
        /// Pick-up refresh entries keyed by absolute item index; PickUpItem removes the entry of
        /// the item just picked up. While null, nothing is tracked.
        /// </summary>
        public static Dictionary<int, bool> m_PickUpItemRefreshInfo = null;
        public static AmusementCollisionInfo s_CollisionInfo = null;

        /// <summary>
        /// Collision tuning values copied from the server config by OnProcessCollisionConfig; the
        /// first three are converted to float there.
        /// </summary>
        public static float   s_VictorDistance;
        public static float   s_LoserDistance;
        public static float   s_CantOptTime;
        public static float   s_VictorMoveTime;
        public static float   s_LoserMoveTime;
        /// <summary>
        /// Set while a room is being built; both quit coroutines wait frame by frame until it is
        /// false before tearing the room down, and DestroyRoom clears it.
        /// </summary>
        public static bool m_IsCreatingRoom = false;
        /// <summary>
        /// Cloth effect transform id for the current scene, looked up through AmusementThemeCheck
        /// when the snapshot is loaded.
        /// </summary>
        public static uint m_ClothEffectTransformID = 0;
        //Logic
        private static uint m_EnterUnixTime = 0;//用于定时计算玩家位置的标记
        private static bool m_NeedShowDefault = false;//是否需要显示默认衣服
        private static int m_ComputeInterval = 0;//检测计算玩家位置时间间隔
        private static int m_LimitCount = 0;//根据服务端的配置根据所在房间的限制条件判断是否需要显示默认衣服
        private static int m_LimitFashion = 0;//根据服务端的配置根据所在房间的限制条件判断是否需要显示默认衣服
        private static string m_AniChildName = null;

        /// <summary>
        /// Listener slot for pick-up state changes; DestroyRoom drops every listener by setting it
        /// to null.
        /// </summary>
        public static Callback<bool> m_PickUpingEvent;

        /// <summary>
        /// Seat indices 0 to m_RoomCapacityMax - 1, built on first read and cached. Only
        /// DestroyRoom clears the cache, so a read made before a room is loaded, while the maximum
        /// is 0, caches an empty list until the next destroy.
        /// </summary>
        public static IList<int> AllSeatIndexList
        {
            get
            {
                if (s_AllSeatIndexList == null)
                {
                    s_AllSeatIndexList = new List<int>();
                    for (int i = 0; i < m_RoomCapacityMax; ++i)
                    {
                        s_AllSeatIndexList.Add(i);
                    }
                }
                return s_AllSeatIndexList;
            }
        }
        private static IList<int> s_AllSeatIndexList = null;
        /// <summary>
        /// Counts every entry in ListIDs, the main player included.
        /// </summary>
        public static int MemberCount
        {
            get { return m_listIDs.Count; }
        }

        /// <summary>
        /// Exposes the live list rather than a copy; a caller that adds or removes entries changes
        /// room membership for every method here.
        /// </summary>
        public static List<uint> ListIDs
        {
            get { return m_listIDs; }
        }

        /// <summary>
        /// Live dictionary; values may be null for players whose scene object was not created.
        /// </summary>
        public static Dictionary<uint, PlayerBase> DicPlayer
        {
			get { return m_dicPlayer; }
        }

        private static bool s_IsPhotoMode = false;

        /// <summary>
        /// Shared body scale, kept between s_MinScale and s_MaxScale by ChangePlayerScale.
        /// </summary>
        private static float s_RoleScale = 1.0f;
        private static float s_MinScale = 0.5f;
        private static float s_MaxScale = 2.5f;

        /// <summary>
        /// Latest move target per role received while photo mode is on; created on first use,
        /// replayed when photo mode ends and cleared on every IsPhotoMode assignment.
        /// </summary>
        private static Dictionary<uint, PlayerMoveToInfo> s_PlayerMoveToDic = null;
        /// <summary>
        /// Recommended interaction actions, ordered by SyncInteractRecommend with the most used
        /// first.
        /// </summary>
        private static List<CAmusementInteractionInfo> s_InteractActionList = new List<CAmusementInteractionInfo>();
        private static EInteractPlayerUIStatus s_InteractPlayerUIStatus = EInteractPlayerUIStatus.None;
        private static EUIViewType s_UIViewType = EUIViewType.None;
        /// <summary>
        /// Reused buffer of squared-distance and player pairs for OnComputePlayerPos, created on
        /// the first run and cleared on later runs instead of allocating a list every tick.
        /// </summary>
        private static List<KeyValuePair<float, PlayerBase>> m_PlayerDistance = null;

        public static List<CAmusementInteractionInfo> InteractActionList
        {
            get
            {
                return s_InteractActionList;
            }
        }

        /// <summary>
        /// Tells whether the local player can take part in an interaction right now.
        /// </summary>
        public static EInteractPlayerUIStatus InteractPlayerUIStatus
        {
            set
            {
                // Stored, but replaced on the next read, because the getter recomputes the status
                // from scratch.
                s_InteractPlayerUIStatus = value;
            }
            get
            {
                // Starts from None on every read; the branches below are tested in order and the
                // first match wins, so a set view type outranks photo mode, photo mode outranks
                // picking up or ducking, and so on.
                s_InteractPlayerUIStatus = EInteractPlayerUIStatus.None;
                List<UIFlag> uiFlagList = CommonLogicData.UnityLogic.GetShowUIIDList();

                if (s_UIViewType != EUIViewType.None)
                {
                    s_InteractPlayerUIStatus = EInteractPlayerUIStatus.Busyness;
                }

                else if (IsPhotoMode)
                {
                    s_InteractPlayerUIStatus = EInteractPlayerUIStatus.Photo;
                }
                else if (m_IsPickUping)
                {
                    s_InteractPlayerUIStatus = EInteractPlayerUIStatus.Busyness;
                }

                else if (s_IsHitDucking)
                {
                    s_InteractPlayerUIStatus = EInteractPlayerUIStatus.Busyness;
                }

                else if ((CommonLogicData.UnityLogic.IsUIShowing(UIFlag.ui_amusementroom)
                  || CommonLogicData.UnityLogic.IsUIShowing(UIFlag.ui_catwalkroom))
                  && uiFlagList.Count >= 2)
                {
                    // Reached when the amusement or catwalk room UI is showing together with at
                    // least one other UI, since the shown list then holds two or more flags.
                    s_InteractPlayerUIStatus = EInteractPlayerUIStatus.Busyness;
                }
                else if(!CommonLogicData.UnityLogic.IsInShowUI(UIFlag.ui_amusementroom)
                && !CommonLogicData.UnityLogic.IsUIShowing(UIFlag.ui_catwalkroom))
                {
                    // Reached when neither room UI is up (the amusement room is tested with
                    // IsInShowUI, the catwalk room with IsUIShowing); if no branch matches the
                    // status stays None and interaction is allowed.
                    s_InteractPlayerUIStatus = EInteractPlayerUIStatus.Busyness;
                }
                return s_InteractPlayerUIStatus;
            }
        }

        /// <summary>
        /// Any value other than None makes InteractPlayerUIStatus report Busyness.
        /// </summary>
        public static EUIViewType UIViewType
        {
            set { s_UIViewType = value; }
        }

        public static bool IsPhotoMode
        {
            set
            {
                // Leaving photo mode puts every player back to scale 1 and replays the move
                // targets cached during photo mode; the replay has to run before the cache is
                // cleared below.
                s_IsPhotoMode = value;
                if (!s_IsPhotoMode)
                {
                    SetAllPlayersScale(1f);
                    QuitPhotoModePlayerMoveTo();
                }
                // Both switches run on entering and on leaving, after the move replay, so player
                // styles and title facing match the new mode.
                SetAllPlayersStyle(value);
                SetTitleTowardsCamera(value);

                // Cleared in either direction: entering starts with an empty cache, leaving drops
                // the entries just replayed.
                if (s_PlayerMoveToDic != null)
                {
                    s_PlayerMoveToDic.Clear();
                }

            }

            get
            {
                return s_IsPhotoMode;
            }
        }

        /// <summary>
        /// Turns each player's title pivot, and the pivot of any child that player brings along,
        /// toward the camera or back.
        /// </summary>
        private static void SetTitleTowardsCamera(bool isSwitch)
        {
            NewChild childBase = null;

            foreach (PlayerBase playerBase in m_dicPlayer.Values)
            {
                if (null == playerBase)
                {
                    continue;
                }

                if (playerBase.RolePivot != null)
                {
                    playerBase.RolePivot.SwitchCamera(isSwitch);
                }

                childBase = ChildManager.GetChildByParent(playerBase);
                if (childBase != null && childBase.ChildPivot != null)
                {
                    childBase.ChildPivot.SwitchCamera(isSwitch);
                }
            }
        }

        /// <summary>
        /// Replays the last move target per role cached during photo mode. Only guests on no device
        /// and in no pose are moved, the same filter OnPlayerMoveResult applies outside photo mode.
        /// </summary>
        private static void QuitPhotoModePlayerMoveTo()
        {
            PlayerBase playerBase = null;
            AmusementPlayer guest = null;
            PlayerMoveToInfo info = null;
            if (s_PlayerMoveToDic != null)
            {
                foreach (uint roleId in s_PlayerMoveToDic.Keys)
                {
                    info = s_PlayerMoveToDic[roleId];
					if (info != null)
					{
						guest = GetAmusementGuestById(roleId);
						if (guest != null && guest.m_ItemIndex == 0 && guest.m_PoseAniID == 0)
						{
							playerBase = GetAmusementPlayerById (roleId);
							playerBase.RoleAttr.RolePosition = info.Pos;
							if(playerBase!=null && playerBase.MovementMotor!=null)
							{
								// The transform is snapped only when the cached direction had no X
								// or Z part; otherwise the motor receives the direction and moves
								// the player itself.
								if(info.IsDirctionXZEmpty)
									playerBase.cachedTransform.position = info.Pos;
								playerBase.MovementMotor.movementDirection = info.Direction;
							}
						}
					}

                }
            }
        }

        /// <summary>
        /// Adds the frame time from Time.deltaTime to the elapsed duration of each timed event
        /// still waiting in m_EventDic, so the duration dispatched later includes the frames spent
        /// waiting.
        /// </summary>
        public static void OnUpdate(float deltaTime)
        {
            if (m_EventDic.ContainsKey(AmusementEvent.MERRY_GO_ROUND))
            {
                AmusementEventParam_MerryGoRound ev = m_EventDic[AmusementEvent.MERRY_GO_ROUND] as AmusementEventParam_MerryGoRound;
                ev.m_Duration += Time.deltaTime;
            }

            if (m_EventDic.ContainsKey(AmusementEvent.PUSH_SWING))
            {
                AmusementEventParam_PushSwing ev = m_EventDic[AmusementEvent.PUSH_SWING] as AmusementEventParam_PushSwing;
                ev.m_Duration += Time.deltaTime;
            }

            if (m_EventDic.ContainsKey(AmusementEvent.UNDERSEA_BOAT))
            {
                AmusementEventParam_UnderseaBoat ev = m_EventDic[AmusementEvent.UNDERSEA_BOAT] as AmusementEventParam_UnderseaBoat;
                ev.m_Duration += Time.deltaTime;
            }

            if (m_EventDic.ContainsKey(AmusementEvent.MOVE_ELEVATOR_DOWN))
            {
                AmusementEventParam_UnderseaBoat ev = m_EventDic[AmusementEvent.MOVE_ELEVATOR_DOWN] as AmusementEventParam_UnderseaBoat;
                ev.m_Duration += Time.deltaTime;
            }

            if (m_EventDic.ContainsKey(AmusementEvent.MOVE_ELEVATOR_UP))
            {
                AmusementEventParam_MerryGoRound ev = m_EventDic[AmusementEvent.MOVE_ELEVATOR_UP] as AmusementEventParam_MerryGoRound;
                ev.m_Duration += Time.deltaTime;
            }

            if (m_EventDic.ContainsKey(AmusementEvent.SKIP_JUMP))
            {
                AmusementEventParam_MerryGoRound ev = m_EventDic[AmusementEvent.SKIP_JUMP] as AmusementEventParam_MerryGoRound;
                ev.m_Duration += Time.deltaTime;
            }

            if (m_EventDic.ContainsKey(AmusementEvent.AIR_TURBINE))
            {
                AmusementEventParam_MerryGoRound ev = m_EventDic[AmusementEvent.AIR_TURBINE] as AmusementEventParam_MerryGoRound;
                ev.m_Duration += Time.deltaTime;
            }
        }

        /// <summary>
        /// Replaces the whole room state with a server snapshot. Scalars are copied, every
        /// collection is cleared and refilled, and a player is set up for each guest; nothing
        /// reaches the scene yet, which the Do* methods and coroutines handle afterwards.
        /// </summary>
        public static void SerializeAmusementRoom(AmusementRoomInfo roomInfo)
        {
            m_isCatWalk = roomInfo.m_isCatWalk;
            m_RoomId = roomInfo.m_RoomID;
            m_SceneId = roomInfo.m_SceneID;
            m_TitelID = roomInfo.m_TitelID;
            m_RoomName = roomInfo.m_RoomName;
            m_HasPwd = roomInfo.m_HasPwd;
            m_RoomPwd = roomInfo.m_RoomPwd;
            m_IsHost = roomInfo.m_IsHost;
            m_RoomCapacity = roomInfo.m_RoomCapacity;
			m_RoomCapacityMax = roomInfo.m_RoomCapacityMax;
            m_RoomType = roomInfo.m_RoomType;
			m_RoomColor = roomInfo.m_nRoomColor;

            m_dicGuest.Clear();
            m_dicPlayer.Clear();
            m_listIDs.Clear();

            // Refreshes the distance and fashion limits before needShowDefault is computed,
            // because that reads m_NeedShowDefault.
            SetAmuseFashionLevel(PlayerSetting.AmuseFashionLevel);

            // Default clothing is never used in catwalk rooms, whatever the server limit says.
            bool needShowDefault = !m_isCatWalk && m_NeedShowDefault;
            AmusementThemeCheck check = new AmusementThemeCheck();
            m_ClothEffectTransformID = check.GetClothEffectTransformID(m_SceneId);

            for (int i = 0; i < roomInfo.m_PlayerList.Count; ++i)
            {
                AmusementPlayer guest = roomInfo.m_PlayerList[i];
                uint roleId = guest.m_RoleId;

                m_listIDs.Add(roleId);
                // Dictionary.Add throws if the snapshot lists the same role id twice.
                m_dicGuest.Add(roleId, guest);

                // Role id 0 is never taken as the local player. m_MeInfo is only assigned here, so
                // when no guest matches it stays as it was (null after DestroyRoom).
                if (guest.m_RoleId > 0 && CommonLogicData.IsMainPlayer(roleId))
                {
                    m_MeInfo = guest;
                }

                PlayerBase player = null;
                // The local player reuses the existing main player object; every other guest gets
                // new role logic built from the guest's brief attributes, item packet and gene
                // packet.
                if (m_MeInfo == guest)
                {
                    player = CommonLogicData.MainPlayer;
                }
                else
                {
                    if (CommonLogicData.UnityLogic != null)
                    {
						player = CommonLogicData.UnityLogic.CreateRoleLogic(guest.GetBriefAttr(), true,guest.m_ItemPacket,guest.m_GenePacket);
                    }
                }
                if (player != null)
                {
                    // Position, orientation and move type come from the snapshot and are written
                    // into role attributes, not into the transform.
                    player.NeedCacheDefault = needShowDefault;
                    player.RoleAttr.RolePosition = new Vector3(guest.m_fPosX, guest.m_fPosY, guest.m_fPosZ);
                    player.RoleAttr.RoleOrient = guest.m_fOrient;
                    player.PlayerMoveType = (PlayerMoveType)guest.m_nMoveType;
                }
                // Added even when null, so the key set of m_dicPlayer matches m_dicGuest.
                m_dicPlayer.Add(roleId, player); 
            }

            m_SceneItemState.Clear();
            m_ActionList.Clear();
            for (int i = 0; i < roomInfo.m_ActionList.Count; ++i)
            {
                AmusementActionParam action = roomInfo.m_ActionList[i];
                m_ActionList.Add(action);
            }

            m_ActionListCatWalk.Clear();
            if (roomInfo.m_mapUsingDevice != null)
            {
                foreach (KeyValuePair<uint, byte> kvt in roomInfo.m_mapUsingDevice)
                {
                    GameMsg_S2C_GroupAmuse_DoDeviceSuc temp = new GameMsg_S2C_GroupAmuse_DoDeviceSuc();
                    temp.m_nRoleID = kvt.Key;
                    temp.m_nDeviceID = kvt.Value;
                    // A device id of 0 in the map means the role left its device;
                    // DoAllCatWalkAmusementAction then stops device use instead of starting it.
                    temp.m_bLeave = (temp.m_nDeviceID == 0);

                    m_ActionListCatWalk.Add(temp);
                }
            }

            m_PoseListCatWalk.Clear();
            if (roomInfo.m_mapPosing != null)
            {
                foreach (KeyValuePair<uint, byte> kvt in roomInfo.m_mapPosing)
                {
                    GameMsg_S2C_GroupAmuse_PosedSuc temp = new GameMsg_S2C_GroupAmuse_PosedSuc();
                    temp.m_nRoleID = kvt.Key;
                    temp.m_nPoseID = kvt.Value;
                    m_PoseListCatWalk.Add(temp);
                }
            }

            m_EventDic.Clear();
            for (int i = 0; i < roomInfo.m_EventList.Count; ++i)
            {
                AmusementEventParam evParam = roomInfo.m_EventList[i];
                // Keyed by EventID, so two events with the same id in one snapshot make Add throw.
                m_EventDic.Add(evParam.EventID, evParam);
            }

            m_DeviceInviteType.Clear();
            foreach (KeyValuePair<byte, byte> kvt in roomInfo.m_DeviceInviteType)
            {
                m_DeviceInviteType.Add(kvt.Key, kvt.Value);
            }

            // The per-second distance check is registered only when default clothing applies;
            // m_EnterUnixTime becomes the anchor for its interval modulus.
            if (needShowDefault)
            {
                InstanceBase<UpdateMgr>.Instance.RegisterUpdatePerSecond(OnComputePlayerPos);
                m_EnterUnixTime = GameUnixTime.Now;
            }
        }

        /// <summary>
        /// Loads the default-clothing limits for the player's chosen level from static data:
        /// whether the check is on, its interval against the per-second tick, and the player count
        /// and fashion total allowed in full. Without limit info the previous values stay.
        /// </summary>
        public static void SetAmuseFashionLevel(int level)
        {
            AmusementLimitInfo limitInfo = StaticData.AmusementMgr.LimitInfo;
            if (limitInfo != null)
            {
                m_NeedShowDefault = limitInfo.IsOpen;
                m_ComputeInterval = limitInfo.Interval;
                m_LimitCount = limitInfo.GetPlayerCount(PlayerSetting.AmuseFashionLevel);
                m_LimitFashion = limitInfo.GetFashionValue(PlayerSetting.AmuseFashionLevel);
            }
        }

        /// <summary>
        /// Per-second tick. Sorts the other players by squared distance from the main player,
        /// nearest first, and marks each as showing default clothes or not. The first m_LimitCount
        /// players keep their outfits while the running total of their GetEquipFashion values stays
        /// within m_LimitFashion; a negative limit turns that test off.
        /// </summary>
        private static void OnComputePlayerPos(uint unixTime)
        {
            if (m_dicGuest != null)
            {
                // Does the work every tick when the interval is 0 or 1, else only on exact
                // multiples since entry. Example: interval 5, entered at second 100, so ticks 105,
                // 110 and so on run.
                if (m_ComputeInterval <= 1 || (unixTime - m_EnterUnixTime) % m_ComputeInterval == 0)
                {
                    if (m_PlayerDistance == null)
                    {
                        m_PlayerDistance = new List<KeyValuePair<float, PlayerBase>>();
                    }
                    else
                    {
                        m_PlayerDistance.Clear();
                    }
                    Vector3 selfPos = CommonLogicData.MainPlayer.cachedTransform.position;
                    KeyValuePair<float, PlayerBase> kvp;
                    PlayerBase player = null;
                    foreach (uint roleId in m_dicPlayer.Keys)
                    {
                        player = m_dicPlayer[roleId];
                        if (null == player)
                        {
                            continue;
                        }

                        if (player.RoleAttr == null || (player.RoleAttr.RoleID == CommonLogicData.MainPlayerID))
                        {
                            continue;
                        }
                        // Squared magnitude avoids a square root and sorts in the same order as
                        // the real distance.
                        kvp = new KeyValuePair<float, PlayerBase>((player.cachedTransform.position - selfPos).sqrMagnitude, player);
                        m_PlayerDistance.Add(kvp);
                    }
                    m_PlayerDistance.Sort(SortKVP);
                    // Example with m_LimitCount 3 and m_LimitFashion 100, nearest players worth
                    // 40, 50, 30 and 20: totals 40 and 90 keep their outfits, 120 exceeds the
                    // limit so the third shows default clothes, and the fourth is past the count.
                    uint fashion = 0;
                    for (int i = 0, len = m_PlayerDistance.Count; i < len; i++)
                    {
                        player = m_PlayerDistance[i].Value;
                        if (null == player)
                        {
                            continue;
                        }

                        //满足配置的人数上限
                        if (m_LimitCount >= 0 && i >= m_LimitCount)
                        {
                            player.IsShowDefault = true;
                        }
                        else
                        {
                            // A player without item data is skipped, keeps its previous flag and
                            // adds nothing to the total.
                            if (player.RoleItem == null)
                            {
                                continue;
                            }
                            //满足配置的保存限度
                            fashion += player.RoleItem.GetEquipFashion();
                            // The total keeps growing after the limit is passed, so every later
                            // player inside the count also shows default clothes.
                            if (m_LimitFashion >= 0 && fashion > m_LimitFashion)
                            {
                                player.IsShowDefault = true;
                            }
                            else
                            {
                                player.IsShowDefault = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ascending order of squared distance, nearest first.
        /// </summary>
        private static int SortKVP(KeyValuePair<float, PlayerBase> x, KeyValuePair<float, PlayerBase> y)
        {
            return x.Key.CompareTo(y.Key);
        }

        /// <summary>
        /// Adds a player who joined after the snapshot, as a coroutine. Data and player objects are
        /// registered first, then the child and scene are told, and physics is built over several
        /// frames if the visible cap allows. A role id already present makes Dictionary.Add throw.
        /// </summary>
        public static IEnumerator EnterAmusementPlayer(AmusementPlayer guest)
        {
            if (guest != null)
            {
                m_listIDs.Add(guest.m_RoleId);
                m_dicGuest.Add(guest.m_RoleId, guest);

                PlayerBase player = null;
                if (CommonLogicData.UnityLogic != null)
                {
					player = CommonLogicData.UnityLogic.CreateRoleLogic(guest.GetBriefAttr(), true,guest.m_ItemPacket,guest.m_GenePacket);
                }
                if (player != null)
                {
                    // Same default-clothing rule as at load: only outside catwalk rooms and only
                    // when the server limit is on.
                    player.NeedCacheDefault = m_NeedShowDefault && !m_isCatWalk;
                    player.RoleAttr.RolePosition = new Vector3(guest.m_fPosX, guest.m_fPosY, guest.m_fPosZ);
                    player.RoleAttr.RoleOrient = guest.m_fOrient;
                    player.PlayerMoveType = (PlayerMoveType)guest.m_nMoveType;
                }
                m_dicPlayer.Add(guest.m_RoleId, player);
                
                if (player != null)
                {
                    CommonLogicData.UnityLogic.CreatNewChild(player);
                }

                IAmusementScene scene = GetAmusementScene();
                if (scene != null)
                {
                    scene.NewPlayerEnter(player);

                    // Example: with 8 seats at most, 7 other players get physics, because one seat
                    // is the main player's. Joiners past the cap stay without physics.
                    if (m_nViewPlayerCount < m_RoomCapacityMax - 1 && player != null)
                    {
                        // The physics enumerator is stepped here, yielding one frame per step,
                        // instead of being started as a separate coroutine.
                        IEnumerator itor = player.CreatePhysics(true, PhysicsType.Player);
                        while (itor.MoveNext())
                            yield return null;
                        ++m_nViewPlayerCount;
                    }
                }
                CoupleClothData.PlayerEnterChange(guest.m_RoleId);
            }
        }

        /// <summary>
        /// Removes a departed player from every room collection. Each missing entry is logged and
        /// the removal carries on with the rest.
        /// </summary>
        public static void QuitAmusementPlayer(uint roleId)
        {
            AmusementPlayer guest = GetAmusementGuestById(roleId);
            if (guest != null)
            {
                // Device use ends while the guest is still registered, because StopActionUseItem
                // looks the guest up to find its device and any partner.
                if (guest.m_ItemIndex != 0)
                {
                    RemoveItemUseState(roleId);
                    StopActionUseItem(roleId);
                }
                m_dicGuest.Remove(roleId);
            }
            else
            {
                Debug.Log("AmusementData QuitAmusementPlayer, m_dicGuest not Contains : " + roleId);
            }

            PlayerBase player = GetAmusementPlayerById(roleId);
            if (player != null)
            {
                m_dicPlayer.Remove(roleId);
                CoupleClothData.RemovPlayerChange(roleId, guest.m_GroupId);
                // Destruction spans several frames, so it runs on the shared main coroutine runner
                // after the player is already out of the dictionary.
                MainCoroutine.mainCoroutine.StartCoroutine(DestoryPlayer(player));
            }
            else
            {
                Debug.Log("AmusementData QuitAmusementPlayer, m_dicPlayer not Contains : " + roleId);
            }

            VehicleData.PlayerQuitRoom(roleId);

            if (m_listIDs.Contains(roleId))
            {
                m_listIDs.Remove(roleId);
            }
            else
            {
                Debug.Log("AmusementData QuitAmusementPlayer, m_listIDs not Contains : " + roleId);
            }
            // Decremented on every quit, whether or not this player had physics, so the count can
            // drop below 0; that case is only logged.
            --m_nViewPlayerCount;
            if (m_nViewPlayerCount < 0)
            {
                Debug.Log("AmusementPlayer's count is less than 0");
            }
        }

        /// <summary>
        /// Builds physics for players already in the room after a snapshot, skipping the main
        /// player and stopping once m_RoomCapacityMax - 1 players are counted. The enumerators are
        /// then stepped together, one step each per frame after a first yield, until all have
        /// finished.
        /// </summary>
        public static IEnumerator CreateAllAmusementPlayer()
        {
            List<IEnumerator> createlist = new List<IEnumerator>();
            for (int i = 0; i < m_listIDs.Count && m_nViewPlayerCount < m_RoomCapacityMax - 1; ++i)
            {
                PlayerBase player = GetAmusementPlayerById(m_listIDs[i]);
                if (player != null)
                {
                    if (!CommonLogicData.IsMainPlayer(m_listIDs[i]))
                    {
                        ++m_nViewPlayerCount;

                        IEnumerator itor = player.CreatePhysics(true, PhysicsType.Player);
                        createlist.Add(itor);
                    }
                }
                else
                {
                    Debug.LogError("AmusementData CreateAllAmusementPlayer failed.PlayerBase can not be null.");
                }
            }

            while (createlist.Count != 0)
            {
                yield return null;
                for (int i = 0; i < createlist.Count; ++i)
                {
                    if (!createlist[i].MoveNext())
                        createlist.RemoveAt(i);
                }
            }
        }

        #region 已经进入房间的人，有的处于碰碰车状态
        /// <summary>
        /// Restores vehicle state after a snapshot: every guest with a vehicle owner is registered
        /// as a passenger, and each passenger who is not the owner follows the owner, has move sync
        /// turned off and plays its seat animation. Owners are only registered. Animations load one
        /// after another.
        /// </summary>
        public static IEnumerator CheckAllAmusePlayerVehicle()
        {
            IEnumerator itor = null;

            for (int i = 0; i < m_listIDs.Count; ++i)
            {
                AmusementPlayer tempGuest = GetAmusementGuestById(m_listIDs[i]);
                if (tempGuest != null)
                {
                    PlayerBase tempPlayer = GetAmusementPlayerById(tempGuest.m_RoleId);
                    if (tempPlayer != null && tempGuest.m_nCurVehicleOwnerID != 0)
                    {
                        // The vehicle scene id is set before each AddPassenger call so the
                        // passenger is recorded against the amusement scene.
                        VehicleData.m_SceneID = (int)SceneNameConst.SCENE_AMUSEMENT;
                        VehicleData.AddPassenger(tempGuest.m_RoleId, tempGuest.m_nCurVehicleOwnerID);

                        if (tempGuest.m_RoleId != tempGuest.m_nCurVehicleOwnerID)
                        {
                            PlayerBase tempOwnerPlayer = GetAmusementPlayerById(tempGuest.m_nCurVehicleOwnerID);
                            if (tempOwnerPlayer != null && tempPlayer.MovementMotor != null)
                            {
                                tempPlayer.MovementMotor.SetFollowTarget(tempOwnerPlayer.cachedTransform, 0, 0, null);
                                IAmusementScene tempScene = GetAmusementScene();
                                if (tempScene != null)
                                {
                                    tempScene.SetPlayerToOcean(tempOwnerPlayer.cachedTransform.position);
                                }
                            }

                            PlayerMoveController tempCrtl = tempPlayer.gameObject.GetComponent<PlayerMoveController>();
                            if (tempCrtl != null)
                            {
                                // Turned off for passengers, whose position now follows the
                                // owner's transform.
                                tempCrtl.SetSyncMoveInfo(false);
                            }

                            if (tempPlayer.RoleStyle != null)
                            {
                                VehicleInfo tempInfo = StaticData.VehicleMgr.GetVehicleInfoByID(tempGuest.m_nCurVehicleID);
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
        }
        #endregion

        #region 设置所有装置的交互条件
        /// <summary>
        /// Pushes the snapshot's invite types onto scene items by index; indices without a scene
        /// object are skipped. Without a scene behaviour nothing is applied and the map is kept.
        /// </summary>
        public static void SetAllDeviceInviteType()
        {
            SceneBehaviourBase curBehaviour = CommonLogicData.CurrentSceneBehaviour;
            if (curBehaviour != null)
            {
                foreach (KeyValuePair<byte, byte> kvt in m_DeviceInviteType)
                {
                    ISceneItem item = curBehaviour.GetSceneObjByIndex(kvt.Key);
                    if (item != null)
                    {
                        item.InviteType = kvt.Value;
                    }
                }
            }
            else
            {
                Debug.Log("Set All Device Invite Type Error: SceneBehaviourBase is null");
            }
        }
        #endregion

        #region 调用所有活动事件
        /// <summary>
        /// Sends each pending event to the scene behaviour through SendMessage, which does not fail
        /// when no receiver exists, then empties the map so events run once. Without a scene
        /// behaviour the events stay pending and keep aging in OnUpdate.
        /// </summary>
        public static void DoAllAmusementEvent()
        {
            SceneBehaviourBase curBehaviour = CommonLogicData.CurrentSceneBehaviour;
            if (curBehaviour != null)
            {
                foreach (KeyValuePair<AmusementEvent, AmusementEventParam> kvp in m_EventDic)
                {
                    curBehaviour.SendMessage("SetAmusementEvent", kvp.Value, SendMessageOptions.DontRequireReceiver);
                }
                m_EventDic.Clear();
            }
            else
            {
                Debug.Log("Do All Amusement Event Error: SceneBehaviourBase is null");
            }
        }
        #endregion

        #region 调用猫步动作
        /// <summary>
        /// Replays the catwalk device snapshot: normal entries record and start device use, leave
        /// entries remove it. The list is not cleared here; the next snapshot or DestroyRoom clears
        /// it.
        /// </summary>
        public static void DoAllCatWalkAmusementAction()
        {
            int count = m_ActionListCatWalk.Count;
            for (int i = 0; i < count; ++i)
            {
                GameMsg_S2C_GroupAmuse_DoDeviceSuc action = m_ActionListCatWalk[i];

                if (!action.m_bLeave)
                {
                    RecordItemUseState(action.m_nRoleID, action.m_nDeviceID);
                    DoActionUseItem(action.m_nRoleID, action.m_nDeviceID, 0, 0, false);
                }
                else
                {
                    RemoveItemUseState(action.m_nRoleID);
                    StopActionUseItem(action.m_nRoleID);
                }
            }
        }

        /// <summary>
        /// Replays catwalk poses; pose id 0 stops a pose instead of starting one.
        /// </summary>
        public static void DoAllCatWalkAmusementPose()
        {
            int count = m_PoseListCatWalk.Count;
            for (int i = 0; i < count; ++i)
            {
                GameMsg_S2C_GroupAmuse_PosedSuc action = m_PoseListCatWalk[i];
                if (action.m_nPoseID != 0)
                {
                    DoActionPose(action.m_nRoleID, action.m_nPoseID);
                }
                else
                {
                    StopActionPose(action.m_nRoleID);
                }
            }
        }
        #endregion

        #region 调用所有玩家的动作
        /// <summary>
        /// Replays the snapshot's pending actions in two passes. The first pass only updates device
        /// occupancy for every use and stop, so when the second pass starts and stops behaviours,
        /// partner lookups in StopActionUseItem see the complete occupancy. Poses are handled only
        /// in the second pass, and the list is cleared afterwards.
        /// </summary>
        public static void DoAllAmusementAction()
        {
            int count = m_ActionList.Count;
            for (int i = 0; i < count; ++i)
            {
                AmusementActionParam action = m_ActionList[i];
                if (action != null)
                {
                    if (action.ActionType == (byte)AmusementActionType.AA_USE_ITEM)
                    {
                        // The cast relies on ActionType matching the concrete parameter class; a
                        // mismatch throws InvalidCastException.
                        AmusementActionParam_UseItem ac = (AmusementActionParam_UseItem)action;
                        RecordItemUseState(ac.m_RoleID, ac.m_ItemIndex);
                    }
                    else if (action.ActionType == (byte)AmusementActionType.AA_STOP_ITEM)
                    {
                        AmusementActionParam_StopUseItem ac = (AmusementActionParam_StopUseItem)action;
                        RemoveItemUseState(ac.m_RoleID);
                    }
                }
                else
                {
                    Debug.LogError("AmusementData DoAllAmusementAction failed.AmusementActionParam can not be null.");
                }
            }

            for (int i = 0; i < count; ++i)
            {
                AmusementActionParam action = m_ActionList[i];
                if (action != null)
                {
                    if (action.ActionType == (byte)AmusementActionType.AA_POSE)
                    {
                        AmusementActionParam_Pose ac = (AmusementActionParam_Pose)action;
                        DoActionPose(ac.m_RoleID, ac.m_PoseAniID);
                    }
                    else if (action.ActionType == (byte)AmusementActionType.AA_STOP_POSE)
                    {
                        AmusementActionParam_StopPose ac = (AmusementActionParam_StopPose)action;
                        StopActionPose(ac.m_RoleID);
                    }
                    else if (action.ActionType == (byte)AmusementActionType.AA_USE_ITEM)
                    {
                        AmusementActionParam_UseItem ac = (AmusementActionParam_UseItem)action;
                        DoActionUseItem(ac.m_RoleID, ac.m_ItemIndex, ac.m_PartnerType, ac.m_Duration, ac.m_bIsInviter);
                    }
                    else if (action.ActionType == (byte)AmusementActionType.AA_STOP_ITEM)
                    {
                        AmusementActionParam_StopUseItem ac = (AmusementActionParam_StopUseItem)action;
                        StopActionUseItem(ac.m_RoleID);
                    }
                }
                else
                {
                    Debug.LogError("AmusementData DoAllAmusementAction failed.AmusementActionParam can not be null.");
                }
            }
            m_ActionList.Clear();
        }

        /// <summary>
        /// Starts a pose for a role. The idle flag is cleared before any check, so it is cleared
        /// even when the pose is skipped. Nothing plays when the guest is unknown, already in this
        /// pose, has no style or is riding a vehicle.
        /// </summary>
        public static void DoActionPose(uint roleID, int aniID)
        {
            AmusementPlayer guest = GetAmusementGuestById(roleID);
            CoupleClothData.SetIdleDicState(roleID, false);
            if (guest == null || guest.m_PoseAniID == aniID)
            {
                return;
            }
            PlayerBase pb = GetAmusementPlayerById(roleID);

            if (pb == null || pb.RoleStyle == null || pb.RoleStyle.HasVehicle)
            {
                return;
            }

            // Pose data depends on the player's sex; when none is found no animation plays, yet
            // the pose id is still stored below.
            PoseInfo poseInfo = StaticData.PoseMgr.GetPoseByID((byte)aniID, CommonLogic.GetPlayerSexType(pb));
            if (poseInfo != null)
            {
                string aniNameStr = poseInfo.StrAniName;

                pb.SendMessage("PlayActionAnimation", aniNameStr, SendMessageOptions.DontRequireReceiver);

                NewChild child = ChildManager.GetChildByParent(pb);
                if (child != null)
                {
                    // A child with the parent plays the matching child animation for child poses
                    // and stops any action for other poses.
                    if (poseInfo.IsChildPose)
                    {
                        child.SendMessage("PlayActionAnimation", GetChildAniName(poseInfo, (child != null && child.ChildAttrData != null) ? child.ChildAttrData.IsBoy : false), SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        child.SendMessage("StopActionAnimation", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
           
            // Stored after playback so the same-pose check above skips repeats; m_MePoseID follows
            // for the local player.
            guest.m_PoseAniID = aniID;
            if (roleID == m_MeInfo.m_RoleId)
            {
                m_MePoseID = aniID;
            }
        }

        private static void PlayChildPose(NewChild playChild, ChildStyle curStyle, string aniName)
        {
            if (curStyle != null)
            {
                curStyle.PlayAniByName(aniName, null);
            }
        }

        /// <summary>
        /// Builds the child's animation name from the parent's: Wave becomes Wave_BABY when the
        /// pose does not differ by child sex, else Wave_BOY or Wave_GIRL. Returns null for a null
        /// pose.
        /// </summary>
        private static string GetChildAniName(PoseInfo poseInfo, bool isBoy)
        {
            string aniName = null;
            if (poseInfo == null)
            {
                return aniName;
            }
            if (!poseInfo.ChildAniDiffBySex)
            {
                aniName = poseInfo.StrAniName + "_BABY";
            }
            else
            {
                string sex = isBoy == true ? "_BOY" : "_GIRL";
                aniName = poseInfo.StrAniName + sex;
            }
            return aniName;
        }

        /// <summary>
        /// Ends a role's pose: marks it idle, stops the parent's and child's animations and sets
        /// the stored pose ids back to 0. An unknown guest only gets the idle flag.
        /// </summary>
        public static void StopActionPose(uint roleID)
        {
            CoupleClothData.SetIdleDicState(roleID, true);
            AmusementPlayer guest = GetAmusementGuestById(roleID);
            if (guest != null)
            {
                PlayerBase pb = GetAmusementPlayerById(roleID);
                if (pb != null)
                {
                    pb.SendMessage("StopActionAnimation", SendMessageOptions.DontRequireReceiver);
                }
                guest.m_PoseAniID = 0;
                if (roleID == m_MeInfo.m_RoleId)
                {
                    m_MePoseID = 0;
                }
                NewChild child = ChildManager.GetChildByParent(pb);
                if (child != null)
                {
                    child.SendMessage("StopActionAnimation", SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        /// <summary>
        /// Puts a role on a scene device. It acts only when the guest's current device differs, so
        /// a repeated message is ignored. Movement is stopped and the scene behaviour receives
        /// DoBehaviour with the partner type and duration. The guest's device index is updated even
        /// when the scene, player or item is missing.
        /// </summary>
        public static void DoActionUseItem(uint roleID, int itemIndex, byte relationType, float duration, bool isInviter)
        {
            AmusementPlayer guest = GetAmusementGuestById(roleID);
            CoupleClothData.SetIdleDicState(roleID, false);

            if (guest != null && guest.m_ItemIndex != itemIndex)
            {
                guest.m_IsInviter = isInviter;

                PlayerBase player = GetAmusementPlayerById(roleID);
                SceneBehaviourBase curBehaviour = CommonLogicData.CurrentSceneBehaviour;
                if (curBehaviour != null)
                {
                    ISceneItem si = curBehaviour.GetSceneObjByIndex(itemIndex);
                    if (player != null && si != null)
                    {
                        if (player.MovementMotor != null)
                        {
                            player.MovementMotor.movementDirection = Vector3.zero;
                        }

                        SceneBehaviourParam param = new SceneBehaviourParam();
                        param.m_Player = player;
                        param.m_SceneItem = si;
                        param.m_PartnerType = relationType;
                        param.m_Duration = duration;
                        curBehaviour.SendMessage("DoBehaviour", param, SendMessageOptions.DontRequireReceiver);
                    }
                }

                guest.m_ItemIndex = itemIndex;
                if (m_MeInfo != null && roleID == m_MeInfo.m_RoleId)
                {
                    m_MeItemIndex = itemIndex;
                }
            }
        }

        /// <summary>
        /// Takes a role off its device. If another role remains on the same item, the first of them
        /// becomes the inviter. StopBehaviour goes to the scene before the device index is reset,
        /// because the item is found through that index.
        /// </summary>
        public static void StopActionUseItem(uint roleID)
        {
            AmusementPlayer guest = GetAmusementGuestById(roleID);
            if (guest != null)
            {
                List<uint> listPlayer = GetOtherPlayerOnItem(guest.m_ItemIndex, roleID);
                if (listPlayer.Count > 0)
                {
                    AmusementPlayer other = GetAmusementGuestById(listPlayer[0]);
                    if (other != null)
                    {
                        other.m_IsInviter = true;
                    }
                }

                PlayerBase player = GetAmusementPlayerById(roleID);
                SceneBehaviourBase curBehaviour = CommonLogicData.CurrentSceneBehaviour;
                if (curBehaviour != null)
                {
                    ISceneItem si = curBehaviour.GetSceneObjByIndex(guest.m_ItemIndex);
                    if (player != null && si != null)
                    {
                        SceneBehaviourParam param = new SceneBehaviourParam();
                        param.m_Player = player;
                        param.m_SceneItem = si;
                        curBehaviour.SendMessage("StopBehaviour", param, SendMessageOptions.DontRequireReceiver);
                    }
                }

                guest.m_ItemIndex = 0;
                if (m_MeInfo != null && roleID == m_MeInfo.m_RoleId)
                {
                    m_MeItemIndex = 0;
                }
            }
            // Marked idle even when the guest is unknown.
            CoupleClothData.SetIdleDicState(roleID, true);
        }

        /// <summary>
        /// Handles a pick-up result for the item the scene currently holds as selected and hands
        /// the rewards to the scene through DoPickUpBehaviour, with the main player as the actor.
        /// </summary>
        public static void PickUpItem(GameMsg_S2C_PickUpItemRes res)
        {
            SceneBehaviourBase curBehaviour = CommonLogicData.CurrentSceneBehaviour;
            if (curBehaviour != null)
            {
                ISceneItem si = curBehaviour.CurSceneItem;
                if (si != null)
                {
                    if (m_PickUpItemRefreshInfo != null)
                    {
                        int candyID = si.ItemIndex;
                        // Item indices can be negative here, so the refresh map is keyed by
                        // absolute value; Remove on a missing key changes nothing.
                        m_PickUpItemRefreshInfo.Remove(Mathf.Abs(candyID));
                    }

                    SceneBehaviourParam param = new SceneBehaviourParam();
                    param.m_Player = CommonLogicData.MainPlayer;
                    param.m_SceneItem = si;
                    param.m_PartnerType = 0;

                    ScenePickUpParam pickupparam = new ScenePickUpParam();
                    pickupparam.m_Param = param;
                    pickupparam.m_RareType = res.m_RareType;
                    pickupparam.m_ItemList = res.m_ItemList;
                    pickupparam.m_RareItemList = res.m_RareItemList;
                    pickupparam.m_ClothId = res.m_Feature;

                    curBehaviour.SendMessage("DoPickUpBehaviour", pickupparam, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        /// <summary>
        /// Adds a role to an item's occupant list, creating the list on first use; a role already
        /// listed is not added twice.
        /// </summary>
        public static void RecordItemUseState(uint roleID, int itemIndex)
        {
            if (!m_SceneItemState.ContainsKey(itemIndex))
            {
                List<uint> list = new List<uint>();
                list.Add(roleID);
                m_SceneItemState.Add(itemIndex, list);
            }
            else if (!m_SceneItemState[itemIndex].Contains(roleID))
            {
                m_SceneItemState[itemIndex].Add(roleID);
            }
        }

        /// <summary>
        /// Removes the role from the first occupant list that holds it and stops there, so a role
        /// listed on two items leaves only one of them. Emptied lists stay in the map.
        /// </summary>
        public static void RemoveItemUseState(uint roleID)
        {
            foreach (KeyValuePair<int, List<uint>> kvt in m_SceneItemState)
            {
                if (kvt.Value.Contains(roleID))
                {
                    kvt.Value.Remove(roleID);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns a new list of the item's occupants other than roleID; empty when the item has no
        /// entry.
        /// </summary>
        public static List<uint> GetOtherPlayerOnItem(int itemIndex, uint roleID)
        {
            List<uint> listRoleID = new List<uint>();

            if (m_SceneItemState.ContainsKey(itemIndex))
            {
                List<uint> listTemp = m_SceneItemState[itemIndex];
                int count = listTemp.Count;
                for (int i = 0; i < count; ++i)
                {
                    uint temp = listTemp[i];
                    if (temp != roleID)
                    {
                        listRoleID.Add(temp);
                    }
                }
            }

            return listRoleID;
        }

        public static bool IsPlayerOnDevice(int itemIndex, uint roleID)
        {
            bool result = false;
            if (m_SceneItemState.ContainsKey(itemIndex))
            {
                List<uint> listTemp = m_SceneItemState[itemIndex];
                int count = listTemp.Count;
                for (int i = 0; i < count; ++i)
                {
                    if (listTemp[i] == roleID)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        public static int CheckPosOnUsedItem(uint roleID, int itemIndex)
        {
            int pos = 0;

            return pos;
        }

        #endregion

        #region 辅助方法
        /// <summary>
        /// Null when the role is not in the room.
        /// </summary>
        public static AmusementPlayer GetAmusementGuestById(uint roleId)
        {
            if (!m_dicGuest.ContainsKey(roleId))
            {
                return null;
            }
            return m_dicGuest[roleId];
        }

        /// <summary>
        /// Null when the role is absent or its player object was never created.
        /// </summary>
        public static PlayerBase GetAmusementPlayerById(uint roleId)
        {
            if (!m_dicPlayer.ContainsKey(roleId))
            {
                return null;
            }
            return m_dicPlayer[roleId];
        }
        #endregion

        #region 设置房主
        /// <summary>
        /// Clears the host flag on the guest record, and the room-level flag as well when the guest
        /// is the local player.
        /// </summary>
        public static void DismissOldHost(uint roleID)
        {
            AmusementPlayer guest = GetAmusementGuestById(roleID);
            if (guest != null)
            {
                guest.m_IsHost = false;
                if (guest == m_MeInfo)
                {
                    m_IsHost = false;
                }
            }
        }

        /// <summary>
        /// The room password is only kept when the local player becomes host.
        /// </summary>
        public static void PromoteNewHost(uint roleID, string pwd)
        {
            AmusementPlayer guest = GetAmusementGuestById(roleID);
            if (guest != null)
            {
                guest.m_IsHost = true;
                if (guest == m_MeInfo)
                {
                    m_IsHost = true;
                    m_RoomPwd = pwd;
                }
            }
        }

        public static void ChangeAmusementRoomInfo(string roomName, string roomPwd, bool hasPwd)
        {
            m_RoomName = roomName;
            m_RoomPwd = roomPwd;
            m_HasPwd = hasPwd;
        }
        #endregion

        #region 装置交互
        /// <summary>
        /// Places a device at the synced position and turns it about the vertical axis by ort
        /// degrees, as Quaternion.Euler takes degrees.
        /// </summary>
        public static void SyncAmusementItem(int itemIndex, float posX, float posY, float posZ, float ort)
        {
            SceneBehaviourBase curBehaviour = CommonLogicData.CurrentSceneBehaviour;
            if (curBehaviour != null)
            {
                ISceneItem item = curBehaviour.GetSceneObjByIndex(itemIndex);
                if (item != null)
                {
                    item.Trans.position = new Vector3(posX, posY, posZ);
                    item.Trans.rotation = Quaternion.Euler(Vector3.up * ort);
                }
            }
            else
            {
                Debug.Log("Sync Amusement Item Error: SceneBehaviourBase is null");
            }
        }
        #endregion

        #region 退出猫步房间
        /// <summary>
        /// Leaves a catwalk room: waits until no room build is in progress, destroys the room
        /// state, then moves on according to the quit destination.
        /// </summary>
        public static IEnumerator QuitCatWalkAmusementRoom(object obj)
        {
            RoomQuitInfo res = obj as RoomQuitInfo;
            if (res != null)
            {
                byte quitType = res.m_nQuitType;
                uint kickerId = res.m_nRoleIDKicked;
                RoomQuitTo quitId = (RoomQuitTo)res.m_nQuitTo;

                while (m_IsCreatingRoom)
                {
                    yield return null;
                }

                DestroyRoom();

                IUnityLogic mainLogic = CommonLogicData.UnityLogic;
                if (mainLogic != null)
                {
                    // Backstage and World wait for their scene change to finish; Lantern,
                    // FriendRoom, photo and PK only start a request, a style change or a switch
                    // and return at once.
                    if (quitId == RoomQuitTo.CatWalkBackStage)
                    {
                        IEnumerator itor = SceneSwitchMgr.SwitchToScence(new CatWalkMainSceneSwitch());
                        while (itor.MoveNext())
                            yield return null;
                    }
                    else if (quitId == RoomQuitTo.World)
                    {
                        // Going to the world drops all catwalk data and lets the catwalk scene
                        // release itself before the world is loaded with the kick tip.
                        CatWalkData.ReleaseCatWalkData();
                        CatWalkBattleData.ReleaseCatWalkBattleData();
                        InstanceBase<CatWalkBackStageData>.Instance.Release();
                        InstanceBase<CatWalkStageTempoModeManage>.Instance.ReleaseCatWalkStageInfo();
                        SceneBehaviourBase sceneBehavior = CommonLogicData.CurrentSceneBehaviour;
                        if (sceneBehavior != null)
                        {
                            ICatWalkScene catwalkScene = sceneBehavior.CurScene as ICatWalkScene;
                            if (catwalkScene != null)
                            {
                                catwalkScene.OnReleaseScene();
                            }
                        }

                        BackToWorldData dataBTW = new BackToWorldData();
                        dataBTW.m_strTips = "CatWalkRoomKick";

                        {
                            IEnumerator itor = mainLogic.BackToWorld(UIFlag.ui_world, dataBTW );
                            while (itor.MoveNext())
                                yield return null;
                        }
                    }
                    else if (quitId == RoomQuitTo.Lantern)
                    {
                        LanternData.RequestGoToLantern();
                    }
                    else if (quitId == RoomQuitTo.FriendRoom)
                    {
                        PlayerBase gtPlayer = CommonLogicData.MainPlayer;
                        if (gtPlayer != null)
                        {
                            gtPlayer.CurrentStyle = PlayerStyleType.World;
                        }
                    }
                    else if(quitId == RoomQuitTo.CatWalkPhoto)
                    {
                        GameMsg_C2S_TShow_GetPhotoInfo sendMsg = new GameMsg_C2S_TShow_GetPhotoInfo();
                        NetworkMgr.SendMsg(sendMsg);
                    }
                    else if(quitId == RoomQuitTo.CatWalkPK)
                    {
                        SceneSwitchMgr.TrySwitch(new CatWalkSceneSwitch());
                    }
                }
            }
        }
        #endregion

        #region 退出其它房间
        /// <summary>
        /// Unpacks a RoomQuitInfo and always goes on to a destination; any other object type does
        /// nothing.
        /// </summary>
        public static IEnumerator QuitNormalAmusementRoom(object obj)
        {
            RoomQuitInfo quitInfo = obj as RoomQuitInfo;
            if (quitInfo != null)
            {
                IEnumerator itor = QuitNormalAmusementRoom(quitInfo.m_nQuitType, quitInfo.m_nRoleIDKicked, (RoomQuitToOther)quitInfo.m_nQuitTo, true);
                while (itor.MoveNext())
                    yield return null;
            }
        }

        /// <summary>
        /// Leaves a normal room. When backToWorld is false only the room state is destroyed.
        /// </summary>
        public static IEnumerator QuitNormalAmusementRoom(byte quitType, uint kickerId, RoomQuitToOther quitId, bool backToWorld)
        {
            while (m_IsCreatingRoom)
            {
                yield return null;
            }

            BackToWorldData dataBTW = new BackToWorldData();
            // The tip and kicker details are read before DestroyRoom, which empties the guest
            // records they come from.
            dataBTW.m_strTips = QuitTips(quitType);
            if (quitType == (byte)RoomQuitType.RQT_KICK_HOUSEOWNER)
            {
                AmusementPlayer guest = GetAmusementGuestById(kickerId);
                if (guest != null)
                {
                    dataBTW.m_nRoleID = guest.m_RoleId;
                    dataBTW.m_strRoleName = guest.m_RoleName;
                    dataBTW.m_bIsVIP = guest.m_IsVIP;
                    dataBTW.m_nVIPLevel = guest.m_VIPLevel;
                }
            }

            DestroyRoom();

            if (backToWorld)
            {
                IUnityLogic mainLogic = CommonLogicData.UnityLogic;
                if (mainLogic != null)
                {
                    // Hall and World wait for the world to load; Lantern, FriendFollow and
                    // backstage only start a request or a style change.
                    if (quitId == RoomQuitToOther.AmusementHall)
                    {
                        IEnumerator itor = mainLogic.BackToWorld(UIFlag.ui_amusementhall, dataBTW);
                        while (itor.MoveNext())
                            yield return null;
                    }
                    else if (quitId == RoomQuitToOther.World)
                    {
                        IEnumerator itor = mainLogic.BackToWorld(UIFlag.ui_world, dataBTW);
                        while (itor.MoveNext())
                            yield return null;
                    }
                    else if (quitId == RoomQuitToOther.Lantern)
                    {
                        LanternData.RequestCreatLanternRoom();
                    }
                    else if (quitId == RoomQuitToOther.FriendFollow)
                    {
                        PlayerBase gtPlayer = CommonLogicData.MainPlayer;
                        if (gtPlayer != null)
                        {
                            gtPlayer.CurrentStyle = PlayerStyleType.World;
                        }
                    }
                    else if (quitId == RoomQuitToOther.CatWalkBackStage)
                    {
                        GameMsg_C2S_TShow_EnterBackroom sendMsg = new GameMsg_C2S_TShow_EnterBackroom();
                        NetworkMgr.SendMsg(sendMsg);
                    }
                }
            }
        }
        #endregion

        #region 销毁房间

        /// <summary>
        /// Resets all room state. The per-second check is removed first so it cannot run on
        /// half-cleared data, the camera is unparented before players are destroyed, and
        /// m_RoomCapacityMax and the seat cache are reset so the next room rebuilds them.
        /// </summary>
        public static void DestroyRoom()
        {
            InstanceBase<UpdateMgr>.Instance.UnRegisterUpdatePerSecond(OnComputePlayerPos);
            m_RoomId = 0;
            m_SceneId = 0;
            m_TitelID = 0;
            m_RoomName = string.Empty;
            m_HasPwd = false;
            m_RoomPwd = string.Empty;
            m_IsHost = false;
            m_MeItemIndex = 0;
            m_MePoseID = 0;

            s_AllSeatIndexList = null;

            m_ActionList.Clear();
            m_ActionListCatWalk.Clear();
            m_PoseListCatWalk.Clear();
            m_SceneItemState.Clear();
            m_EventDic.Clear();
            m_DeviceInviteType.Clear();

            m_IsCreatingRoom = false;

            ISceneCamera sceneCamera = null;
            SceneBehaviourBase curSceneLogic = CommonLogicData.CurrentSceneBehaviour;
            if (curSceneLogic != null)
            {
                sceneCamera = curSceneLogic.CameraControl;
            }
            if (sceneCamera != null)
            {
                sceneCamera.Trans.parent = null;
            }

            DestroyAmusementPlayer();

            s_InteractActionList.Clear();
            s_InteractPlayerUIStatus = EInteractPlayerUIStatus.None;
            s_UIViewType = EUIViewType.None;
            m_IsPickUping = false;
            m_PickUpingEvent = null;
            m_IsInteracting = false;

            m_EnterUnixTime = 0;
            m_NeedShowDefault = false;
            m_ComputeInterval = 0;
            m_LimitCount = 0;
            m_LimitFashion = 0;
            m_RoomCapacityMax = 0;

            m_AniChildName = null;

        }

        /// <summary>
        /// Maps a quit type to the tip key shown on return; other quit types give an empty string.
        /// </summary>
        private static string QuitTips(byte quitType)
        {
            string tips = string.Empty;
            
            if (quitType == (byte)RoomQuitType.RQT_HIDE_AND_SEEK)
            {
                tips = "RoomKick_NoRoom";
            }
            else if (quitType == (byte)RoomQuitType.RQT_KICK_HOUSEOWNER)
            {
                tips = "RoomKick_HostKick";
            }
            else if (quitType == (byte)RoomQuitType.RQT_KICK_OFF)
            {
                tips = "RoomKick_DestoryByHost";
            }

            return tips;
        }

        /// <summary>
        /// Empties the player collections. Other players are destroyed over several frames; the
        /// main player is kept and reset: child removed, unparented, placed at the origin with no
        /// rotation, default move type, bubbles hidden, vehicle state left and amusement transform
        /// reverted.
        /// </summary>
        private static void DestroyAmusementPlayer()
        {
            m_MeInfo = null;
            m_dicGuest.Clear();
            foreach (KeyValuePair<uint, PlayerBase> kvt in m_dicPlayer)
            {
                if (kvt.Value != null)
                {
                    if (!CommonLogicData.IsMainPlayer(kvt.Value.RoleAttr.RoleID))
                    {
                        PlayerBase tempPlayer = kvt.Value;
                        MainCoroutine.mainCoroutine.StartCoroutine(DestoryPlayer(tempPlayer));
                    }
                    else
                    {
                        PlayerBase tempPlayer = kvt.Value;
                        CommonLogicData.UnityLogic.RemoveChild(tempPlayer);
                        kvt.Value.cachedTransform.parent = null;
                        kvt.Value.cachedTransform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                        kvt.Value.cachedTransform.position = Vector3.zero;
                        kvt.Value.PlayerMoveType = SystemManager.SysMgr.m_DefPlayerMoveType;
                        kvt.Value.HideChatBubble();
                        kvt.Value.HidePlayerEmoji();
                        VehicleData.QuitRoomUnloard();
                        VehicleData.QuitRoom((int)SceneNameConst.SCENE_CATWALKROOM);
                        tempPlayer.RevertAmuseTransform(true);
                    }
                }
            }
            m_dicPlayer.Clear();
            CoupleClothData.ClearDicData();
            m_listIDs.Clear();
            // Reset so the physics cap starts fresh in the next room.
            m_nViewPlayerCount = 0;
        }
        #endregion

        #region 玩家变更名字
        public static void OnChangeName(GameMsg_S2C_ChangeRoleName msg)
        {
            AmusementPlayer ap = GetAmusementGuestById(msg.m_nRoleId);
            if (ap != null)
            {
                ap.m_RoleName = msg.m_str;
            }
        }
        #endregion

        #region 销毁玩家的方法
        /// <summary>
        /// Removes the player's child, then steps the player's destroy enumerator one frame per
        /// step.
        /// </summary>
        public static IEnumerator DestoryPlayer(PlayerBase player)
        { 
            if (player != null)
            {
                CommonLogicData.UnityLogic.RemoveChild(player);
                IEnumerator itor = player.DestroyPlayer();
                while (itor.MoveNext())
                    yield return null;
            }
        }


        #endregion

		#region 场景调用

        /// <summary>
        /// Finds the component implementing IAmusementScene on the current scene behaviour's
        /// object; null when there is no scene or no such component.
        /// </summary>
        private static IAmusementScene GetAmusementScene()
        {
            IAmusementScene scene = null;
            if (CommonLogicData.CurrentSceneBehaviour != null)
            {
                scene = CommonLogicData.CurrentSceneBehaviour.gameObject.GetComponent(typeof(IAmusementScene)) as IAmusementScene;
            }
            return scene;
        }

		#endregion

		#region 调整玩家身体大小
        /// <summary>
        /// Adds scale as a step to the shared scale and clamps it. Example: 1.0 plus 2.0 gives 3.0,
        /// clamped to 2.5.
        /// </summary>
        public static void ChangePlayerScale(float scale)
        {
            s_RoleScale = Mathf.Clamp(s_RoleScale + scale, s_MinScale, s_MaxScale);
            SetAllPlayersScale(s_RoleScale);
        }

        /// <summary>
        /// Applies the given scale to every player; the shared s_RoleScale is only clamped here,
        /// not replaced, so leaving photo mode shows scale 1 while s_RoleScale keeps its value.
        /// </summary>
        private static void SetAllPlayersScale(float scale)
        {
            s_RoleScale = Mathf.Clamp(s_RoleScale, s_MinScale, s_MaxScale);
            foreach (KeyValuePair<uint, PlayerBase> kvt in m_dicPlayer)
            {
                SetPlayerScale(kvt.Value, scale);
            }
        }

        private static void SetAllPlayersStyle(bool value)
        {
            foreach (KeyValuePair<uint, PlayerBase> kvt in m_dicPlayer)
            {
                SetPlayerStyle(kvt.Value, value);
            }
        }

        private static void SetPlayerStyle(PlayerBase playerBase, bool value)
        {
            if (null != playerBase)
            {
                PlayerAmusementStyle amusementStyle = playerBase.RoleStyle as PlayerAmusementStyle;
                if (null != amusementStyle)
                {
                    amusementStyle.SwithPhotoMode(value);
                }
            }
        }


        /// <summary>
        /// The title is rescaled together with the body.
        /// </summary>
        private static void SetPlayerScale(PlayerBase player, float scale)
        {
            if (player != null)
            {
                player.SetBodyScale(scale);
                if (player.RoleTitle != null)
                {
                    player.RoleTitle.ResetTransformTitleScale(scale);
                }
            }
        }
        #endregion

        /// <summary>
        /// 返回玩家
        /// </summary>
        public static PlayerBase OnPlayerMoveResult(GameMsg_S2C_PlayerMoveTo msg)
        {
            // In photo mode the move is cached and null returned; otherwise the position is
            // applied only to a guest on no device and in no pose, and that player is returned,
            // else null.
            PlayerBase player = null;
            if (s_IsPhotoMode)
            {
                AddToPlayerMoveToDic(msg.m_nRoleID, new Vector3(msg.m_fPosX, msg.m_fPosY, msg.m_fPosZ), new Vector3(msg.m_fDirectionX, 0, msg.m_fDirectionZ));
            }
            else
            {
                AmusementPlayer guest = GetAmusementGuestById(msg.m_nRoleID);
                if (guest != null && guest.m_ItemIndex == 0 && guest.m_PoseAniID == 0)
                {
                    player = GetAmusementPlayerById(msg.m_nRoleID);
                    player.RoleAttr.RolePosition = new Vector3(msg.m_fPosX, msg.m_fPosY, msg.m_fPosZ);
                    guest.m_fPosX = msg.m_fPosX;
                    guest.m_fPosY = msg.m_fPosY;
                    guest.m_fPosZ = msg.m_fPosZ;
                }
            }
            return player;
        }


        public static void OnProcessCollisionConfig(AsmusementCollisionConfig config)
        {
            s_VictorDistance = (float)config.m_VictorDistance;
            s_LoserDistance = (float)config.m_LoserDistance;
            s_CantOptTime = (float)config.m_CantOptTime;
            s_VictorMoveTime = config.m_VictorMoveTime;
            s_LoserMoveTime = config.m_LoserMoveTime;
        }

        /// <summary>
        /// 添加到Dictionary中
        /// </summary>
        private static void AddToPlayerMoveToDic(uint id,Vector3 pos,Vector3 direction)
        {
            // The position is kept only for a stop (a direction with zero X and Z); a moving
            // target keeps only its direction. A newer message for the same role replaces the
            // older one.
            PlayerMoveToInfo info = new PlayerMoveToInfo();
			if (direction.x == 0 && direction.z == 0)
			{
				info.Pos = pos;
			}
            info.Direction = direction;
            if (s_PlayerMoveToDic == null)
            {
                s_PlayerMoveToDic = new Dictionary<uint, PlayerMoveToInfo>();
            }
            if (s_PlayerMoveToDic.ContainsKey(id))
            {
                s_PlayerMoveToDic[id] = info;
            }
            else
            {
                s_PlayerMoveToDic.Add(id, info);
            }
        }

        /// <summary>
        /// Rebuilds the recommended interaction list: used actions first, most used first, then, if
        /// fewer than 10 are known, the manager's list for the used ids is appended.
        /// </summary>
        public static void SyncInteractRecommend(List<AmusementInteractActionInfo> dataList)
        {
            s_InteractActionList.Clear();
            List<byte> valueList = new List<byte>();

            CAmusementInteractionInfo information = null;

            // Sorts the caller's list in place, descending by use count.
            dataList.Sort((AmusementInteractActionInfo a, AmusementInteractActionInfo b) =>
            {
                return b.m_nUseCount.CompareTo(a.m_nUseCount);
            });

            for (int i = 0; i < dataList.Count; i++)
            {
                valueList.Add(dataList[i].m_nActionId);

                information = StaticData.AmusementMgr.GetAmusementInteractInfoByID(dataList[i].m_nActionId);
                if (information != null)
                    s_InteractActionList.Add(information);
            }

            int recommendCount = s_InteractActionList.Count;
            if (recommendCount < 10)
            {
                List<CAmusementInteractionInfo> list = StaticData.AmusementMgr.GetAmusementInteractInfoList(valueList);
                if (list != null)
                    s_InteractActionList.AddRange(list);
            }
        }

        /// <summary>
        /// Seat data for a seat index: the guest at that position in join order, Open for other
        /// indices below m_RoomCapacity, else Close. Example: 3 members, capacity 6, maximum 8
        /// gives guests at 0 to 2, Open at 3 to 5 and Close at 6 and 7. A negative index falls to
        /// the capacity test.
        /// </summary>
        public static object GetSeatDataByIndex(int index)
        {
            object data = null;
            if (m_listIDs != null && index >= 0 && index < m_listIDs.Count)
            {
                data = GetAmusementGuestById(m_listIDs[index]);
            }
            else if (index < m_RoomCapacity)
            {
                data = RoomPosState.Open;
            }
            else
            {
                data = RoomPosState.Close;
            }
            return data;
        }


        /// <summary>
        /// 雪地游乐园  由NewChild调用
        /// </summary>
        internal static void OnChildCreateFinish(NewChild child)
        {
            // Runs when a child object finishes loading, so the parent's vehicle ride and pose,
            // which may have started earlier, are applied to the child.
            if (null != child)
            {
                if (null == child.ChildAttrData)
                {
                    return;
                }
                AmusementPlayer player = GetAmusementGuestById(child.ChildAttrData.BringOutID);
                //不在房间里  服务端有容错
                if (null == player)
                {
                    return;
                }
                // Only the child recorded as riding the vehicle plays the vehicle animation.
                if (player.m_nVehicleChildId == child.ChildAttrData.ChildID)
                {
                    VehicleData.ChildOnVehiclePlayAni(child, player.m_nCurVehicleID, player.m_nCurVehiclePos, player.m_nCurVehicleOwnerID);
                }
                int aniID = player.m_PoseAniID;
                if (0 == aniID)
                {
                    return;
                }
                PoseInfo poseInfo = StaticData.PoseMgr.GetPoseByID((byte)aniID, (Sex_Type)player.m_RoleSex);
                if (poseInfo == null)
                {
                    return;
                }

                if (poseInfo.IsChildPose)
                {
                    child.SendMessage("PlayActionAnimation", GetChildAniName(poseInfo, (child != null && child.ChildAttrData != null) ? child.ChildAttrData.IsBoy : false), SendMessageOptions.DontRequireReceiver);
                }  
            }
        }

        /// <summary>
        /// Scene item at the guest's current device index; null when the guest or the scene
        /// behaviour is missing.
        /// </summary>
        public static ISceneItem GetSceneItemByRoleID(uint roleID)
        {
            ISceneItem item = null;
            AmusementPlayer guest = GetAmusementGuestById(roleID);
			if(guest!=null)
	        {
				SceneBehaviourBase curBehaviour = CommonLogicData.CurrentSceneBehaviour;
	            if(curBehaviour != null)
	            {
	                item = curBehaviour.GetSceneObjByIndex(guest.m_ItemIndex);
	            }
			}
            return item;
        }

        /// <summary>
        /// Tells every transform operation on the role's current device that this role has
        /// finished; other operation kinds are ignored.
        /// </summary>
        public static void FinishTransform(uint roleID)
        {
            ISceneItem sceneItem =  GetSceneItemByRoleID(roleID);
            if (sceneItem == null)
                return;
			ISceneItemOperation[] operationList = sceneItem.Operations;
			ISceneItemOperation operation = null;
			SceneTransformItem transformItem = null;
			int index = 0;
			for (int length = (operationList != null) ? operationList.Length : 0; index < length; ++index)
            { 
				operation = operationList[index];
				if((transformItem = (operation as SceneTransformItem)) == null)
					continue;

				transformItem.Finish(roleID);
			}
        }
    }
}
