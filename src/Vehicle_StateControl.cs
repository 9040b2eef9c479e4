/*
 * Drives a scene HUD's vehicle buttons from client vehicle state and server replies.
 * InitVehicleState sets the layout for a player who is not on a vehicle. CheckVehicleState
 * switches between the owner layout (cancel and invite) and the passenger layout (leave), and it
 * re-runs on every use, cancel or sync message. Button handlers send cancel requests, open the
 * call and invite windows with SceneID, and send child mount requests.
 * ChildData.LastMountOnChildID records the mounted child, or 0 for none.
 */
using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Vehicle;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Vehicle;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Vehicle;

//-----------------------------------------------------------------
//UI_VehicleStateControl
//-----------------------------------------------------------------
// 线路运行状态控制
//-----------------------------------------------------------------

public class Vehicle_StateControl : NetMonoBehaviour
{
    /// <summary>
    /// Set in the inspector. It is sent as the scene ID in requests and passed to the call and
    /// invite windows.
    /// </summary>
    [SerializeField]
    private SceneMove m_SceneID;
    [SerializeField]
    private UIImageButton m_BtnCallVehicle;
    [SerializeField]
    private UIImageButton m_BtnCancelVehicle;
    [SerializeField]
    private UIImageButton m_BtnInvite;
    [SerializeField]
    private UIImageButton m_BtnLeave;
    [SerializeField]
    private UIImageButton m_BtnChildOnVehicle;
    [SerializeField]
    private UIImageButton m_BtnChildOffVehicle;
    [SerializeField]
    private bool m_bCanUseVehicle;   // 能否使用载具
    [SerializeField]
    private bool m_bCanInvite;       // 能否邀请功能
    [SerializeField]
    private GameObject m_GoForbidFly;   // 禁止飞行沙漏sprite节点
    [SerializeField]
    private UISprite m_SpriteForbid;
    [SerializeField]
    private Glob_FlyStateControl m_FlyControl;

    #region 属性
    public SceneMove SceneID
    {
        get { return m_SceneID; }
        set { m_SceneID = value; }
    }

    #endregion

    public void InitVehicleState()    // 在未上载具状态下初始化各按钮状态
    {
        // Only the call button depends on m_bCanUseVehicle. All other vehicle buttons are hidden,
        // and the flight control is shown again.
        if (m_bCanUseVehicle)
        {
            m_BtnCallVehicle.gameObject.SetActive(true);
        }
        else
        {
            m_BtnCallVehicle.gameObject.SetActive(false);
        }
        
        m_BtnCancelVehicle.gameObject.SetActive(false);
        m_BtnInvite.gameObject.SetActive(false);
        m_BtnLeave.gameObject.SetActive(false);
        UIUtils.SetActive<UIImageButton>(m_BtnChildOnVehicle, false);
        UIUtils.SetActive<UIImageButton>(m_BtnChildOffVehicle, false);

        if (m_GoForbidFly != null)
        {
            m_GoForbidFly.SetActive(false);  // 沙漏图片节点
        }

        if (m_FlyControl != null)
        {
            m_FlyControl.gameObject.SetActive(true);    // 恢复飞行设置
        }
    }

    public void CheckVehicleState()   // 在上载具状态下检查各按钮状态
    {
        if (VehicleData.IsOnVehicle)
        {
            m_BtnCallVehicle.gameObject.SetActive(false);

            // The owner gets cancel and invite. A passenger gets only the leave button.
            if (VehicleData.IsMyVehicle)
            {
                m_BtnCancelVehicle.gameObject.SetActive(true);
                m_BtnLeave.gameObject.SetActive(false);

                // The invite button is shown only when the serialized flag and CheckCanInvite are
                // both true and child mounting is not allowed. When child mounting is allowed,
                // this method leaves the invite button as it is, and OnGetUseVehicleRes hides it.
                bool isCanInvite = VehicleData.CheckCanInvite();
                bool showInvite = m_bCanInvite && isCanInvite;   // 当前固定可邀请功能且邀请人数不为0
                bool bCanOnChild = VehicleData.CheckCanOnChild();
                if (!bCanOnChild && showInvite)
                {
                    m_BtnInvite.gameObject.SetActive(true);    // 当角色上载具且有带宝宝上载具的权限时探索轨道才隐藏邀请功能
                    UIUtils.SetActive<UIImageButton>(m_BtnChildOnVehicle, false);
                }
                // Greys out the invite button when CheckHaveSpace reports no free seat.
                if (showInvite)
                {
                    bool bHaveSpace = VehicleData.CheckHaveSpace();
                    m_BtnInvite.isEnabled = bHaveSpace;// 不可邀请置灰
                }
            }
            else
            {
                m_BtnCancelVehicle.gameObject.SetActive(false);
                m_BtnInvite.gameObject.SetActive(false);
                m_BtnLeave.gameObject.SetActive(true);
            }

            // The hourglass node shows whenever the player is on a vehicle. Its inner forbid
            // sprite is hidden while the player is flying and shown otherwise.
            if (m_GoForbidFly != null)
            {
                m_GoForbidFly.SetActive(true);
                PlayerBase player = CommonLogicData.MainPlayer;
                if (player != null && m_SpriteForbid != null)
                {
                    if (player.PlayerMoveType == PlayerMoveType.Fly)
                    {
                        m_SpriteForbid.gameObject.SetActive(false);
                    }
                    else
                    {
                        m_SpriteForbid.gameObject.SetActive(true);
                    }
                }
            }

            if (m_FlyControl != null)
            {
                m_FlyControl.gameObject.SetActive(false);   // 载具探索状态禁用飞行
            }
        }
        else
        {
            // Not on a vehicle, so the buttons fall back to the initial layout.
            this.InitVehicleState();
        }
    }

