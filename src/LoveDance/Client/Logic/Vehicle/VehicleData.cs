/*
 * Keeps client-side vehicle state in static fields: the vehicle the local main player rides and
 * its owner, a map from each owner to the roles aboard, and the vehicle items offered for
 * selection. PlayerOnVehicle and PlayerOffVehicle take a role, owner and scene type. Each finds
 * the role in that scene's data store, updates its record and the passenger map, and updates the
 * static fields when the role is the main player. Each then shows or hides the vehicle, or makes a
 * passenger follow its owner. PrepareAllVehicleItemList fills the list that the paging method and
 * AllVehicleItemCount read. QuitRoomUnloard reads the owner field that QuitRoom clears, so it only
 * acts when it runs first.
 */
#region using
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Logic.DanceGroup;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.Wedding;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Network.DanceGroup;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.Mall;
using LoveDance.Client.Network.Wedding;

using UnityEngine;
#endregion

namespace LoveDance.Client.Logic.Vehicle
{
    /// <summary>
    /// 交通工具数据
    /// </summary>
    public class VehicleData
    {
        public VehicleData()
        {            
        }

        /// <summary>
        /// Vehicle ID the main player is riding. A value of 0 means no vehicle, and IsOnVehicle
        /// relies on that.
        /// </summary>
        private static uint m_nCurVehicle = 0;
        /// <summary>
        /// Owner of the main player's current vehicle. CheckHaveSpace uses it as the key into the
        /// passenger map, and QuitRoomUnloard compares it with the main player's ID.
        /// </summary>
        private static uint m_nCurVehicleOwner = 0;
        /// <summary>
        /// True when the main player owns the vehicle they ride. PlayerOnVehicle sets it.
        /// </summary>
        private static bool m_bIsMyVehicle = false;
        /// <summary>
        /// Scene type from the last PlayerOnVehicle call. It is compared against RoomType values to
        /// choose which scene store to look players up in.
        /// </summary>
        public static ushort m_SceneID = 0;
        /// <summary>
        /// Copied from the vehicle's static info when the main player mounts. It is only
        /// overwritten when that info is found, so otherwise it keeps its previous value.
        /// </summary>
        public static bool m_bIsChildVehicle = false;
        /// <summary>
        /// Maps an owner role ID to the role IDs aboard that owner's vehicle. The owner appears in
        /// its own list once it has mounted, and AddPassenger keeps entries unique.
        /// </summary>
        private static Dictionary<uint, List<uint>> m_DicVehiclePassenger = new Dictionary<uint,List<uint>>();

        /// <summary>
        /// Item types of the vehicles the main player owns. PrepareAllVehicleItemList rebuilds it
        /// and uses it to skip mall goods of the same type.
        /// </summary>
        private static List<uint> m_ListPlayerVehicleItemID = new List<uint>();

        /// <summary>
        /// Owned vehicle items followed by purchasable mall vehicles, as filled by
        /// PrepareAllVehicleItemList. Paging and AllVehicleItemCount read it.
        /// </summary>
        private static List<CItemBase> m_ListAllVehicleItem = new List<CItemBase>();

        #region 属性
        public static uint CurVehicleID
        {
            get
            {
                return m_nCurVehicle;
            }
        }

        public static bool IsOnVehicle
        {
            get
            {
                return m_nCurVehicle != 0;
            }
        }

        public static bool IsChildVehicle
        {
            get
            {
                return m_bIsChildVehicle;
            }
        }

        public static bool IsMyVehicle
        {
            get
            {
                return m_bIsMyVehicle;
            }
        }

        public static int AllVehicleItemCount
        {
            get
            {
                return m_ListAllVehicleItem.Count;
            }
        }
        #endregion

