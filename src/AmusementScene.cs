/*
 * Runs an amusement park scene and acts as the couple-cloth data adapter over AmusementData
 * guests. Awake reads the current scene's stand-position groups to find entry points, a photo-mode
 * camera, pickup template models and a pickup parent, then clones the pickup models for the
 * current scene id. Clicking a scene object walks the main player to its SceneItem, and on arrival
 * the matching network request is sent. The clicked item is kept in m_CurSceneItem for the request
 * and effect methods that follow. Scene event handlers are components added to this object on
 * first use and cached per event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Vehicle;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Network.CatWalk;
using LoveDance.Client.Network.HitDuck;
using LoveDance.Client.Network.SystemSetting;

/// <summary>
/// Its couple methods read and write guest records in AmusementData directly, so couple changes
/// made here are seen by every other reader of that data.
/// </summary>
public class AmusementScene :IAmusementScene, ICoupleClothDataAdapter 
{
    [SerializeField]
    bool m_isCatWalk;
    /// <summary>
    /// The request methods below branch on AmusementData.m_isCatWalk, not on this serialized flag.
    /// </summary>
    public override bool IsCatWalk 
    {
        get { return m_isCatWalk; }
        set { m_isCatWalk = value; }
    }

    #region ICoupleClothDataAdapter
    public PlayerBase GetPlayerById(uint id)
    {
        var player = LoveDance.Client.Logic.Amusement.AmusementData.GetAmusementPlayerById(id);
        return player;
    }

    /// <summary>
    /// Returns null when no guest has the id; otherwise it copies role, group, small role, couple
    /// and vehicle-owner ids into a new snapshot.
    /// </summary>
    public SimpleCoupleData GetCoupleInfo(uint id)
    {
        SimpleCoupleData data = null;
        var amPlayer = LoveDance.Client.Logic.Amusement.AmusementData.GetAmusementGuestById(id);
        if (amPlayer != null)
        {
            data = new SimpleCoupleData(amPlayer.m_RoleId, amPlayer.m_GroupId, amPlayer.m_nSmallRoleId, amPlayer.m_CoupleId, amPlayer.m_nCurVehicleOwnerID);
        }
        return data;
    }

    public List<uint> GetSceneMemberIDList()
    {
        var list = LoveDance.Client.Logic.Amusement.AmusementData.ListIDs;
        return list;
    }
    public List<AmusementActionParam> GetActionParam()
    {
        var list = LoveDance.Client.Logic.Amusement.AmusementData.m_ActionList;
        return list;
    }

    /// <summary>
    /// Links both sides: the player gets the couple, small role and group ids, and the partner gets
    /// the player's id as its couple and the same group. The small role id is only set on the first
    /// player. Each side is skipped on its own if its guest is missing.
    /// </summary>
    public void SetCoupleInfo(uint playerID, uint coupleID ,uint smallID, uint groupID)
    {
        var amPlayer = LoveDance.Client.Logic.Amusement.AmusementData.GetAmusementGuestById(playerID);
        if (amPlayer != null)
        {
            amPlayer.m_CoupleId = coupleID;
            amPlayer.m_nSmallRoleId = smallID;
            amPlayer.m_GroupId = groupID;
        }
        amPlayer = LoveDance.Client.Logic.Amusement.AmusementData.GetAmusementGuestById(coupleID);
        if (amPlayer != null)
        {
            amPlayer.m_CoupleId = playerID;
            amPlayer.m_GroupId = groupID;
        }
    }

    /// <summary>
    /// Zeroes couple and group on both guests; the small role id set by SetCoupleInfo is left as it
    /// was.
    /// </summary>
    public void ClearCoupleInfo(uint playerID, uint coupleID)
    {
        var amPlayer = LoveDance.Client.Logic.Amusement.AmusementData.GetAmusementGuestById(playerID);
        if (amPlayer != null)
        {
            amPlayer.m_CoupleId = 0;
            amPlayer.m_GroupId = 0;
        }
        amPlayer = LoveDance.Client.Logic.Amusement.AmusementData.GetAmusementGuestById(coupleID);
        if (amPlayer != null)
        {
            amPlayer.m_CoupleId = 0;
            amPlayer.m_GroupId = 0;
        }
    }
    #endregion   

    /// <summary>
    /// Filled from stand group 0. Element 0 is used for scene entry and for walking out, element 1
    /// for walking in, so each path needs its element to exist.
    /// </summary>
    Transform[] m_NewPlayerPos;
    SceneItem m_CurSceneItem = null;
    /// <summary>
    /// One handler per event type, created lazily by GetSceneEventHandle and reused for later
    /// events of that type.
    /// </summary>
    Dictionary<AmusementEvent, ISceneEventHandle> m_AmusementEventHandleDic;
    Dictionary<AmusementEvent, Type> m_AmusementEventHandleTypeDic;
    SpringCameraControl m_SpringCameraControl;
    Transform[] m_PhotoModeTrasnArr;
    /// <summary>
    /// Saved in Awake so ShowPhotoMode can restore the scene camera mask after hiding the
    /// photo-mode layers.
    /// </summary>
    int m_SceneCullingMask, m_PhotoModeCullingMask;
    Camera m_SceneCamera, m_PhotoModeCamera;
    float m_LoadingTime, m_ToastShowTime, m_StayTime;
    /// <summary>
    /// Keyed by the server point id of each spawned pickup model.
    /// </summary>
    Dictionary<int, PickUpItemBehaviour> m_PickUpModels = new Dictionary<int, PickUpItemBehaviour>();
    /// <summary>
    /// Keyed by model id, which is the template's position in stand group 3 plus one.
    /// </summary>
    Dictionary<int, GameObject> m_PickUpSelectModelDict = new Dictionary<int, GameObject>();  

    public Transform[] PhotoModeTrasnArr
    {
        get { return m_PhotoModeTrasnArr; }
    }

    public float  LoadingTime
    {
        get { return m_LoadingTime; }
    }

    public float StayTime
    {
        get { return m_StayTime; }
    }

	/// <summary>
	/// Groups from StandPlayerPosition are used by index: 0 entry points, 2 photo furniture whose
	/// element 1 carries the photo camera, 3 pickup templates, 4 the parent for spawned pickups.
	/// Groups 1 and above 4 are not read here. The template dictionary must be filled before
	/// CreatePickUpModel runs at the end.
	/// </summary>
	private void Awake()
	{
        CoupleClothData.CoupleClothScenehandle = this;
        SceneBehaviourBase  currentSceneBehaviour = CommonLogicData.CurrentSceneBehaviour as SceneBehaviourBase ;
        if (currentSceneBehaviour != null)
        {
            CSceneCamera currentSceneCamera = currentSceneBehaviour.CameraControl as CSceneCamera;
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            if (currentSceneCamera != null)
            {
                m_SceneCamera = currentSceneCamera.TargetCamera;
                if (m_SceneCamera != null)
                {
                    m_SceneCullingMask = m_SceneCamera.cullingMask;
                }
                m_SpringCameraControl = currentSceneCamera.SpringControl ;
                if (m_SpringCameraControl != null && mainPlayer != null)
                {
                    // Points the spring camera at the main player so it follows them.
                    m_SpringCameraControl.PlayerTran = mainPlayer.cachedTransform;
                }                              
            }            
            IStandPlayerPosition[] familyPosition = currentSceneBehaviour.StandPlayerPosition;
            if (familyPosition != null)
            {
                int familyPosCount = familyPosition.Length;
                IStandPlayerPosition standPlayerPos = null;
                if (familyPosCount > 0)
                {
                    standPlayerPos = currentSceneBehaviour.StandPlayerPosition[0];
                    if (standPlayerPos != null)
                    {
                        m_NewPlayerPos = standPlayerPos.PlayerPosition;
                    }
                }
                if (familyPosCount > 2)//拍照家具
                {
                    standPlayerPos = familyPosition[2];
                    if (standPlayerPos != null)
                    {
                        m_PhotoModeTrasnArr = standPlayerPos.PlayerPosition;
                        if (m_PhotoModeTrasnArr.Length > 1)
                        {
                            var photoStand = m_PhotoModeTrasnArr[1];
                            if (photoStand != null)
                            {
                                // Only element 1 of the photo group is checked for a camera; when
                                // it has none, photo mode keeps m_PhotoModeCamera null.
                                m_PhotoModeCamera = photoStand.camera;
                                if (m_PhotoModeCamera != null)
                                {
                                    m_PhotoModeCullingMask = m_PhotoModeCamera.cullingMask;
                                }
                            }
                        }
                    }
                }
                if (familyPosCount > 3)//抓娃娃小摄像头附近部署控制模型
                {
                    standPlayerPos = familyPosition[3];
                    if (standPlayerPos != null)
                    {
                        var allTransform = standPlayerPos.PlayerPosition;
                        Transform selectPickUp = null;
                        for(int i = 0; i < allTransform.Length;i++ )
                        {
                            selectPickUp = allTransform[i];                                
                            if (selectPickUp != null)
                            {
                                // Model ids start at 1, so the first transform in the group is
                                // model 1; a null slot leaves its id unused.
                                m_PickUpSelectModelDict.Add(i+1, selectPickUp.gameObject);
                            }
                        }  
                    }
                    
                }      
                //抓娃娃随机部署可领取配置        
                Transform randomStandPoint = null;
                if (familyPosCount > 4)
                {
                    standPlayerPos = familyPosition[4];
                    if (standPlayerPos != null && standPlayerPos.PlayerPosition.Length > 0 && standPlayerPos.PlayerPosition[0] != null)
                    {
                        randomStandPoint = standPlayerPos.PlayerPosition[0];
                    }
                }
                // Runs even when no group 4 exists, in which case the clones get a null parent.
                CreatePickUpModel(randomStandPoint);
            }
            // Added only when a current scene behaviour exists; without one, none of the setup
            // above happens.
            gameObject.AddComponent<SceneBehaviourHandler>();
        }
	}

    /// <summary>
    /// Clears the static adapter reference so it does not outlive this component.
    /// </summary>
    public void OnDestroy()
    {
        CoupleClothData.CoupleClothScenehandle = null;
    }
	// Use this for initialization
	void Start () 
    {
        // Each pickup refresh message from the server re-runs RefreshModelPoint.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PickUpItemRefreshInfo, OnPickUpItemRefreshInfo);
	}

    void Update()
    {
        // Advances couple-cloth timing by the frame's delta each frame.
        CoupleClothData.OnUpdate(Time.deltaTime);
    }

    // 事件处理接口
    void SetAmusementEvent(AmusementEventParam param)
    {
        // Sends the event to the handler for its id, creating that handler on first use; logs an
        // error when none can be made.
        var eventhandle = GetSceneEventHandle(param.EventID);
        if (eventhandle != null)
        {
            eventhandle.OnHandleEvent(param);
        }
        else
        {
            Debug.LogError("AmusementScene.SetAmusementEvent ISceneEventHandle can not be null, eventId:" + param.EventID);
        }
    }

    /// <summary>
    /// Looks in the cache first. On a miss it builds the event-to-type map once, then adds a
    /// component of the mapped type to this object, calls Init with the event when the handler
    /// supports it, and caches it. Several events share SceneEvent_MerryGoRound, yet each gets its
    /// own component. For example, Ferris after MerryGoRound adds a second SceneEvent_MerryGoRound
    /// initialised with Ferris.
    /// </summary>
    ISceneEventHandle GetSceneEventHandle(AmusementEvent eventType)
    {
        ISceneEventHandle eventHandle = null;
        if (m_AmusementEventHandleDic == null)
        {
            m_AmusementEventHandleDic = new Dictionary<AmusementEvent, ISceneEventHandle>();
        }
        m_AmusementEventHandleDic.TryGetValue(eventType, out eventHandle);
        if (eventHandle == null)
        {
            if (m_AmusementEventHandleTypeDic == null)
            {
                m_AmusementEventHandleTypeDic = new Dictionary<AmusementEvent, Type>();
                m_AmusementEventHandleTypeDic[AmusementEvent.MerryGoRound] = typeof(SceneEvent_MerryGoRound);
                m_AmusementEventHandleTypeDic[AmusementEvent.ExtraExp] = typeof(SecenEvent_ExtraExp);
                m_AmusementEventHandleTypeDic[AmusementEvent.SwingSeat] = typeof(SceneEvent_PushSwing);
                m_AmusementEventHandleTypeDic[AmusementEvent.UnderseaBoat] = typeof(SceneEvent_UnderseaBoat);
                m_AmusementEventHandleTypeDic[AmusementEvent.MiniTrain] = typeof(SceneEvent_Transport);
                m_AmusementEventHandleTypeDic[AmusementEvent.Ferris] = typeof(SceneEvent_MerryGoRound);
                m_AmusementEventHandleTypeDic[AmusementEvent.BullRide] = typeof(SceneEvent_MerryGoRound);
                m_AmusementEventHandleTypeDic[AmusementEvent.FreeFall] = typeof(SceneEvent_MerryGoRound);
            }
            Type eventHandleType = null;
            m_AmusementEventHandleTypeDic.TryGetValue(eventType, out eventHandleType);
            // Unmapped events leave eventHandleType null, and IsAssignableFrom(null) is false, so
            // they are logged here and null is returned.
            if (!typeof(ISceneEventHandle).IsAssignableFrom(eventHandleType) || !typeof(Component).IsAssignableFrom(eventHandleType))
            {
                Debug.LogError("AmusementScene.GetSceneEventHandle type get wrong. eventType:" + eventType);
            }
            else
            {
                var comp = gameObject.AddComponent(eventHandleType);
                if (comp == null)
                {
                    Debug.LogError("AmusementScene.GetSceneEventHandle AddComponent failed. eventType:" + eventType);
                }
                else
                {
                    eventHandle = comp as ISceneEventHandle;
                    if (eventHandle == null)
                    {
                        Destroy(comp);
                        Debug.LogError("AmusementScene.GetSceneEventHandle comp can not convert to ISceneEventHandle. eventType:" + eventType);
                    }
                    else
                    {
                        ISceneEventInit init = eventHandle as ISceneEventInit;

                        if (init != null)
                        {
                            init.Init(eventType);
                        }
                        // Only successful handlers are cached, so a failed event type is attempted
                        // again on its next call.
                        m_AmusementEventHandleDic[eventType] = eventHandle;
                    }
                }
            }
        }
        return eventHandle;
    }
    
    /// <summary>
    /// Each click handler pairs the shared walk-to-item logic with the request to run on arrival.
    /// </summary>
    void OnClickItem(GameObject go)
    { 
        OnClickGameObject(go, RequestUseAmusementObject);
    }
    
    void OnClickModel(GameObject go)
    {
        OnClickGameObject(go, RequestPickUpAmusementItem);
    }
    
    void OnClickDuck(GameObject go)
    {
        OnClickGameObject(go, RequestHitDuckStageInfo);
    }
    
    void OnClickOutScene(GameObject go)
    {
        OnClickGameObject(go, GotoOutScene);
    }

    void GotoOutScene()//点击门口走出场景
    {
        // Moves and turns the main player through command objects to entry point 0; needs
        // m_NewPlayerPos from Awake.
        Command_SetLocalPosition Position = new Command_SetLocalPosition(CommonLogicData.MainPlayer.transform, m_NewPlayerPos[0].position);
        Position.Execute();
        Command_SetLocalRotation Rotation = new Command_SetLocalRotation(CommonLogicData.MainPlayer.transform, m_NewPlayerPos[0].rotation);
        Rotation.Execute();
    }

    void OnClickInScene(GameObject go)
    {
        OnClickGameObject(go, GotoInScene);
    }

    void GotoInScene()//点击门口走进场景
    {
        // Same as GotoOutScene, but uses entry point 1.
        Command_SetLocalPosition Position = new Command_SetLocalPosition(CommonLogicData.MainPlayer.transform, m_NewPlayerPos[1].position);
        Position.Execute();
        Command_SetLocalRotation Rotation = new Command_SetLocalRotation(CommonLogicData.MainPlayer.transform, m_NewPlayerPos[1].rotation);
        Rotation.Execute();
    }
    /// <summary>
    /// Any active pose is stopped first, even if the walk is then refused. The walk only starts
    /// when the player is on no device (m_MeItemIndex is 0), not on a vehicle, and the object has a
    /// SceneItem. It records the item here and on the scene behaviour, clears the idle flag,
    /// restarts auto-move to the item centre within its Distance, and hands onFinished to AutoMove.
    /// </summary>
    void OnClickGameObject(GameObject go, MovementMotor.OnFinished onFinished)
    {
        //先关闭表情动作
        if (go == null)
        {
            return;
        }
        if (AmusementData.m_MePoseID != 0)
        {
            AmusementMgr.RequestStopPose();
        }
        if (AmusementData.m_MeItemIndex == 0 && !VehicleData.IsOnVehicle)    // 玩家未使用游乐场地时才能自动寻路
        {
            var sceneItem = go.GetComponent<SceneItem>();
            if (sceneItem != null)
            {
                m_CurSceneItem = sceneItem;
                var sceneBehaviour = CommonLogicData.CurrentSceneBehaviour;
                if (sceneBehaviour != null)
                {
                    sceneBehaviour.CurSceneItem = m_CurSceneItem;
                }

                PlayerBase player = CommonLogicData.MainPlayer;
                if (player != null && player.MovementMotor != null)
                {
                    CoupleClothData.SetIdleDicState(CommonLogicData.MainPlayerID, false);
                    player.MovementMotor.StopAutoMove();
                    player.MovementMotor.AutoMove(sceneItem.Center.position, sceneItem.Distance, onFinished);
                }
            }
        }
    }

    void OnForbiddenCarrousel(GameObject go)
    {
        if (AmusementData.m_MeItemIndex == 0 && !VehicleData.IsOnVehicle)    // 玩家未使用游乐场地时才能自动寻路
        {
            // MuMa is the fallback when the object has no SceneItem; the tip key is
            // "Amusement_Forbid_" plus the device enum name.
            var deviceType = AmusementDevice.MuMa;
            var sceneItem = go.GetComponent<SceneItem>();
            if (sceneItem != null)
            {
                deviceType = sceneItem.DeviceType;
            }
            string str = SystemTips.GetTipsContent("Amusement_Forbid_" + deviceType.ToString());
            TipsBoxMgr.ShowOKTipsBox(str);
        }
    }

    void OnForbiddenPushSwing()
    {
        if (AmusementData.m_MeItemIndex == 0 && !VehicleData.IsOnVehicle)    // 玩家未使用游乐场地时才能自动寻路
        {
            string str = SystemTips.GetTipsContent("Amusement_PushSwing");
            TipsBoxMgr.ShowOKTipsBox(str);
        }
    }

    /// <summary>
    /// Uses the item recorded by the last accepted click. Catwalk mode sends a group device message
    /// with leave false; otherwise a use-item action. The index is cast to byte, so only values 0
    /// to 255 arrive unchanged.
    /// </summary>
    void RequestUseAmusementObject()
    {
        if (m_CurSceneItem != null)
        {
            if (AmusementData.m_isCatWalk)
            {
                var msg = new GameMsg_C2S_GroupAmuse_DoDevice();
                msg.m_nDeviceID = (byte)m_CurSceneItem.ItemIndex;
                msg.m_bLeave = false;
                NetworkMgr.SendMsg(msg);
            }
            else
            {
                var param = new AmusementActionParam_UseItem();
                param.m_ItemIndex = (byte)m_CurSceneItem.ItemIndex;
                GameMsg_C2S_DoAmusementAction request = new GameMsg_C2S_DoAmusementAction() { m_ActionType = param.ActionType, m_Param = param };
                NetworkMgr.SendMsg(request);
            }
        }
    }
    /// <summary>
    /// Drops the recorded item before asking to leave; in catwalk mode the leave message carries
    /// device id 0.
    /// </summary>
    void RequestStopUseAmusementItem()
    {
        if (m_CurSceneItem != null)
        {
            m_CurSceneItem = null;
        }
        if (AmusementData.m_isCatWalk)
        {
            var msg = new GameMsg_C2S_GroupAmuse_DoDevice();
            msg.m_nDeviceID = 0;
            msg.m_bLeave = true;
            NetworkMgr.SendMsg(msg);
        }
        else
        {
            var param = new AmusementActionParam_StopUseItem();
            GameMsg_C2S_DoAmusementAction request = new GameMsg_C2S_DoAmusementAction() { m_ActionType = param.ActionType, m_Param = param };
            NetworkMgr.SendMsg(request);
        }
    }

    /// <summary>
    /// 抓娃娃请求拾取
    /// </summary>
    void RequestPickUpAmusementItem()
    {
        // Pickup items carry the negated point id as their index, so negating again gives the
        // point id: index -5 sends point 5. Nothing is sent while an interaction is already
        // running.
        if (!AmusementData.m_IsInteracting) // 没有在拾取过程中
        {
            GameMsg_C2S_PickUpItemReq msg = new GameMsg_C2S_PickUpItemReq();
            msg.m_PointId = -m_CurSceneItem.ItemIndex;
            NetworkMgr.SendMsg(msg);
        }
    }

    /// <summary>
    /// 发起击打小鸭子请求
    /// </summary>
    void RequestHitDuckStageInfo()
    {
        // Shows the not-open tip and sends nothing when the HitDuck function switch is off.
        var state = LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.HitDuck);
        if (!state)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("HitDuck_ActivityNotOpen"));
            return;
        }
        GameMsg_C2S_HitDuck_StageInfo msg = new GameMsg_C2S_HitDuck_StageInfo();
        NetworkMgr.SendMsg(msg);
    }


    /// <summary>
    /// Calls SetLayer on every scene item's object with the Scene and Scene_UI layers before
    /// switching to the device UI. FinishUseAmusementItem makes the mirror call, with the layers
    /// swapped and true, and returns to the room UI.
    /// </summary>
    void PrepareUseAmusementItem(BehaviourUIType behaviourUIType)
    {
        //暂时关闭场景中的小游戏
        if (CSceneBehaviour.Current != null)
        {
            Dictionary<int, ISceneItem> map = CSceneBehaviour.Current.GetSceneItemMap();
            foreach (var IDmap in map)
            {
                CommonFunc.SetLayer(IDmap.Value.Go, GameLayer.Scene, false, GameLayer.Scene_UI);
            }
            
        }
        AmusementMgr.ChangeToDeviceUI(behaviourUIType);
    }

    void FinishUseAmusementItem()
    {
        if (CSceneBehaviour.Current != null)
        {
            Dictionary<int, ISceneItem> map = CSceneBehaviour.Current.GetSceneItemMap();
            foreach (var IDmap in map)
            {
                CommonFunc.SetLayer(IDmap.Value.Go, GameLayer.Scene_UI, true, GameLayer.Scene);
            }
        }

        AmusementMgr.ChangeToRoomUI();
    }

    //  传送结束
    void OnPlayerTeleport (TeleportParam param)
    {
        if (param != null)
        {
            PlayerBase player = param.m_Player.GetComponent<PlayerBase>();
            if (player != null && CommonLogicData.IsMainPlayer(player.RoleAttr.RoleID))
            {
                player.cachedTransform.position = param.m_Trans.position;
                player.SendMessage("RequestSyncMoveInfo", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Clones a template for each static pickup entry whose ID equals the current scene id and
    /// whose model id has a template; other entries are skipped. A repeated point id among matching
    /// entries makes Dictionary.Add throw.
    /// </summary>
    void CreatePickUpModel(Transform ModelParent)
    {
        if (LoveDance.Client.Data.StaticData.AmusementMgr.AmusementPickUpItemInfo != null)
        {
            GameObject SelectModel = null;
            LoveDance.Client.Data.Amusement.AmusementPickUpItemInfo info = null;
            for (int i = 0; i < LoveDance.Client.Data.StaticData.AmusementMgr.AmusementPickUpItemInfo.Count; i++)
            {
                info = LoveDance.Client.Data.StaticData.AmusementMgr.AmusementPickUpItemInfo[i];
                if (info.ID == AmusementData.m_SceneId)
                {
                    if (m_PickUpSelectModelDict.TryGetValue((int)info.m_ModelID, out SelectModel))
                    {
                        GameObject RandomModel = Instantiate(SelectModel) as GameObject;
                        PickUpItemBehaviour RandomModelBehave = RandomModel.GetComponent<PickUpItemBehaviour>();
                        // The clone sits at the root when this is set, so info.Pos works as a
                        // world position. SetParent keeps world placement by default, so the local
                        // values are recomputed under ModelParent.
                        RandomModel.transform.localPosition = info.Pos;
                        RandomModel.transform.localRotation = Quaternion.identity;
                        RandomModel.transform.localScale = Vector3.one;
                        RandomModel.transform.SetParent(ModelParent);
                        m_PickUpModels.Add(info.m_PointID, RandomModelBehave);
                        // Stores the negated point id as the item index;
                        // RequestPickUpAmusementItem and the effect methods negate it back.
                        RandomModelBehave.SceneItem.SetIndex(-info.m_PointID);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A model is shown only when the refresh map has its point id with value false; a true value
    /// or a missing id hides it. For example, map {3:false, 4:true} shows point 3 and hides point 4
    /// and every other point. Loading and stay times are overwritten by each shown model, so the
    /// last one visited wins. Nothing changes while the map is null.
    /// </summary>
    void RefreshModelPoint()
    {
        if (AmusementData.m_PickUpItemRefreshInfo != null)
        {
            PickUpItemBehaviour RandomModelBehave = null;
            foreach (var Behave in m_PickUpModels)
            {
                RandomModelBehave = Behave.Value;
                if (AmusementData.m_PickUpItemRefreshInfo.ContainsKey(Behave.Key) && !AmusementData.m_PickUpItemRefreshInfo[Behave.Key])
                {                        
                    RandomModelBehave.OnShow();
                    m_LoadingTime = RandomModelBehave.LoadingTime;
                    m_StayTime = RandomModelBehave.StayTime;
                }else
                {
                    RandomModelBehave.OnHide();
                }                   
            }
        }
    }

    public void SetEffectActive(PickUpLucky lucky)
    {
        PickUpItemBehaviour Behave = null;
        // Needs a recorded current item; its negated index selects the pickup model whose effect
        // is switched.
        int PointId = -m_CurSceneItem.ItemIndex;
        if (m_PickUpModels.TryGetValue(PointId, out Behave))
        {
            Behave.SetEffectActive(lucky);
        }
    }

    public void SetEffectDisActive()
    {
        PickUpItemBehaviour Behave = null;
        int PointId = -m_CurSceneItem.ItemIndex;
        if (m_PickUpModels.TryGetValue(PointId, out Behave))
        {
            Behave.DisableEffect();
        }
    }

    /// <summary>
    /// For every scene id it creates the player's child and, when a guest record exists, places
    /// them. The main player goes to entry point 0, and others go to their stored position raised
    /// by 0.01 with a yaw-only rotation of RoleOrient degrees about the up axis. Players without a
    /// guest record are not placed or restyled.
    /// </summary>
    public void PlayerEnterScene(bool bNewStyle)
    {
        var list = AmusementData.ListIDs;
        for (int i = 0, iCount = list.Count; i < iCount; i++)
        {
            var player = AmusementData.GetAmusementPlayerById(list[i]);
            var transform = player.cachedTransform;

            Vector3 vOldPosition = Vector3.zero;
            float orient = 0f;

            ChildManager.CreatNewChild(player);
            var guest = AmusementData.GetAmusementGuestById(player.RoleAttr.RoleID);
            if (guest != null)
            {
                if (CommonLogicData.IsMainPlayer(player.RoleAttr.RoleID))//进入场景时设置朝向
                {
                    transform.position = m_NewPlayerPos[0].position;
                    transform.rotation = m_NewPlayerPos[0].rotation;
                }
                else
                {
                    vOldPosition = player.RoleAttr.RolePosition;
                    vOldPosition.y += 0.01f;
                    orient = player.RoleAttr.RoleOrient;

                    transform.position = vOldPosition;
                    transform.rotation = Quaternion.Euler(Vector3.up * orient);
                }
                if (bNewStyle)
                {
                    player.CurrentStyle = PlayerStyleType.Amusement;
                }
            }
        }
    }

    /// <summary>
    /// Every new player is placed at entry point 0 and given the amusement style, whoever they are.
    /// </summary>
    public override void NewPlayerEnter(PlayerBase player)
    {
        if (player != null)
        {
            var trans = player.cachedTransform;
            trans.position = m_NewPlayerPos[0].position;
            trans.rotation = m_NewPlayerPos[0].rotation;
            player.CurrentStyle = PlayerStyleType.Amusement;
        }
    }
    
    // 获取  对应 场景事件或交通工具的下船点
    public override Transform GetCurDockTrans(AmusementEvent eventType)
    {
        ISceneEventHandle eventHandle = null;
        if ((m_AmusementEventHandleDic != null) && m_AmusementEventHandleDic.ContainsKey(eventType))
        {
            eventHandle = m_AmusementEventHandleDic[eventType];
        }
        ISceneTransport transportEvent = eventHandle as ISceneTransport;
        if (transportEvent == null && IsIsTransport(eventType))
        {
            eventHandle = GetSceneEventHandle(eventType);
            if (eventHandle is ISceneTransport)
            {
                transportEvent = eventHandle as ISceneTransport;
            }
        }
        return transportEvent == null ? null : transportEvent.GetCurrentDockTran();
    }

    // 获取 海上点
    public override void SetPlayerToOcean(Vector3 playerPos)
    {
        // Acts only when the scene has an OceanExp event item, creating the undersea boat handler
        // if it is not cached yet.
        if (CommonLogicData.CurrentSceneBehaviour.GetSceneEventItemByID((int)EventTrigger.OceanExp) != null)
        {
            SceneEvent_UnderseaBoat eventHandle = GetSceneEventHandle(AmusementEvent.UnderseaBoat) as SceneEvent_UnderseaBoat;
            if (eventHandle != null)
            {
                eventHandle.SetOcean(playerPos);
            }
        }
    }

    /// <summary>
    /// All players are placed in one frame, and the coroutine then yields once.
    /// </summary>
    public override IEnumerator IEPlayerEnterScene(bool bNewStyle)
    {
        // 临时调整为不分帧
        PlayerEnterScene(bNewStyle);
        yield return null;
    }

    // 显示拍照模式
    public void ShowPhotoMode(bool isShow)
    {
        if (m_SpringCameraControl != null)
        {
            m_SpringCameraControl.gameObject.SetActive(!isShow);
        }
        if (m_PhotoModeCamera != null)
        {
            m_PhotoModeCamera.gameObject.SetActive(isShow);
            if (m_SceneCamera != null)
            {
                m_PhotoModeCamera.transform.position = m_SceneCamera.transform.position;
                m_PhotoModeCamera.transform.rotation = m_SceneCamera.transform.rotation;
            }
        }
        if (m_SceneCamera != null)
        {
            if (isShow)
            {
                m_SceneCamera.cullingMask = m_SceneCullingMask & ~m_PhotoModeCullingMask;
            }
            else
            {
                m_SceneCamera.cullingMask = m_SceneCullingMask;
            }
        }
    }

    /// <summary>
    /// The public call and the server refresh message both end in RefreshModelPoint.
    /// </summary>
    public void  RefreshPickUpItem()
    {
        RefreshModelPoint();
    }

    void OnPickUpItemRefreshInfo(GameMsgBase Msg)
    {
        RefreshModelPoint();
    }

    /// <summary>
    /// Only these two events count as transports for dock lookup in GetCurDockTrans.
    /// </summary>
    bool IsIsTransport(AmusementEvent eventType)
    {
        return eventType == AmusementEvent.MiniTrain || eventType == AmusementEvent.UnderseaBoat;
    }
}