    #region MonoBehaviour函数
    
    /// <summary>
    /// Every handler calls CheckVehicleState, which reads VehicleData, so the same refresh runs for
    /// use, cancel and sync replies.
    /// </summary>
    void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestUseVehicleRes, OnGetUseVehicleRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestCancelVehicleRes, OnGetCancelVehicleRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SYNC_HorseDataNew, OnSyncVehicleState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildOnOrOffVehicleRes, OnGetChildOnOrOffRes);
    }
    #endregion

    /// <summary>
    /// Subscribes before RefreshVehicleState runs. OnDisable unsubscribes, so the listener is
    /// active only while the component is enabled.
    /// </summary>
    protected override void OnEnable()
    {
        Messenger.AddListener("CHILDROOM_USEPROPS", OnRestVehicle);
        this.RefreshVehicleState();
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        Messenger.RemoveListener("CHILDROOM_USEPROPS", OnRestVehicle);
        base.OnDisable();
    }

    // 总闸线路信息结果
    private void OnGetUseVehicleRes(GameMsgBase msg)
    {
        GameMsg_S2C_RequestUseVehicleRes _msg = msg as GameMsg_S2C_RequestUseVehicleRes;
        // Only error type 0 updates the buttons; any other value is ignored here.
        if (_msg != null && _msg.m_nErrorType == 0)
        {
            // Runs the general check first, then overrides the invite and child buttons for child
            // mounting.
            this.CheckVehicleState();
            bool bCanOnChild = VehicleData.CheckCanOnChild();
            if (bCanOnChild)
            {
                m_BtnInvite.gameObject.SetActive(false);    // 当角色上载具且有带宝宝上载具的权限时探索轨道才隐藏邀请功能
                UIUtils.SetActive<UIImageButton>(m_BtnChildOnVehicle, true);
            }
            // In the Amusement scene only, a child already brought out is mounted right after the
            // player gets on.
            if (bCanOnChild && ChildData.CurBringOutChildAttr != null && SceneID == SceneMove.Amusement)
            {
                this.OnClickChildOnBtn();   // 透支载具坐骑站上宝宝
            }
        }
    }

    // 总闸取消载具信息结果
    private void OnGetCancelVehicleRes(GameMsgBase msg)
    {
        GameMsg_S2C_RequestCancelVehicleRes _msg = msg as GameMsg_S2C_RequestCancelVehicleRes;
        if (_msg != null && _msg.m_nErrorType == 0)
        {
            this.CheckVehicleState();
        }
    }

    // 同步角色载具信息 m_dwData为0时玩家下载具
    private void OnSyncVehicleState(GameMsgBase msg)
    {
        GameMsg_S2C_SyncPlayerVehicleState _msg = msg as GameMsg_S2C_SyncPlayerVehicleState;
        if (_msg != null)
        {
            // Every role's sync triggers a re-check, since the button state comes from
            // VehicleData, not from the message.
            this.CheckVehicleState();
        }
    }

    #region 按钮响应

    // 点击召唤载具按钮
    void OnClickCallVehicleBtn()
    {
        PlayerBase player = CommonLogicData.MainPlayer; // 停止自动行走行为
        if (player != null && player.MovementMotor != null)
        {
            player.MovementMotor.StopAutoMove();
        }
        // The pose is stopped only in the Amusement scene.
        if (m_SceneID == SceneMove.Amusement && AmusementData.m_MePoseID != 0)
        {
            AmusementMgr.RequestStopPose();
        }

        // The scene is passed as ExData to the vehicle window.
        UIMgr.ShowUISync(UIFlag.ui_vehicle, m_SceneID);
    }

    // 点击取消载具按钮
    void OnClickCancelVehicleBtn()
    {
        GameMsg_C2S_RequestCancelVehicle msg = new GameMsg_C2S_RequestCancelVehicle();
        msg.m_nSceneID = (ushort)m_SceneID;
        NetworkMgr.SendMsg(msg);
    }

    private void OnRestVehicle() // 该函数挂载在道具和材料按钮即小宝宝页面下先降骑
    {
        PlayerBase player = CommonLogicData.MainPlayer;
        // Sends a cancel only when the main player's VehicleID is nonzero.
        if (player != null && player.RoleAttr != null && player.RoleAttr.VehicleID != 0)
        {
            this.OnClickCancelVehicleBtn();
        }
    }

    // 点击呼叫功能按钮
    void OnClickInviteBtn()
    {
        // Passes the scene as ExData, which Vehicle_InviteWnd uses to choose its player list.
        UIMgr.ShowUISync(UIFlag.ui_vehicleinvite, m_SceneID);
    }

    // 携带宝宝上下线
    void SendChildOnOrOffMsg(ChildMountHorseType type)
    {
        // The message is filled inside the delegate. An unknown vehicle gives item type 0. The
        // child ID comes from the child currently brought out, or else from LastMountOnChildID.
        MsgSender.SendMsg<GameMsg_C2S_ChildOnOrOffVehicle>(delegate(GameMsg_C2S_ChildOnOrOffVehicle msg)
        {
            VehicleInfo vehicleInfo = StaticData.VehicleMgr.GetVehicleInfoByID(VehicleData.CurVehicleID);
            // The scene is cast to byte here, while the cancel request uses ushort.
            msg.m_nSceneID = (byte)SceneID;
            msg.m_nVehicleItemID = (vehicleInfo != null) ? vehicleInfo.m_nVehicleItemType : 0;
            msg.m_nChildID = (ChildData.CurBringOutChildAttr != null) ?
                ChildData.CurBringOutChildAttr.ChildID : ChildData.LastMountOnChildID;
            msg.m_nType = type;
        }, new GameMsgType[] { GameMsgType.MSG_S2C_ChildOnOrOffVehicleRes });
    }

    // 宝宝上下载具返回
    private void OnGetChildOnOrOffRes(GameMsgBase msg)
    {
        GameMsg_S2C_ChildOnOrOffVehicleRes _msg = msg as GameMsg_S2C_ChildOnOrOffVehicleRes;
        if (_msg != null && _msg.m_nErrorType != 0)
        {
            // A nonzero error selects its tip by appending the code, so error 3 reads
            // "Vehicle_Child_Error_3".
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Vehicle_Child_Error_" + _msg.m_nErrorType), null);
        }
    }

    // 刷新载具状态显示
    private void RefreshVehicleState()
    {
        bool bCanOnChild = VehicleData.CheckCanOnChild();
        // If child mounting is allowed but no child is recorded as mounted, an off request is
        // sent.
        if (bCanOnChild && ChildData.LastMountOnChildID == 0)
        {
            this.OnClickChildOffBtn();   // 坐骑强制宝宝下线
        }
    }

    // 点击带宝宝上载具
    void OnClickChildOnBtn()
    {
        if (ChildData.CurBringOutChildAttr != null)
        {
            // The buttons swap before the server replies, and the child ID is recorded before
            // sending.
            UIUtils.SetActive<UIImageButton>(m_BtnChildOnVehicle, false);
            UIUtils.SetActive<UIImageButton>(m_BtnChildOffVehicle, true);
            ChildData.LastMountOnChildID = ChildData.CurBringOutChildAttr.ChildID;
            this.SendChildOnOrOffMsg(ChildMountHorseType.MountTypeOn);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Vehicle_CanNot_OnChild"), null);
        }
    }

    // 点击把宝宝赶下载具
    void OnClickChildOffBtn()
    {
        UIUtils.SetActive<UIImageButton>(m_BtnChildOnVehicle, true);
        UIUtils.SetActive<UIImageButton>(m_BtnChildOffVehicle, false);
        // Cleared before sending. If no child is brought out, the request then carries child ID 0.
        ChildData.LastMountOnChildID = 0;
        this.SendChildOnOrOffMsg(ChildMountHorseType.MountTypeOff);
    }

    // 点击离开按钮
    void OnClickLeaveBtn()
    {
        // A passenger leaves with the same cancel request the owner's cancel button sends.
        GameMsg_C2S_RequestCancelVehicle msg = new GameMsg_C2S_RequestCancelVehicle();
        msg.m_nSceneID = (ushort)m_SceneID;
        NetworkMgr.SendMsg(msg);
    }
    #endregion
}