        #region 交通工具邀请相关
        /// <summary>
        /// True only when the main player drives their own vehicle and its static info allows more
        /// than one passenger, so a single-seat vehicle cannot host invites.
        /// </summary>
        public static bool CheckCanInvite()
        {
            bool bRet = false;

            if (IsOnVehicle && IsMyVehicle)
            {
                VehicleInfo vehicleInfo = StaticData.VehicleMgr.GetVehicleInfoByID(m_nCurVehicle);
                if (null != vehicleInfo && vehicleInfo.m_nMaxPassenger > 1)
                {
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Like CheckCanInvite, but it requires the child-vehicle flag instead of a seat count. A
        /// missing vehicle info still yields false.
        /// </summary>
        public static bool CheckCanOnChild()
        {
            bool bRet = false;
            if (IsOnVehicle && IsMyVehicle && IsChildVehicle)
            {
                VehicleInfo vehicleInfo = StaticData.VehicleMgr.GetVehicleInfoByID(m_nCurVehicle);
                if (null != vehicleInfo)
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Counts the passenger list stored under the current owner, and that list includes the
        /// owner. Example: with max 2 and only the owner aboard, 1 &lt; 2 gives true; a second
        /// rider gives false. Returns false when no list exists for the owner yet.
        /// </summary>
        public static bool CheckHaveSpace()
        {
            bool bRet = false;

            if (IsOnVehicle && IsMyVehicle)
            {
                VehicleInfo vehicleInfo = StaticData.VehicleMgr.GetVehicleInfoByID(m_nCurVehicle);

                if (null != vehicleInfo && vehicleInfo.m_nMaxPassenger > 1)
                {
                    if (m_DicVehiclePassenger.ContainsKey(m_nCurVehicleOwner))
                    {
                        List<uint> passengers = m_DicVehiclePassenger[m_nCurVehicleOwner];
                        if (null != passengers)
                        {
                            if (passengers.Count < vehicleInfo.m_nMaxPassenger)
                            {
                                bRet = true;
                            }
                        }
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Clamps the page into range and returns a slice of the combined list. Example: 7 items
        /// with count 3 give 3 pages; page 5 is clamped to 2, start is 6, and getCount shrinks to
        /// 1, so only the last item is returned. With no items, the single page is empty.
        /// </summary>
        public static List<CItemBase> GetVehicleItemListByPage(int page, int count)
        {
            List<CItemBase> listRet = new List<CItemBase>();

            int total = m_ListAllVehicleItem.Count;
            int maxPage = total / count;
            if (total % count > 0)
            {
                maxPage++;
            }

            // Gives an empty list a page 0, so the clamp below does not produce page -1.
            if (0 == maxPage)
            {
                maxPage = 1;
            }

            if (page >= maxPage)
            {
                page = maxPage - 1;
            }
            
            int start = page * count;
            int getCount = count;
            // Shortens the last page so GetRange does not run past the end of the list.
            if ((start + count) > total)
            {
                getCount = total - start;
            }

            // GetRange returns a new list, so callers can change the result without touching the
            // stored list.
            listRet = m_ListAllVehicleItem.GetRange(start, getCount);

            return listRet;
        }

        /// <summary>
        /// Rebuilds the selection list from scratch. Owned, valid vehicles go first and their types
        /// are recorded. Mall vehicles follow if they are not precious and their type is not owned,
        /// each built from its item info.
        /// </summary>
        public static void PrepareAllVehicleItemList()
        {
            m_ListAllVehicleItem.Clear();
            m_ListPlayerVehicleItemID.Clear();

            List<CItemBase> listRoleVehicle = GetVehicleFromPlayerItem();
            for (int i = 0; i < listRoleVehicle.Count; i++)
            {
                CItemBase item = listRoleVehicle[i];
                if (null != item && item.IsValid() && item.IsVehicle())
                {
                    m_ListAllVehicleItem.Add(item);

                    m_ListPlayerVehicleItemID.Add(item.ItemInfo.m_nType);
                }
            }

            List<MallGood> listMallVehicle = GetVehicleFromMall();
            for (int i = 0; i < listMallVehicle.Count; i++)
            {
                MallGood good = listMallVehicle[i];
                // The type check depends on the owned-items loop above having filled
                // m_ListPlayerVehicleItemID first.
                if (null != good && !good.IsPrecious && !m_ListPlayerVehicleItemID.Contains(good.m_nType))
                {
                    CItemInfo info = good.m_ItemInfo;
                    CItemBase item = CItemBase.CreateItem(info);
                    if (null != item && item.IsVehicle())
                    {
                        m_ListAllVehicleItem.Add(item);
                    }
                }
            }
        }
        #endregion

        #region 交通工具状态操作接口

        /// <summary>
        /// Replays a move animation on every role aboard the given owner's vehicle, looking each
        /// role up in the store for the current scene. Couple space is not among the accepted
        /// scenes, so nothing happens there.
        /// </summary>
        public static void SyncVehiclePlayerAnimation(uint ownerID, AniMoveState aniMoveState)
        {
            if (m_SceneID == (ushort)RoomType.TYPE_AMUSEMENT||
                m_SceneID == (ushort)RoomType.TYPE_MYWEDDING ||
                m_SceneID == (ushort)RoomType.TYPE_SHOWROOM ||
                m_SceneID == (ushort)RoomType.TYPE_DISCOROOM ||
                m_SceneID == (ushort)RoomType.TYPE_DANCEROOM)
            {
                if (m_DicVehiclePassenger.ContainsKey(ownerID))
                {
                    PlayerBase playerInScene = null;
                    List<uint> passengers = m_DicVehiclePassenger[ownerID];
                    for(int i = 0; i < passengers.Count; i++)
                    {
                        if (m_SceneID == (ushort)RoomType.TYPE_AMUSEMENT)
                        {
                            playerInScene = AmusementData.GetAmusementPlayerById(passengers[i]);
                        }
                        else if (m_SceneID == (ushort)RoomType.TYPE_MYWEDDING)
                        {
                            playerInScene = MyWeddingRoomData.GetWeddingPlayerById(passengers[i]);
                        }
                        else if (m_SceneID == (ushort)RoomType.TYPE_SHOWROOM || m_SceneID == (ushort)RoomType.TYPE_DISCOROOM || m_SceneID == (ushort)RoomType.TYPE_DANCEROOM)
                        {
                            playerInScene = RoomData.GetRoomPlayerByID(passengers[i]);
                        }
                        if (null != playerInScene && null != playerInScene.RoleStyle)
                        {
                            playerInScene.RoleStyle.PlayMoveAnimation(aniMoveState);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dismounts everyone aboard the owner's vehicle, then drops the owner's entry. Passing
        /// false for checkDic stops PlayerOffVehicle from calling RemovePassenger, which would
        /// change this list during the loop or, for the owner, call back into this method.
        /// </summary>
        public static void PlayerQuitRoom(uint roleID)
        {
            List<uint> listPassenger = null;
            if(m_DicVehiclePassenger.ContainsKey(roleID))
            {
                listPassenger = m_DicVehiclePassenger[roleID];
                if (null != listPassenger)
                {
                    for (int i = 0; i < listPassenger.Count; i++)
                    {
                        PlayerOffVehicle(listPassenger[i], m_SceneID, false);       // 下载交通工具
                    }
                }
                m_DicVehiclePassenger.Remove(roleID);                               // 移除池子
            }
        }

        /// <summary>
        /// Always empties the passenger map. When the main player was on a vehicle, it also resets
        /// the static fields and zeroes the main player's vehicle attributes, but calls no show or
        /// hide method.
        /// </summary>
        public static void QuitRoom(ushort sceneID)
        {
            m_DicVehiclePassenger.Clear();
            if (IsOnVehicle)
            {
                m_nCurVehicle = 0;
                m_nCurVehicleOwner = 0;
                m_bIsMyVehicle = false;
                m_SceneID = 0;
                m_bIsChildVehicle = false;

                PlayerBase player = CommonLogicData.MainPlayer;
                if (null != player && null != player.RoleAttr)
                {
                    if (player.RoleAttr.VehicleID != 0 || player.RoleAttr.VehiclePos != 0)
                    {
                        player.RoleAttr.VehicleID = 0;
                        player.RoleAttr.VehiclePos = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Visually dismounts the main player, choosing the owner or passenger path by comparing
        /// the main player's ID with m_nCurVehicleOwner. It leaves the static fields and the map
        /// alone. Once QuitRoom has reset an on-vehicle state, the attributes are zero and this
        /// method does nothing.
        /// </summary>
        public static void QuitRoomUnloard()
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            if (null != player && null != player.RoleAttr)
            {
                if (player.RoleAttr.VehicleID != 0 || player.RoleAttr.VehiclePos != 0)
                {
                    if (player.RoleAttr.RoleID == m_nCurVehicleOwner)
                    {
                        OffSelfVehicle(player);
                    }
                    else
                    {
                        OffOtherVehicle(player);
                    }
                }
            }
        }

		/// <summary>
		/// Logic自行更新角色状态
		/// </summary>
        public static void PlayerOnVehicle(uint roleID, uint ownerID, uint vehicleID, int vehiclePos, ushort sceneID)
        {
            // Set first so that OnOtherVehicle and later animation syncs use this scene.
            m_SceneID = sceneID;

            PlayerBase playerInScene = null;
            // Each scene branch finds the rendered player and its per-scene record, and stores the
            // vehicle, owner and seat in that record. PlayerOffVehicle later reads the owner back
            // from it.
            if (sceneID == (ushort)RoomType.TYPE_MYWEDDING)
            {
                playerInScene = MyWeddingRoomData.GetWeddingPlayerById(roleID);
                WeddingRoomPlayer guestInScene = MyWeddingRoomData.GetWeddingGuestById(roleID);
                if (null != guestInScene)
                {
                    guestInScene.m_nCurVehicleID = vehicleID;
                    guestInScene.m_nCurVehicleOwnerID = ownerID;
                    guestInScene.m_nCurVehiclePos = vehiclePos;

                    CoupleClothData.VehicleStateChange(roleID, false);
                }
            }
            else if (sceneID == (ushort)RoomType.TYPE_AMUSEMENT)
            {
                // In amusement scenes a role is only mounted when its record is in the playing
                // state with no pose animation. Otherwise playerInScene stays null and the rest of
                // the method is skipped.
                AmusementPlayer guestInScene = AmusementData.GetAmusementGuestById(roleID);
                if (null != guestInScene &&
                    guestInScene.m_ItemIndex == (ushort)AmusementResType.AmusementResType_Playing &&
                    guestInScene.m_PoseAniID == 0)
                {
                    guestInScene.m_nCurVehicleID = vehicleID;
                    guestInScene.m_nCurVehicleOwnerID = ownerID;
                    guestInScene.m_nCurVehiclePos = vehiclePos;

                    CoupleClothData.VehicleStateChange(roleID, false);

                    playerInScene = AmusementData.GetAmusementPlayerById(roleID);
                }
            }
            else if (sceneID == (ushort)RoomType.TYPE_SHOWROOM ||
                     sceneID == (ushort)RoomType.TYPE_DISCOROOM ||
                     sceneID == (ushort)RoomType.TYPE_DANCEROOM
                    )
            {
                playerInScene = RoomData.GetRoomPlayerByID(roleID);

                // Rooms keep dancers and audience apart, so the dancer list is checked first and
                // the audience list only when the role is not a dancer.
                RoomPlayer dancer = RoomData.GetPlayerInfoByID(RoleRoomType.Dancer, roleID);
                if (null != dancer)
                {
                    dancer.m_nCurVehicleID = vehicleID;
                    dancer.m_nCurVehicleOwnerID = ownerID;
                    dancer.m_nCurVehiclePos = vehiclePos;
                }
                else
                {
                    RoomPlayer visitor = RoomData.GetPlayerInfoByID(RoleRoomType.Audience, roleID);
                    if (null != visitor)
                    {
                        visitor.m_nCurVehicleID = vehicleID;
                        visitor.m_nCurVehicleOwnerID = ownerID;
                        visitor.m_nCurVehiclePos = vehiclePos;
                    }
                }
            }
            else if (sceneID == (ushort)RoomType.TYPE_COUPLESPACE)
            {
                playerInScene = DanceGroupCeremonyData.GetCeremonyPlayerById(roleID);
                CeremonyPlayerShowInfo guestInScene = DanceGroupCeremonyData.GetCeremonyGuestById(roleID);
                if (null != guestInScene)
                {
                    guestInScene.m_nCurVehicleID = vehicleID;
                    guestInScene.m_nCurVehicleOwnerID = ownerID;
                    guestInScene.m_nCurVehiclePos = vehiclePos;

                    CoupleClothData.VehicleStateChange(roleID, false);
                }
            }

            // If no rendered player was found, neither the static fields nor the passenger map
            // change.
            if (null != playerInScene)
            {
                // 设置对应角色状态
                PlayerBase mainPlayer = CommonLogicData.MainPlayer;
                // Only the main player's own mount updates the static fields. Taking a passenger
                // seat also switches the amusement UI to the one-shot animation view and the
                // vehicle UI.
                if (null != mainPlayer && null != mainPlayer.RoleAttr && mainPlayer.RoleAttr.RoleID == roleID)
                {
                    m_nCurVehicle = vehicleID;
                    m_nCurVehicleOwner = ownerID;
                    VehicleInfo vehicleInfo = StaticData.VehicleMgr.GetVehicleInfoByID(m_nCurVehicle);
                    if (null != vehicleInfo)
                    {
                        m_bIsChildVehicle = vehicleInfo.m_IsChildVehicle;
                    }

                    if (roleID == ownerID)
                    {
                        m_bIsMyVehicle = true;
                    }
                    else
                    {
                        m_bIsMyVehicle = false;
                        AmusementMgr.ChangeToDeviceUI(BehaviourUIType.OneShotAniUI);
                        AmusementMgr.ChangeVehicleUI(true);
                    }
                }

                // Registers the role under its owner. When roleID equals ownerID this adds the
                // owner itself, which is why GetPassengers removes the owner from its result.
                AddPassenger(roleID, ownerID);
                if (roleID == ownerID)
                {
                    OnSelfVehicle(vehicleID, vehiclePos, playerInScene);
                }
                else
                {
                    // The owner is looked up in the same scene store as the rider, so the
                    // passenger can follow the owner's transform.
                    PlayerBase owner = null;

                    if (sceneID == (ushort)RoomType.TYPE_MYWEDDING)
                    {
                        owner = MyWeddingRoomData.GetWeddingPlayerById(ownerID);
                    }
                    else if (sceneID == (ushort)RoomType.TYPE_AMUSEMENT)
                    {
                        owner = AmusementData.GetAmusementPlayerById(ownerID);
                    }
                    else if (sceneID == (ushort)RoomType.TYPE_SHOWROOM || sceneID == (ushort)RoomType.TYPE_DISCOROOM || sceneID == (ushort)RoomType.TYPE_DANCEROOM)
                    {
                        owner = RoomData.GetRoomPlayerByID(ownerID);
                    }
                    else if (sceneID == (ushort)RoomType.TYPE_COUPLESPACE)
                    {
                        owner = DanceGroupCeremonyData.GetCeremonyPlayerById(ownerID);
                    }

                    // The owner may be null if not present in the scene; OnOtherVehicle
                    // then skips following it.
                    OnOtherVehicle(vehicleID, vehiclePos, ownerID, playerInScene, owner);
                }
            }
        }

        /// <summary>
        /// Reverse of PlayerOnVehicle. It reads the owner from the role's per-scene record before
        /// clearing that record, and resets the static fields if the role is the main player. It
        /// then runs the owner or passenger dismount, and updates the passenger map when checkDic
        /// is true.
        /// </summary>
        public static void PlayerOffVehicle(uint roleID, ushort sceneID, bool checkDic)
        {
            uint ownerID = 0;
            PlayerBase playerInScene = null;
            if (sceneID == (ushort)RoomType.TYPE_MYWEDDING)
            {
                playerInScene = MyWeddingRoomData.GetWeddingPlayerById(roleID);
                WeddingRoomPlayer guestInScene = MyWeddingRoomData.GetWeddingGuestById(roleID);
                if (null != guestInScene)
                {
                    CoupleClothData.VehicleStateChange(roleID, true);

                    ownerID = guestInScene.m_nCurVehicleOwnerID;

                    guestInScene.m_nCurVehicleID = 0;
                    guestInScene.m_nCurVehicleOwnerID = 0;
                    guestInScene.m_nCurVehiclePos = 0;
                }
            }
            else if (sceneID == (ushort)RoomType.TYPE_AMUSEMENT)
            {
                // Uses the same playing-state and no-pose gate as mounting.
                AmusementPlayer guestInScene = AmusementData.GetAmusementGuestById(roleID);
                if (null != guestInScene &&
                    guestInScene.m_ItemIndex == (ushort)AmusementResType.AmusementResType_Playing &&
                    guestInScene.m_PoseAniID == 0)
                {
                    CoupleClothData.VehicleStateChange(roleID, true);

                    ownerID = guestInScene.m_nCurVehicleOwnerID;

                    guestInScene.m_nCurVehicleID = 0;
                    guestInScene.m_nCurVehicleOwnerID = 0;
                    guestInScene.m_nCurVehiclePos = 0;

                    playerInScene = AmusementData.GetAmusementPlayerById(roleID);
                }
            }
            else if (sceneID == (ushort)RoomType.TYPE_SHOWROOM ||
                     sceneID == (ushort)RoomType.TYPE_DISCOROOM ||
                     sceneID == (ushort)RoomType.TYPE_DANCEROOM
                    )
            {
                playerInScene = RoomData.GetRoomPlayerByID(roleID);

                RoomPlayer dancer = RoomData.GetPlayerInfoByID(RoleRoomType.Dancer, roleID);
                if (null != dancer)
                {
                    ownerID = dancer.m_nCurVehicleOwnerID;

                    dancer.m_nCurVehicleID = 0;
                    dancer.m_nCurVehicleOwnerID = 0;
                    dancer.m_nCurVehiclePos = 0;
                }
                else
                {
                    RoomPlayer visitor = RoomData.GetPlayerInfoByID(RoleRoomType.Audience, roleID);
                    if (null != visitor)
                    {
                        ownerID = visitor.m_nCurVehicleOwnerID;

                        visitor.m_nCurVehicleID = 0;
                        visitor.m_nCurVehicleOwnerID = 0;
                        visitor.m_nCurVehiclePos = 0;
                    }
                }
            }
            else if (sceneID == (ushort)RoomType.TYPE_COUPLESPACE)
            {
                playerInScene = DanceGroupCeremonyData.GetCeremonyPlayerById(roleID);
                CeremonyPlayerShowInfo guestInScene = DanceGroupCeremonyData.GetCeremonyGuestById(roleID);
                if (null != guestInScene)
                {
                    CoupleClothData.VehicleStateChange(roleID, true);

                    ownerID = guestInScene.m_nCurVehicleOwnerID;

                    guestInScene.m_nCurVehicleID = 0;
                    guestInScene.m_nCurVehicleOwnerID = 0;
                    guestInScene.m_nCurVehiclePos = 0;
                }
                else if (DanceGroupCeremonyData.IsFakeRoom)
                {
                    ownerID = roleID;
                }
            }

            //处理下舞台
            if (null != playerInScene)
            {
                PlayerBase mainPlayer = CommonLogicData.MainPlayer;
                if (null != mainPlayer && null != mainPlayer.RoleAttr && mainPlayer.RoleAttr.RoleID == roleID)
                {
                    m_nCurVehicle = 0;
                    m_nCurVehicleOwner = 0;
                    m_bIsMyVehicle = false;
                    m_bIsChildVehicle = false;
                    //changeui
                    if (CommonLogicData.UnityLogic != null)
                    {
                        AmusementMgr.ChangeToRoomUI();
                        AmusementMgr.ChangeVehicleUI(false);
                    }
                }

                // An owner of 0 means no record held a vehicle, so no visual dismount runs. The
                // map update below then receives 0 and finds no entry.
                if (ownerID != 0)
                {
                    if (roleID == ownerID)
                    {
                        OffSelfVehicle(playerInScene);
                    }
                    else
                    {
                        OffOtherVehicle(playerInScene);
                    }
                }

                // When the owner dismounts, RemovePassenger dismounts all riders through
                // PlayerQuitRoom. When a passenger dismounts, it is only removed from the owner's
                // list.
                if (checkDic)
                {
                    RemovePassenger(roleID, ownerID);
                }
            }
        }

        /// <summary>
        /// The same per-scene lookup that other methods do inline. Returns null for any other scene
        /// type.
        /// </summary>
        private static PlayerBase GetPlayerInScene(uint roleID, ushort sceneID)
        {
            PlayerBase playerInScene = null;
            if (sceneID == (ushort)RoomType.TYPE_MYWEDDING)
            {
                playerInScene = MyWeddingRoomData.GetWeddingPlayerById(roleID);
            }
            else if (sceneID == (ushort)RoomType.TYPE_AMUSEMENT)
            {
                playerInScene = AmusementData.GetAmusementPlayerById(roleID);
            }
            else if (sceneID == (ushort)RoomType.TYPE_SHOWROOM ||
                     sceneID == (ushort)RoomType.TYPE_DISCOROOM ||
                     sceneID == (ushort)RoomType.TYPE_DANCEROOM)
            {
                playerInScene = RoomData.GetRoomPlayerByID(roleID);
            }
            else if (sceneID == (ushort)RoomType.TYPE_COUPLESPACE)
            {
                playerInScene = DanceGroupCeremonyData.GetCeremonyPlayerById(roleID);
            }

            return playerInScene;
        }

        /// <summary>
        /// Applies the child animation states for the given seat. The callback passed with them
        /// resets the child's position, cycles its style to Stand then Play, and broadcasts a
        /// normal move state for the owner. The callback uses the parameter m_nCurVehicleOwner,
        /// which hides the static field of the same name.
        /// </summary>
        public static void ChildOnVehiclePlayAni(NewChild newChild, uint vehicleID, int vehiclePos, uint m_nCurVehicleOwner)
        {
            if (null != newChild)
            {
                VehicleInfo vehicleInfo = StaticData.VehicleMgr.GetVehicleInfoByID(vehicleID);
                if (null != vehicleInfo)
                {
                    newChild.AddStateEx(
                        vehicleInfo.GetChildAniInfoDic(vehiclePos),
                        delegate
                        {
                            GlobalFunc.DoPlayerMakerEvent(newChild, "ChildPostion", "NotResetPos");
                            newChild.ChangeChildStyleType(ChildStateType.Stand);
                            newChild.ChangeChildStyleType(ChildStateType.Play);

                            // 儿童播放完服务器上移
                            Messenger<uint, byte>.Broadcast("SYNC_VEHICLE_PASSENGER_ANIMATION", m_nCurVehicleOwner, (byte)AniMoveState.ANIMOVE_STATE_NORMAL);
                        }
                        );
                }
                else
                {
                    Debug.LogError("LoveDance.Client.Logic.Vehicle.VehicleData.ChildOnSelfVehicle vehicleInfo can not be null");
                }
            }
        }

        /// <summary>
        /// Amusement only. Stores the child ID on the role's record under the same playing-state
        /// gate as mounting, then animates the rendered player's child onto the given seat.
        /// </summary>
        public static void ChildOnVehicle(uint roleID, uint ownerID, uint vehicleID, int vehiclePos, uint vehicleChildID)
        {
            PlayerBase player = AmusementData.GetAmusementPlayerById(roleID);

            AmusementPlayer guestInScene = AmusementData.GetAmusementGuestById(roleID);
            if (null != guestInScene &&
                guestInScene.m_ItemIndex == (ushort)AmusementResType.AmusementResType_Playing &&
                guestInScene.m_PoseAniID == 0)
            {
                guestInScene.m_nVehicleChildId = vehicleChildID;
            }

            NewChild child = ChildManager.GetChildByParent(player);
            ChildOnVehiclePlayAni(child, vehicleID, vehiclePos, ownerID);
        }

        /// <summary>
        /// Clears the child ID. If the child had Stand or Hold states to remove, it sends the
        /// ResetRightPos event and cycles the child's style to Stand then Play. VehicleLogic also
        /// calls this after every unmount.
        /// </summary>
        public static void ChildOffVehicle(uint roleID)
        {
            PlayerBase player = AmusementData.GetAmusementPlayerById(roleID);

            AmusementPlayer guestInScene = AmusementData.GetAmusementGuestById(roleID);
            if (null != guestInScene &&
                guestInScene.m_ItemIndex == (ushort)AmusementResType.AmusementResType_Playing &&
                guestInScene.m_PoseAniID == 0)
            {
                guestInScene.m_nVehicleChildId = 0;
            }

            if (null != player)
            {
                NewChild child = ChildManager.GetChildByParent(player);
                if (null != child)
                {
                    if (child.RemoveStateEx(new List<ChildStateType>() { ChildStateType.Stand, ChildStateType.Hold }))
                    {
                        GlobalFunc.DoPlayerMakerEvent(child, "ChildPostion", "ResetRightPos");
                        child.ChangeChildStyleType(ChildStateType.Stand);
                        child.ChangeChildStyleType(ChildStateType.Play);
                    }
                }
            }
        }

        /// <summary>
        /// Only keys are checked. The result is true for an owner with a passenger entry and false
        /// for a role riding someone else's vehicle.
        /// </summary>
        public static bool CheckOnVehicle(uint roleID)
        {
            bool bRet = false;
            if (m_DicVehiclePassenger.ContainsKey(roleID))
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Creates the owner's list on first use and ignores a role already present, so repeated
        /// mount syncs add no duplicates.
        /// </summary>
        public static void AddPassenger(uint roleID, uint ownerID)
        {
            if (m_DicVehiclePassenger.ContainsKey(ownerID))
            {
                if (!m_DicVehiclePassenger[ownerID].Contains(roleID))
                {
                    m_DicVehiclePassenger[ownerID].Add(roleID);
                }    
            }
            else
            {
                List<uint> passengers = new List<uint>();
                passengers.Add(roleID);
                m_DicVehiclePassenger.Add(ownerID, passengers);
            }
        }

        /// <summary>
        /// If the owner has no entry, including an owner of 0, the map stays unchanged.
        /// </summary>
        public static void RemovePassenger(uint roleID, uint ownerID)
        {
            if (m_DicVehiclePassenger.ContainsKey(ownerID))
            {
                if (roleID == ownerID)
                {
                    PlayerQuitRoom(roleID);
                }
                else
                {
                    m_DicVehiclePassenger[ownerID].Remove(roleID);
                }
            }
        }

        /// <summary>
        /// Returns a new list, so changes by the caller do not affect the map. The list is empty
        /// when the owner has no entry.
        /// </summary>
        public static List<uint> GetPassengers(uint ownerID)
        {
            List<uint> passengers = new List<uint>();

            List<uint> tempPassengers = null;
            if (m_DicVehiclePassenger.TryGetValue(ownerID, out tempPassengers))
            {
                passengers.AddRange(tempPassengers);
                passengers.Remove(ownerID);
            }

            return passengers;
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Owner path: writes the vehicle and seat to the role attributes and shows the vehicle
        /// model on the player.
        /// </summary>
        private static void OnSelfVehicle(uint vehicleID, int vehiclePos, PlayerBase player)
        {
            if (null != player && null != player.RoleAttr)
            {
                player.RoleAttr.VehicleID = vehicleID;
                player.RoleAttr.VehiclePos = vehiclePos;

                player.ShowVehicle(true);
            }
        }

        /// <summary>
        /// Passenger path: writes only the seat, leaving VehicleID as it was. When both a movement
        /// motor and an owner exist, the player follows the owner. The move controller is then
        /// switched to synced movement, and the seat animation is set for this vehicle and owner.
        /// </summary>
        private static void OnOtherVehicle(uint vehicleID, int vehiclePos, uint ownerID, PlayerBase player, PlayerBase owner)
        {
            if (null != player && null != player.RoleAttr)
            {
                player.RoleAttr.VehiclePos = vehiclePos;

                if (null != player.MovementMotor && null != owner)
                {
                    player.MovementMotor.SetFollowTarget(owner.transform);

                    // In amusement scenes, the owner's position is also passed to the scene
                    // through SetPlayerToOcean.
                    if (m_SceneID == (ushort)RoomType.TYPE_AMUSEMENT)
                    {
                        IAmusementScene scene = GetAmusementScene();
                        if (null != scene)
                        {
                            scene.SetPlayerToOcean(owner.transform.position);
                        }
                    }
                }

                PlayerMoveController moveController = player.gameObject.GetComponent<PlayerMoveController>();
                if (null != moveController)
                {
                    moveController.SetSyncMoveInfo(true);
                }

                if (null != player.RoleStyle)
                {
                    player.RoleStyle.ChangeOtherVehicleAnimation(vehicleID, vehiclePos, ownerID);
                }
            }
        }

        /// <summary>
        /// Undoes OnSelfVehicle and also sets the move speed to 0.
        /// </summary>
        private static void OffSelfVehicle(PlayerBase player)
        {
            if (null != player && null != player.RoleAttr)
            {
                player.RoleAttr.VehicleID = 0;
                player.RoleAttr.VehiclePos = 0;

                // 隐藏交通工具
                player.ShowVehicle(false);
                if (null != player.MovementMotor)
                {
                    player.MovementMotor.ChangeMoveSpeed(0);
                }
            }
        }

        /// <summary>
        /// Undoes OnOtherVehicle: clears the attributes, stops following and moving, turns off
        /// synced movement, and passes zeros to reset the seat animation.
        /// </summary>
        private static void OffOtherVehicle(PlayerBase player)
        {
            if (null != player && null != player.RoleAttr)
            {
                player.RoleAttr.VehicleID = 0;
                player.RoleAttr.VehiclePos = 0;

                if (null != player.MovementMotor)
                {
                    player.MovementMotor.SetFollowTarget(null);
                    player.MovementMotor.ChangeMoveSpeed(0);	// 立刻停止移动
                }

                PlayerMoveController moveController = player.gameObject.GetComponent<PlayerMoveController>();
                if (null != moveController)
                {
                    moveController.SetSyncMoveInfo(false);
                }

                if (null != player.RoleStyle)
                {
                    player.RoleStyle.ChangeOtherVehicleAnimation(0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Returns an empty list when there is no main player or no item data, so
        /// PrepareAllVehicleItemList can still run.
        /// </summary>
        private static List<CItemBase> GetVehicleFromPlayerItem()
        {
            List<CItemBase> vehicleList = new List<CItemBase>();

            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            if (null != mainPlayer && null != mainPlayer.RoleItem)
            {
                vehicleList = mainPlayer.RoleItem.GetVehicleList();
            }

            return vehicleList;
        }

        /// <summary>
        /// Fetches vehicle-type goods across all coin categories.
        /// </summary>
        private static List<MallGood> GetVehicleFromMall()
        {
            List<MallGood> vehicleList = MallGoodsData.GetGoodsListByTypeArray(new GoodsType[]{GoodsType.VEHICLE}, GoodsCoinCategory.ALL);

            return vehicleList;
        }

        /// <summary>
        /// Returns null when there is no current scene behaviour or its object has no
        /// IAmusementScene component.
        /// </summary>
        private static IAmusementScene GetAmusementScene()
        {
            IAmusementScene scene = null;
            if (CommonLogicData.CurrentSceneBehaviour != null)
            {
                scene = CommonLogicData.CurrentSceneBehaviour.gameObject.GetComponent<IAmusementScene>();
            }
            return scene;
        }
       
        #endregion
    }
}
