/*
 * Keeps per-scene static state for pairs of players who both wear a matching couple outfit, and
 * runs a timed meeting routine for them. Scene members are grouped by group ID through the adapter
 * in CoupleClothScenehandle. InitDicData builds the group table, the outfit-match table and the
 * countdown table in that order, and the enter, leave, divorce, pairing, dressing and idle-state
 * events keep those tables current. OnUpdate counts each group's timer down; at zero,
 * MovePlayerToShow walks both players to their midpoint, and OnMoveFinished plays the outfit's
 * actions and spawns its effect. StopCoupleCloth undoes one group's routine, and ClearDicData
 * resets everything when the scene changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.CoupleCloth;
using LoveDance.Client.Loader;

namespace LoveDance.Client.Logic.CoupleCloth
{

    /// <summary>
    /// 情侣套装数据处理类
    /// 负责情侣套装的具体数据逻辑，处理场景
    /// 人物进入和离开，静止移动性等信息
    /// </summary>
    public class CoupleClothData
    {

        /// <summary>
        /// 人物静止信息表
        /// key:角色ID
        /// </summary>
        static Dictionary<uint, bool> m_IdlePlayerDic = new Dictionary<uint, bool>();

        /// <summary>
        /// 倒计时列表(倒计时以前的数据来判断合并列表会比较耗时)
        /// </summary>
        static List<uint> m_CoupleCountDownKeys = new List<uint>();

        /// <summary>
        /// 倒计时删除列表
        /// </summary>
        static List<uint> m_DeletID = new List<uint>();

        /// <summary>
        /// 倒计时列表，
        /// key:组ID
        /// 满足移动条件后，倒计时减少，倒计时结束后开始移动
        /// </summary>
        static Dictionary<uint, float> m_CoupleCountDownDic = new Dictionary<uint, float>();

        /// <summary>
        /// 人物组信息表 
        /// key:组ID
        /// </summary>
        static Dictionary<uint, SimpleCoupleInfo> m_SimpleCoupleInfo = new Dictionary<uint, SimpleCoupleInfo>();

        /// <summary>
        /// 是否是情侣作的表
        /// key:groupID
        /// </summary>
        static Dictionary<uint, bool> m_IsCoupleClothDic = new Dictionary<uint, bool>();

        /// <summary>
        /// 效果物体表 情侣套装效果的克隆物体
        /// key:组ID
        /// </summary>
        static Dictionary<uint, GameObject> m_EffectObjDic = new Dictionary<uint, GameObject>();

        /// <summary>
        /// 正在进行情侣动画的角色ID列表，主要用于加载时间较长时，角色的移动等 
        /// </summary>
        static List<uint> m_PlayingRoleID = new List<uint>();

        /// <summary>
        /// 情侣静止，等待时间
        /// </summary>
        static float m_CountDownTime = 0;

        /// <summary>
        /// 情侣静止时间，所移动的间隔距离
        /// </summary>
        static float m_Distance = 0;

        /// <summary>
        /// 情侣倒计时表
        /// </summary>
        public static Dictionary<uint, float> CoupleCountDownDic
        {
            get
            {
                // Returns the live dictionary itself, so a caller that edits it changes the same
                // timers that OnUpdate decrements.
                return m_CoupleCountDownDic;
            }
        }

        /// <summary>
        /// 静止的距离值
        /// </summary>
        public static float DistanceValue
        {
            get
            {
                // Holds the configured tip divided by 100. It is 0 until InitDicData runs and
                // becomes 0 again after ClearDicData.
                return m_Distance;
            }
        }

        static bool IsSameClothCroupByList(List<uint> list, List<uint> roleItemList)
        {
            // Returns true only when every ID in list is found in roleItemList. Because bRet
            // starts false, a null argument or an empty list gives false. Example: list {5,7}
            // against {7,5,9} gives true; list {5,8} stops at 8 and gives false.
            bool bRet = false;
            if (list != null && roleItemList != null)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    //这个list和cloth中的list中必需拥有相同元素的情侣服装
                    if (!roleItemList.Contains(list[i]))
                    {
                        bRet = false;
                        break;
                    }
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 根据男女角色列表，获取情侣装的静态数据信息
        /// </summary>
        public static CoupleClothInfo GetCoupleClothInfoByList(PlayerBase malePlay, PlayerBase femalePlay, List<uint> maleList, List<uint> femaleList)
        {
            // Scans the static outfit table and returns the first entry, in dictionary enumeration
            // order, whose list for the first player's sex is contained in maleList and whose list
            // for the second player's sex is contained in femaleList. It returns null when nothing
            // matches or when either player or its attributes are missing.
            CoupleClothInfo info = null;

            if (malePlay == null || femalePlay == null)
            {
                return info;
            }

            if (malePlay.RoleAttr == null || femalePlay.RoleAttr == null)
            {
                return info;
            }

            // The side of each entry is chosen by the sex each player reports, not by the
            // parameter it came in through, so two players of the same sex are checked against the
            // same side.
            Sex_Type maleType = malePlay.RoleAttr.SexType;
            Sex_Type femaleType = femalePlay.RoleAttr.SexType;

            Dictionary<uint, CoupleClothInfo> coupleDic = CouplrClothDataMgr.CoupleClothInfoDic;
            if (coupleDic == null)
            {
                return info;
            }

            List<uint> list = null;
            // info is set back to null for every rejected entry, so a loop that ends without break
            // returns null rather than the last entry it checked.
            foreach (uint key in coupleDic.Keys)
            {
                info = coupleDic[key];
                if (info == null)
                {
                    continue;
                }

                list = info.GetClothIDList(maleType);
                if (list == null)
                {
                    info = null;
                    continue;
                }

                //这个list和cloth中的list中必需拥有相同元素的情侣服装
                if (!IsSameClothCroupByList( list,maleList))
                {
                    info = null;
                    continue;
                }

                list = info.GetClothIDList(femaleType);
                if (list == null)
                {
                    info = null;
                    continue;
                }

                //这个list和cloth中的list中必需拥有相同元素的情侣服装
                if (!IsSameClothCroupByList(list, femaleList))
                {
                    info = null;
                    continue;
                }

                // break leaves info pointing at the matching entry.
                break;
            }

            return info;
        }

        /// <summary>
        /// 根据两个人物，获取情侣装的静态数据信息
        /// </summary>
        public static CoupleClothInfo GetCoupleClothInfo(PlayerBase firstPlay, PlayerBase secondPlay)
        {
            // Does the same search as GetCoupleClothInfoByList, but tests what each player has
            // actually equipped through HasEquipLastingCloth. It returns null when either player,
            // its attributes or its items are missing, or when either player is in a global
            // transform.
            CoupleClothInfo clothInfo = null;

            if (firstPlay == null || secondPlay == null)
            {
                return clothInfo;
            }

            if (firstPlay.RoleAttr == null || secondPlay.RoleAttr == null)
            {
                return clothInfo;
            }

            // Despite the names, maleType is the first player's sex and femaleType is the second
            // player's sex, so each player's items are matched against the list for that player's
            // own sex.
            Sex_Type maleType = firstPlay.RoleAttr.SexType;
            Sex_Type femaleType = secondPlay.RoleAttr.SexType;

            if (firstPlay.RoleItem == null || secondPlay.RoleItem == null)
            {
                return clothInfo;
            }

            PlayerItem firPlayItem = firstPlay.RoleItem;
            PlayerItem secPlayItem = secondPlay.RoleItem;

                        
            // If either player is in a global transform, the check ends with null, so such a pair
            // is never treated as wearing a couple outfit.
            if (firstPlay.RoleAttr.IsInGlobalTransform || secondPlay.RoleAttr.IsInGlobalTransform)
            {
                return clothInfo;
            }


            Dictionary<uint, CoupleClothInfo> coupleDic = CouplrClothDataMgr.CoupleClothInfoDic;
            if (coupleDic == null)
            {
                return clothInfo;
            }

            List<uint> list = null;
            // As above, clothInfo goes back to null on each rejected entry, so a full loop with no
            // match yields null.
            foreach (uint key in coupleDic.Keys)
            {
                clothInfo = coupleDic[key];
                if (clothInfo == null)
                {
                    continue;
                }

                list = clothInfo.GetClothIDList(maleType);
                if (list == null)
                {
                    clothInfo = null;
                    continue;
                }

                if (!firPlayItem.HasEquipLastingCloth(list))
                {
                    clothInfo = null;
                    continue;
                }

                list = clothInfo.GetClothIDList(femaleType);
                if (list == null)
                {
                    clothInfo = null;
                    continue;
                }

                if (!secPlayItem.HasEquipLastingCloth(list))
                {
                    clothInfo = null;
                    continue;
                }

                break;
            }

            return clothInfo;
        }

        /// <summary>
        /// 添加一个人物到倒计时表中
        /// </summary>
        public static void AddToCoupleCountDownDic(uint key, uint firstPlayerID, uint secondPlayerID, float value)
        {
            // Both players are marked as playing before the timer is touched. A player who is
            // already marked only produces a warning, and the rest of the method still runs. The
            // timer is added only when the group has none, so repeated calls keep the remaining
            // time instead of restarting it.
            if (!AddToPlayingRoleID(firstPlayerID))
            {
                Debug.LogWarning( string.Format( "CoupleClothData.AddToCoupleCountDownDic add player fail, {0} is already playing", firstPlayerID ) );
            }

            if( !AddToPlayingRoleID(secondPlayerID))
            {
                Debug.LogWarning(string.Format("CoupleClothData.AddToCoupleCountDownDic add player fail, {0} is already playing", secondPlayerID));
            }


            // The key list mirrors the dictionary's keys so that OnUpdate can walk the timers by
            // index. The Contains check stops a key from appearing twice.
            if (!m_CoupleCountDownDic.ContainsKey(key))
            {
                m_CoupleCountDownDic.Add(key, value);
                if (!m_CoupleCountDownKeys.Contains(key))
                {
                    m_CoupleCountDownKeys.Add(key);
                }
            }
        }

        /// <summary>
        /// 删除一个倒计时表中的人物
        /// </summary>
        public static void DelToCoupleCountDownDic(uint key)
        {            
            // Removes the timer and its key together so the list and the dictionary stay in step.
            // The players' playing marks are left for StopCoupleCloth to clear.
            if (m_CoupleCountDownDic.ContainsKey(key))
            {
                m_CoupleCountDownDic.Remove(key);
                m_CoupleCountDownKeys.Remove(key);
            }
        }

        /// <summary>
        /// 修改人物表信息，记录了是否静止
        /// </summary>
        public static void SetIdleDicState(uint playerID, bool isFree)
        {
            // Records whether a player is free to take part. Only when the stored value changes
            // does it clear the local player's couple-move flag and re-evaluate the pair through
            // ChangeCountDownByFree. ID 0 is ignored.
            if (m_IdlePlayerDic == null)
            {
                m_IdlePlayerDic = new Dictionary<uint, bool>();
            }

            if (playerID == 0)
                return;

            //记录是否处于静止状态
            if (!m_IdlePlayerDic.ContainsKey(playerID) || m_IdlePlayerDic[playerID] != isFree)
            {
                m_IdlePlayerDic[playerID] = isFree;

                //本地玩家则取消移动目标
                if (playerID == CommonLogicData.MainPlayerID)
                {
                    // Clearing IsCoupleClothMoving gives the local player back control whenever
                    // that player's idle state changes, including after MovePlayerToShow set the
                    // flag to true.
                    PlayerMoveController moveController = CommonLogicData.MainPlayer.gameObject.GetComponent<PlayerMoveController>();
                    if (moveController != null)
                    {
                        moveController.IsCoupleClothMoving = false;
                    }
                }
                ChangeCountDownByFree(playerID);
            }
        }

        /// <summary>
        /// 判断情侣是否处于满足运动条件的状态
        /// </summary>
        public static bool IsCoupleFree(uint maleID, uint femalID)
        {
            // A player with no idle entry counts as free; only an explicit false blocks the pair.
            // Both players must then be found in the scene and stand within twice m_Distance of
            // each other.
            if (m_IdlePlayerDic == null)
            {
                Debug.LogError("CoupleClothData.IsCoupleFree m_IdlePlayerDic can not be null");
                return false;
            }

            if (m_IdlePlayerDic.ContainsKey(maleID) && (m_IdlePlayerDic[maleID] == false))
            {
                return false;
            }

            if (m_IdlePlayerDic.ContainsKey(femalID) && (m_IdlePlayerDic[femalID] == false))
            {
                return false;
            }

            PlayerBase male = null;
            male = CoupleClothScenehandle.GetPlayerById(maleID);
            PlayerBase female = null;
            female = CoupleClothScenehandle.GetPlayerById(femalID);

            if (female == null || male == null) 
            {
                return false;
            }

            // Example: a configured distance of 300 gives m_Distance 3 and a limit of 6, so
            // players 5 units apart pass and players 7 units apart fail. With m_Distance 0, only
            // players at exactly the same position pass.
            Vector3 femalePos = female.cachedTransform.position;
            Vector3 malePos = male.cachedTransform.position;

            //移动距离的两伦
            if (Vector3.Distance(femalePos, malePos) <= m_Distance * 2)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// 通过角色ID获取到静止状态表信息
        /// </summary>
        public static bool GetIdleStateByID(uint playerID)
        {
            // An unknown ID reads as not idle here. This is the opposite default from
            // IsCoupleFree, which treats a missing entry as free.
            if (m_IdlePlayerDic != null && m_IdlePlayerDic.ContainsKey(playerID))
            {

                return m_IdlePlayerDic[playerID];
            }

            return false;
        }

        /// <summary>
        /// 根据满足情侣移动条件的人物信息解析出倒计时表
        /// </summary>
        static void AnalysisCountDownTime()
        {
            // Walks only the groups that AnalysisCoupleCloth marked as wearing a match, and starts
            // a full-length timer for each pair that passes IsCoupleFree. It needs
            // m_SimpleCoupleInfo and m_IsCoupleClothDic to be filled first, which InitDicData
            // does.
            SimpleCoupleInfo simpleCouple = null;

            foreach (uint key in m_IsCoupleClothDic.Keys)
            {
                if (m_SimpleCoupleInfo.ContainsKey(key))
                {
                    simpleCouple = m_SimpleCoupleInfo[key];
                    if (simpleCouple == null)
                    {
                        continue;
                    }

                    if (IsCoupleFree(simpleCouple.m_FirstPlayerID, simpleCouple.m_SecondPlayerID))
                    {
                        AddToCoupleCountDownDic(key, simpleCouple.m_FirstPlayerID, simpleCouple.m_SecondPlayerID, m_CountDownTime);
                    }
                }
            }
        }

        /// <summary>
        /// 根据ID判断是否满足情侣移动条件，变化倒计时表
        /// </summary>
        public static void ChangeCountDownByFree(uint playerID)
        {
            // Looks up the player's pair. If the pair is free and its group wears a matched
            // outfit, a timer starts unless this player is already marked as playing. Otherwise, a
            // group whose player is marked as playing is queued in m_DeletID and stopped below,
            // which stops the players' animations and removes the timer.
            if(CoupleClothScenehandle != null)
            {
                SimpleCoupleData simpleCouple = CoupleClothScenehandle.GetCoupleInfo(playerID);

                if (simpleCouple != null)
                {
                    // m_RoleId and m_CoupleId come from the adapter's view of this player, so
                    // their order may differ from the group's first and second player.
                    if (IsCoupleFree(simpleCouple.m_RoleId, simpleCouple.m_CoupleId) && m_IsCoupleClothDic.ContainsKey(simpleCouple.m_GroupId))
                    {
                        // The playing mark stops a timer or meeting that is already under way from
                        // being restarted. Only StopCoupleCloth and ClearDicData remove the mark.
                        if (!IsRolePlaying(playerID))
                        {
                            AddToCoupleCountDownDic(simpleCouple.m_GroupId, simpleCouple.m_RoleId, simpleCouple.m_CoupleId, m_CountDownTime);
                        }
                    }
                    else
                    {
                        if (IsRolePlaying(playerID))
                        {
                            if (!m_DeletID.Contains(simpleCouple.m_GroupId))
                            {
                                m_DeletID.Add(simpleCouple.m_GroupId);
                            }
                        }
                    }
                }
            }

            //在for循环中删除键值对，会报错，所以将要删除的键保存起来，遍历完成后再删除
            if (m_DeletID.Count > 0)
            {
                // Groups are stopped through a queue after the lookup above. The queue is cleared
                // after each run, so a group is stopped at most once per call.
                for (int i = 0; i < m_DeletID.Count; ++i)
                {
                    StopCoupleCloth(m_DeletID[i]);
                }
                m_DeletID.Clear();
            }
        }

        public static float GetCountDownTime(uint coupleID)
        {
            // Returns 0 both for a timer that has run out and for a group with no timer, so a
            // caller cannot tell the two cases apart.
            if (m_CoupleCountDownDic != null && m_CoupleCountDownDic.ContainsKey(coupleID))
            {
                return m_CoupleCountDownDic[coupleID];
            }
            return 0;
        }

        /// <summary>
        /// 检测是否满足人物静止条件,如果满足添加到倒计时表上
        /// </summary>
        public static void InitDicData()
        {
            // The wait time and distance come from tip text. TryParse leaves 0 when the text does
            // not parse, so a missing tip gives timers that expire on the first OnUpdate and a
            // meeting distance of zero.
            float.TryParse(SystemTips.GetTipsContent("CoupleCloth_CountDownTime"), out m_CountDownTime);
            float.TryParse(SystemTips.GetTipsContent("CoupleCloth_Distance"), out m_Distance);
            // Example: a tip of 250 gives m_Distance 2.5, and IsCoupleFree then allows the pair to
            // stand up to 5 apart.
            m_Distance = m_Distance / 100;

            if (m_IdlePlayerDic != null)
            {
                // Clearing the idle table before DetectionVehicle makes every rider's false entry
                // a new record, so SetIdleDicState runs its change handling for each rider. The
                // three Analysis calls that follow each read what the previous one wrote: groups
                // first, then outfit matches, then timers.
                m_IdlePlayerDic.Clear();
                DetectionVehicle();
            }

            AnalysisPlayerData();
            AnalysisCoupleCloth();
            AnalysisCountDownTime();
        }

        /// <summary>
        /// 检查载具的状态，如果有载具时，将状态表设置为不允许移动的状态
        /// </summary>
        static void DetectionVehicle()
        {
            // For each scene member with a nonzero vehicle owner, marks the member as not idle,
            // and also the owner when the owner is a different player. Example: member 12 with
            // owner 30 sets both 12 and 30 to false; member 30 with owner 30 sets only 30.
            if (m_IdlePlayerDic == null)
            {
                m_IdlePlayerDic = new Dictionary<uint, bool>();
            }

            if (CoupleClothScenehandle != null)
            {
                List<uint> sceneMemberList = CoupleClothScenehandle.GetSceneMemberIDList();
                for (int i = 0; i < sceneMemberList.Count; ++i)
                {
                    SimpleCoupleData simpleCouple = CoupleClothScenehandle.GetCoupleInfo(sceneMemberList[i]);
                    if (simpleCouple != null)
                    {
                        //载具ID不为0时，就认为是有载具的。
                        if (simpleCouple.m_nCurVehicleOwnerID != 0)
                        {
                            if (simpleCouple.m_RoleId != simpleCouple.m_nCurVehicleOwnerID)
                            {
                                SetIdleDicState(simpleCouple.m_RoleId, false);
                                SetIdleDicState(simpleCouple.m_nCurVehicleOwnerID, false);
                            }
                            else
                            {
                                SetIdleDicState(simpleCouple.m_RoleId, false);
                            }
                        }
                    }

                }
            }

        }

        /// <summary>
        /// 修改持有载具者的载具状态
        /// ownerID   持有载具者的角色ID
        /// </summary>
        public static void VehicleStateChange(uint ownerID, bool isFree)
        {
            // Only the owner's entry changes here. A passenger's entry that DetectionVehicle set
            // to false is left as it is.
            SetIdleDicState(ownerID, isFree);
        }

        /// <summary>
        /// 初始化时，根据角色列表，建立人物组数据表
        /// </summary>
        public static void AnalysisPlayerData()
        {
            // Adds one SimpleCoupleInfo per group ID, and only when both the member and that
            // member's partner are in the scene member list. The first member met for a group
            // supplies the entry, because later members of the same group are skipped. Existing
            // entries are not cleared here.
            if (CoupleClothScenehandle != null)
            {
                List<uint> uidList = CoupleClothScenehandle.GetSceneMemberIDList();
                for (int i = 0; i < uidList.Count; i++)
                {
                    SimpleCoupleData simpleCouple = CoupleClothScenehandle.GetCoupleInfo(uidList[i]);
                    if (simpleCouple != null)
                    {
                        //未找到相应的情侣对象
                        if (!uidList.Contains(simpleCouple.m_CoupleId))
                        {
                            continue;
                        }

                        //放入对应的情侣对象到组表中
                        if (!m_SimpleCoupleInfo.ContainsKey(simpleCouple.m_GroupId))
                        {
                            SimpleCoupleInfo addCouple = new SimpleCoupleInfo(simpleCouple.m_SmallId, simpleCouple.m_CoupleId,
                                simpleCouple.m_RoleId, simpleCouple.m_GroupId);
                            m_SimpleCoupleInfo.Add(simpleCouple.m_GroupId, addCouple);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 角色进入场景时，修改场景中角色组信息
        /// </summary>
        public static void PlayerEnterChange(uint roleId)
        {
            // A newly entered player is recorded as idle unless the player already has an entry.
            // If the player is a listed member with pair data, the group entry is rebuilt from
            // this player's view. When the pair wears a matched outfit, the group is marked and,
            // if the pair is free, a timer starts.
            if (CoupleClothScenehandle != null)
            {
                //设置静止状态记录表
                if (!m_IdlePlayerDic.ContainsKey(roleId))
                {
                    m_IdlePlayerDic.Add(roleId, true);
                }

                //做为情侣一方主角进入场景中时
                List<uint> uidList = CoupleClothScenehandle.GetSceneMemberIDList();
                SimpleCoupleData simpleCouple = CoupleClothScenehandle.GetCoupleInfo(roleId);

                if (uidList.Contains(roleId) && simpleCouple != null)
                {
                    SimpleCoupleInfo simpleInfo = new SimpleCoupleInfo(simpleCouple.m_SmallId, simpleCouple.m_CoupleId,
                        simpleCouple.m_RoleId, simpleCouple.m_GroupId);

                    PlayerBase fPlay = CoupleClothScenehandle.GetPlayerById(simpleCouple.m_RoleId);
                    PlayerBase sPlay = CoupleClothScenehandle.GetPlayerById(simpleCouple.m_CoupleId);

                    CoupleClothInfo clothInfo = GetCoupleClothInfo(fPlay, sPlay);
                    if (clothInfo != null)
                    {
                        if (!m_IsCoupleClothDic.ContainsKey(simpleCouple.m_GroupId))
                        {
                            m_IsCoupleClothDic.Add(simpleCouple.m_GroupId, true);
                        }

                        if (IsCoupleFree(simpleCouple.m_RoleId, simpleCouple.m_CoupleId))
                        {
                            AddToCoupleCountDownDic(simpleCouple.m_GroupId, simpleCouple.m_RoleId, simpleCouple.m_CoupleId, m_CountDownTime);
                        }
                    }

                    if (!m_SimpleCoupleInfo.ContainsKey(simpleCouple.m_GroupId))
                    {
                        // The entering player's pair data replaces any existing group entry, so it
                        // decides the group's first and second player from now on.
                        m_SimpleCoupleInfo.Add(simpleCouple.m_GroupId, simpleInfo);
                    }
                    else
                    {
                        m_SimpleCoupleInfo[simpleCouple.m_GroupId] = simpleInfo;
                    }

                    // SetActionNameInfo ignores a null clothInfo, so a pair without a match keeps
                    // the new entry with whatever action names it was built with.
                    SetActionNameInfo(clothInfo, simpleCouple.m_GroupId);
                }  
            }
        }

        /// <summary>
        /// 角色出场景，修改场景中角色组信息
        /// </summary>
        public static void RemovPlayerChange(uint roleId, uint groupID)
        {
            // Drops the leaving player's idle entry, stops the group's routine (which also removes
            // its timer) and removes the outfit-match mark. The group entry in m_SimpleCoupleInfo
            // stays, so a later PlayerEnterChange for the same group replaces it.
            if (m_IdlePlayerDic.ContainsKey(roleId))
            {
                m_IdlePlayerDic.Remove(roleId);
            }

            StopCoupleCloth(groupID);

            if (m_IsCoupleClothDic.ContainsKey(groupID))
            {
                m_IsCoupleClothDic.Remove(groupID);
            }
        }

        /// <summary>
        /// 解析出那些是作情侣装的人，并做相应的记录
        /// </summary>
        public static void AnalysisCoupleCloth()
        {
            SimpleCoupleInfo simpleCouple = null;
            PlayerBase firstBase = null;
            PlayerBase secondBase = null;

            // Rebuilds the outfit-match table from scratch for every group in m_SimpleCoupleInfo,
            // and fills each matched group's action and effect names through SetActionNameInfo. It
            // starts no timers; AnalysisCountDownTime does that.
            m_IsCoupleClothDic.Clear();

            foreach (uint key in m_SimpleCoupleInfo.Keys)
            {
                simpleCouple = m_SimpleCoupleInfo[key];
                if (simpleCouple != null && CoupleClothScenehandle != null)
                {
                    firstBase = CoupleClothScenehandle.GetPlayerById(simpleCouple.m_FirstPlayerID);
                    secondBase = CoupleClothScenehandle.GetPlayerById(simpleCouple.m_SecondPlayerID);
                    
                    CoupleClothInfo clothInfo = GetCoupleClothInfo(firstBase, secondBase);
                    if (clothInfo != null)
                    {
                        if (!m_IsCoupleClothDic.ContainsKey(key))
                        {
                            m_IsCoupleClothDic.Add(key, true);
                        }
                        SetActionNameInfo(clothInfo, simpleCouple.m_GroupId);
                    }
                }
            }

        }

        //情侣离婚
        public static void DivorceChangeCouple(uint playerID)
        {
            if (CoupleClothScenehandle != null)
            {
                SimpleCoupleData simpleInfo = CoupleClothScenehandle.GetCoupleInfo(playerID);
                if (simpleInfo != null)
                {
                    // The stop must come before m_SimpleCoupleInfo.Remove, because StopCoupleCloth
                    // reads the group entry to find the players to reset. Both local tables then
                    // drop the group.
                    StopCoupleCloth(simpleInfo.m_GroupId);
                    CoupleClothScenehandle.ClearCoupleInfo(playerID, simpleInfo.m_CoupleId);
                    m_IsCoupleClothDic.Remove(simpleInfo.m_GroupId);
                    m_SimpleCoupleInfo.Remove(simpleInfo.m_GroupId);
                }
            }
        }

        //情侣之间的变化
        public static void BecomeCouple(uint playerID, uint coupleID, uint smallID, uint groupID)
        {
            if (CoupleClothScenehandle != null)
            {
                // The pairing is written to the adapter first so that GetCoupleInfo returns the
                // new data. A group entry is added only when the partner is in the scene and the
                // group is not already known.
                CoupleClothScenehandle.SetCoupleInfo(playerID, coupleID, smallID, groupID);
                SimpleCoupleData simpleInfo = CoupleClothScenehandle.GetCoupleInfo(playerID);
                List<uint> uidList = CoupleClothScenehandle.GetSceneMemberIDList();
                if (simpleInfo != null && uidList.Contains(simpleInfo.m_CoupleId) && !m_SimpleCoupleInfo.ContainsKey(simpleInfo.m_GroupId))
                {
                    SimpleCoupleInfo simpleCouple = new SimpleCoupleInfo(simpleInfo.m_SmallId, simpleInfo.m_CoupleId,
                        simpleInfo.m_RoleId, simpleInfo.m_GroupId);
                    m_SimpleCoupleInfo.Add(simpleInfo.m_GroupId, simpleCouple);
                }

                // The group is missing if it was not added above, for example when simpleInfo
                // is null or the partner is not in the scene.
                if (simpleInfo == null || !m_SimpleCoupleInfo.ContainsKey(simpleInfo.m_GroupId))
                {
                    return;
                }
                SimpleCoupleInfo simpleCouple1 = m_SimpleCoupleInfo[simpleInfo.m_GroupId];
                PlayerBase fPlay = null;
                PlayerBase sPlay = null;
                fPlay = CoupleClothScenehandle.GetPlayerById(playerID);
                sPlay = CoupleClothScenehandle.GetPlayerById(coupleID);

                CoupleClothInfo clothInfo = GetCoupleClothInfo(fPlay, sPlay);
                if (clothInfo != null)
                {
                    // The match is recorded under the groupID argument, while SetActionNameInfo
                    // uses the group ID read back from the adapter. The two agree when the adapter
                    // stores the groupID it was given.
                    if (!m_IsCoupleClothDic.ContainsKey(groupID))
                    {
                        m_IsCoupleClothDic.Add(groupID, true);
                    }
                    SetActionNameInfo(clothInfo, simpleCouple1.m_GroupId);
                }

                // Starts the timer when the new pair is free and matched; otherwise, it stops a
                // routine that is already in progress for this player.
                ChangeCountDownByFree(playerID);
            }
        }

        //穿脱时的处理
        public static void ChangeCoupleCloth(PlayerBase player)
        {
            // Re-checks the outfit match after a player's clothing changes. It does nothing unless
            // the player already belongs to a group in m_SimpleCoupleInfo.
            if (player == null)
            {
                return;
            }

            if (player.RoleAttr == null)
            {
                return;
            }

            if (CoupleClothScenehandle == null)
            {
                return;
            }

            SimpleCoupleData simpleCouple = CoupleClothScenehandle.GetCoupleInfo(player.RoleAttr.RoleID);
            if (simpleCouple == null)
            {
                return;
            }

            if (!m_SimpleCoupleInfo.ContainsKey(simpleCouple.m_GroupId))
            {
                return;
            }

            uint uGroupId = simpleCouple.m_GroupId;

            PlayerBase secondPlayer = null;
            secondPlayer = CoupleClothScenehandle.GetPlayerById(simpleCouple.m_CoupleId);

            // If the partner cannot be found, newInfo is null and the match is removed, just as if
            // the outfit had been taken off.
            CoupleClothInfo newInfo = GetCoupleClothInfo(player, secondPlayer);
            if (newInfo != null)
            {
                // A timer starts only when the group becomes matched here. A group that was
                // already matched keeps its current timer state and only gets refreshed names.
                if (!m_IsCoupleClothDic.ContainsKey(uGroupId))
                {
                    m_IsCoupleClothDic.Add(uGroupId, true);
                    if (IsCoupleFree(simpleCouple.m_RoleId, simpleCouple.m_CoupleId))
                    {
                        AddToCoupleCountDownDic(simpleCouple.m_GroupId, simpleCouple.m_RoleId, simpleCouple.m_CoupleId, m_CountDownTime);
                    }
                }
                SetActionNameInfo(newInfo, uGroupId);

            }
            else
            {
                //穿为满时，移除开始动作
                if (m_IsCoupleClothDic.ContainsKey(uGroupId))
                {
                    // The mark is removed first, so that ChangeCountDownByFree sees the group as
                    // unmatched and stops any routine in progress for this player.
                    m_IsCoupleClothDic.Remove(uGroupId);
                    ChangeCountDownByFree(player.RoleAttr.RoleID);
                }
            }

        }

        /// <summary>
        /// 根据情侣装的信息，装换为本地化数据类
        /// </summary>
        static void SetActionNameInfo(CoupleClothInfo newInfo, uint groupID)
        {
            // Copies the matched outfit's male and female action names onto the group's first and
            // second slots and sets its effect name. A nonzero m_SmallId decides the roles: the
            // player whose ID equals it gets the female action. Example: first 10, second 20,
            // small 20 gives the second player the female action and the first player the male
            // action. When m_SmallId is 0, the first player's IsBoy decides.
            if (m_SimpleCoupleInfo.ContainsKey(groupID))
            {
                SimpleCoupleInfo simpInfo = m_SimpleCoupleInfo[groupID];
                if (simpInfo != null && CoupleClothScenehandle != null && newInfo != null)
                {
                    //情侣为自已时，区分
                    if (simpInfo.m_SmallId != 0)
                    {
                        if (simpInfo.m_FirstPlayerID == simpInfo.m_SmallId)
                        {
                            simpInfo.FirstActionName = newInfo.FemaleActionName;
                            simpInfo.SecondActionName = newInfo.MaleActionName;
                        }
                        else if (simpInfo.m_SecondPlayerID == simpInfo.m_SmallId)
                        {
                            simpInfo.SecondActionName = newInfo.FemaleActionName;
                            simpInfo.FirstActionName = newInfo.MaleActionName;
                        }                        
                    }
                    else
                    {
                        //其它情况下，按主角为主要凭缀
                        PlayerBase firstPlayer = CoupleClothScenehandle.GetPlayerById(simpInfo.m_FirstPlayerID);
                        if (firstPlayer != null && firstPlayer.RoleAttr != null)
                        {
                            if (firstPlayer.RoleAttr.IsBoy)
                            {
                                simpInfo.SecondActionName = newInfo.FemaleActionName;
                                simpInfo.FirstActionName = newInfo.MaleActionName;
                            }
                            else
                            {
                                simpInfo.FirstActionName = newInfo.FemaleActionName;
                                simpInfo.SecondActionName = newInfo.MaleActionName;
                            }
                        }
                    }

                    // This line runs even when no name branch matched, for example when m_SmallId
                    // equals neither player or the first player is not found. In those cases only
                    // EffectName changes.
                    simpInfo.EffectName = newInfo.EffectName;
                }
            }
        }

        /// <summary>
        /// 一方停止动作后，另一角色移动，达到目标点后，开始做循环动作，并提示出情侣汇合的效果
        /// groupid        组ID
        /// </summary>
        public static void MovePlayerToShow(uint groupid)
        {
            // The timer is removed first, so OnUpdate does not fire again for this group even if a
            // player is missing and the method returns early. Only the second player's move
            // carries the finish callback, so OnMoveFinished runs when the second player arrives.
            DelToCoupleCountDownDic(groupid);
            if (!m_SimpleCoupleInfo.ContainsKey(groupid))
            {
                return;
            }

            SimpleCoupleInfo simpInfo = m_SimpleCoupleInfo[groupid];
            if (simpInfo != null && CoupleClothScenehandle != null)
            {
                PlayerBase firstBase = CoupleClothScenehandle.GetPlayerById(simpInfo.m_FirstPlayerID);
                if (firstBase == null)
                {
                    Debug.LogError("CoupleClothData.MovePlayerToShow firstBase can not be null, id:" + simpInfo.m_FirstPlayerID);
                    return;
                }

                PlayerBase secondBase = CoupleClothScenehandle.GetPlayerById(simpInfo.m_SecondPlayerID);
                if (secondBase == null)
                {
                    Debug.LogError("CoupleClothData.MovePlayerToShow secondBase can not be null, id:" + simpInfo.m_SecondPlayerID);
                    return;
                }

                Vector3 secondPos = secondBase.cachedTransform.position;
                Vector3 firstPos = firstBase.cachedTransform.position;

                // The meeting point is the midpoint of the two positions. Example: (0,0,0) and
                // (4,0,2) give (2,0,1).
                Vector3 targetPos = (secondPos + firstPos) / 2;

                //当男女有一个是本地玩家时，屏蔽玩家操作
                if (CommonLogicData.MainPlayer == firstBase || CommonLogicData.MainPlayer == secondBase)
                {
                    // The flag set here stays true until OnMoveFinished runs or an idle-state
                    // change for the local player clears it.
                    PlayerMoveController moveController = CommonLogicData.MainPlayer.gameObject.GetComponent<PlayerMoveController>();
                    if (moveController != null)
                    {
                        moveController.IsCoupleClothMoving = true;
                    }
                }

                // The lambda captures groupid and targetPos, so OnMoveFinished receives the same
                // point that both players were sent to.
                MovementMotor.OnFinished callback = () => 
                {
                    OnMoveFinished(groupid, targetPos);
                };

                //移动一定要在显示播放动画之后
                if (firstBase.MovementMotor != null)
                {
                    firstBase.MovementMotor.AutoMove(targetPos, 0.5f);
                }

                if (secondBase.MovementMotor != null)
                {
                    secondBase.MovementMotor.AutoMove(targetPos, 0.5f, callback);
                }            
            }
        }

        /// <summary>
        /// 将某角色添加到正在移动的ID中，是为了使开局时加载时间比较久时，情侣之间不会移动
        /// par     id      角色ID
        /// </summary>
        static bool AddToPlayingRoleID(uint id)
        {
            // Returns false without changing anything when the ID is already present, so each role
            // appears in m_PlayingRoleID at most once.
            if (m_PlayingRoleID.Contains(id))
            {
                return false;
            }

            m_PlayingRoleID.Add(id);

            return true;
        }

        static bool RemovePlayingRoleID(uint id)
        {
            // Returns false when the ID was not marked.
            return m_PlayingRoleID.Remove(id);
        }

        static bool IsRolePlaying(uint id)
        {
            return m_PlayingRoleID.Contains(id);
        }

        /// <summary>
        /// 角色移动到目标点后自动调用的方式
        /// </summary>
        static void OnMoveFinished(uint groupid, Vector3 targetPos)
        {
            //当男女有一个是本地玩家时，屏蔽玩家指令
            PlayerMoveController moveController = CommonLogicData.MainPlayer.gameObject.GetComponent<PlayerMoveController>();
            // The flag is cleared whether or not the local player belongs to this group.
            if (moveController != null)
            {
                moveController.IsCoupleClothMoving = false;
            }

            // The group may have been removed while the players were moving; in that case nothing
            // plays.
            if (!m_SimpleCoupleInfo.ContainsKey(groupid))
            {
                return;
            }

            SimpleCoupleInfo simpInfo = m_SimpleCoupleInfo[groupid];

            if (simpInfo != null && CoupleClothScenehandle != null)
            {
                PlayerBase firstBase = null;
                PlayerBase secondBase = null;
                firstBase = CoupleClothScenehandle.GetPlayerById(simpInfo.m_FirstPlayerID);
                secondBase = CoupleClothScenehandle.GetPlayerById(simpInfo.m_SecondPlayerID);

                // A missing first player or style, or a first player with a vehicle, ends the
                // routine before anything plays. The second player is checked only after the first
                // player has been placed and animated.
                if (firstBase == null || firstBase.RoleStyle == null || firstBase.RoleStyle.HasVehicle)
                {
                    return;
                }

                // actionName starts empty and is reused, so when SecondActionName is null, the
                // second player is sent the first player's action name.
                string actionName = string.Empty;

                firstBase.transform.localPosition = targetPos;
                firstBase.transform.localRotation = Quaternion.identity;
                if (simpInfo.FirstActionName != null)
                {
                    actionName = simpInfo.FirstActionName;
                }
                
                // With DontRequireReceiver, the message does nothing when no component on the
                // player handles PlayActionAnimationByName.
                firstBase.SendMessage("PlayActionAnimationByName", actionName, SendMessageOptions.DontRequireReceiver);

                if (firstBase.MovementMotor != null)
                {
                    firstBase.MovementMotor.movementDirection = Vector3.zero;
                }
                
                if (secondBase == null || secondBase.RoleStyle == null || secondBase.RoleStyle.HasVehicle)
                {
                    return;
                }

                secondBase.transform.localPosition = targetPos;
                secondBase.transform.localRotation = Quaternion.identity;
                if (simpInfo.SecondActionName != null)
                {
                    actionName = simpInfo.SecondActionName;
                }
                
                secondBase.SendMessage("PlayActionAnimationByName", actionName, SendMessageOptions.DontRequireReceiver);

                if (secondBase.MovementMotor != null)
                {
                    secondBase.MovementMotor.movementDirection = Vector3.zero;
                }

                // The effect runs as a coroutine on MainCoroutine because loading it yields across
                // frames. It is attached to the first player's transform.
                MainCoroutine.mainCoroutine.StartCoroutine(ShowEffect(simpInfo.EffectName, firstBase.cachedTransform, groupid));
                
            }
        }

        static IEnumerator ShowEffect(string effectName, Transform trans, uint groupID)
        {
            // Steps the loader's enumerator once per frame until it finishes, then clones the
            // loaded source. A null or empty effect name does nothing. A clone is recorded for a
            // group only when the group has none yet, so StopCoupleCloth destroys only the first
            // recorded clone.
            IEnumerator itor = null;
            if (!string.IsNullOrEmpty(effectName))
            {
                itor = EffectLoader.LoadEffectSync(effectName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                GameObject mEffectObj = EffectLoader.GetEffectSource(effectName);
                if (mEffectObj != null)
                {
                    mEffectObj = Object.Instantiate(mEffectObj) as GameObject;

                    if( !m_EffectObjDic.ContainsKey(groupID) )
                    {
                        m_EffectObjDic.Add(groupID, mEffectObj);
                    }

                    //设计没有加放到NGUI中，所以要做相应的layer修改到特效宿主中
                    CommonFunc.SetLayer(mEffectObj, GameLayer.Scene, true, GameLayer.NONE);

                    UIUtils.SetParents(mEffectObj.transform, trans);
                    UIUtils.SetActive(mEffectObj, false);
                    UIUtils.SetActive(mEffectObj, true);
                }
            }
        }

        /// <summary>
        /// 停止情侣动作，状态回复到最初
        /// groupID       组ID
        /// </summary>
        static void StopCoupleCloth(uint groupID)
        {
            // Resets only the players that are marked as playing: the mark is removed, the action
            // is stopped by name and auto-movement is halted. The group's recorded effect clone is
            // destroyed and its source released. The timer is removed at the end, whether or not
            // the group entry exists.
            if (m_SimpleCoupleInfo.ContainsKey(groupID))
            {
                SimpleCoupleInfo simpInfo = m_SimpleCoupleInfo[groupID];
                if (simpInfo != null && CoupleClothScenehandle != null)
                {

                    PlayerBase firstBase = null;
                    firstBase = CoupleClothScenehandle.GetPlayerById(simpInfo.m_FirstPlayerID);

                    PlayerBase secondBase = null;
                    secondBase = CoupleClothScenehandle.GetPlayerById(simpInfo.m_SecondPlayerID);

                    // As in OnMoveFinished, actionName carries over from the first player to the
                    // second when SecondActionName is null.
                    string actionName = string.Empty;

                    if (firstBase != null && IsRolePlaying(simpInfo.m_FirstPlayerID))
                    {
                        RemovePlayingRoleID(simpInfo.m_FirstPlayerID);

                        if (simpInfo.FirstActionName != null)
                        {
                            actionName = simpInfo.FirstActionName;
                        }
                        
                        firstBase.SendMessage("StopActionAnimationByName", actionName, SendMessageOptions.DontRequireReceiver);

                        if (firstBase != null && firstBase.MovementMotor != null)
                        {
                            firstBase.MovementMotor.movementDirection = Vector3.zero;
                            firstBase.MovementMotor.StopAutoMove();
                        }
                    }

                    if (secondBase != null && IsRolePlaying(simpInfo.m_SecondPlayerID))
                    {
                        RemovePlayingRoleID(simpInfo.m_SecondPlayerID);

                        if (simpInfo.SecondActionName != null)
                        {
                            actionName = simpInfo.SecondActionName;
                        }
                        
                        secondBase.SendMessage("StopActionAnimationByName", actionName, SendMessageOptions.DontRequireReceiver);

                        if (secondBase != null && secondBase.MovementMotor != null)
                        {
                            secondBase.MovementMotor.movementDirection = Vector3.zero;
                            secondBase.MovementMotor.StopAutoMove();
                        }
                    }

                    if (m_EffectObjDic.ContainsKey(groupID))
                    {
                        if (m_EffectObjDic[groupID] != null)
                        {
                            Object.Destroy(m_EffectObjDic[groupID]);
                            m_EffectObjDic.Remove(groupID);
                        }

                        if (!string.IsNullOrEmpty(simpInfo.EffectName))
                        {
                            EffectLoader.ReleaseEffect(simpInfo.EffectName, null);
                        }
                    }
                }
            }

            DelToCoupleCountDownDic(groupID);
        }

        /// <summary>
        /// 倒计时更新
        /// time    本帧更新时间
        /// </summary>
        public static void OnUpdate(float time)
        {
            // Subtracts the frame time from each timer in key-list order and calls
            // MovePlayerToShow for any timer that reaches zero or below. Example: a timer of 3
            // with updates of 1 reaches 0 on the third call.
            if (m_CoupleCountDownKeys.Count > 0)
            {
                uint groupid = 0;
                for (int i = 0; i < m_CoupleCountDownKeys.Count; ++i)
                {
                    groupid = m_CoupleCountDownKeys[i];
                    // CoupleCountDownDic returns m_CoupleCountDownDic, so this line edits the
                    // stored timer directly.
                    CoupleCountDownDic[groupid] -= time;
                    if (CoupleCountDownDic[groupid] <= 0)
                    {
                        MovePlayerToShow(groupid);
                    }
                }
            }
        }

        /// <summary>
        /// 当切换场景时，清空所有的数据
        /// </summary>
        public static void ClearDicData()
        {
            // Each group is stopped while its group entry still exists, so the players'
            // animations, auto-moves and effect clones are undone. Every table and both tip values
            // are then reset so that InitDicData can rebuild them for the next scene.
            foreach(uint key in m_SimpleCoupleInfo.Keys)
            {
                StopCoupleCloth(key);
            }

            m_Distance = 0;
            m_CountDownTime = 0;
            m_IdlePlayerDic.Clear();
            m_CoupleCountDownDic.Clear();
            m_SimpleCoupleInfo.Clear();
            m_IsCoupleClothDic.Clear();
            m_CoupleCountDownKeys.Clear();
            m_EffectObjDic.Clear();
            m_PlayingRoleID.Clear();
        }

        /// <summary>
        /// 场景数据适配器
        /// </summary>
        static public ICoupleClothDataAdapter CoupleClothScenehandle = null;
    }

}
