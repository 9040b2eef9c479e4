/*
 * Lets a vehicle owner pick players in the current scene to invite aboard, and lets an invited
 * player accept or decline before a countdown runs out. Vehicle_InviteWnd builds FriendInfo
 * entries from the scene's players and hands them to Vehicle_InviteList. That list fills pooled
 * Vehicle_InviteItem rows. Each row's checkbox callbacks add or remove its role ID in the window's
 * pending list, and the invite button sends that list to the server. Vehicle_ReceiveWnd shows an
 * incoming VehicleInviteInfo, counts down from 30 seconds, and sends an accept or decline reply on
 * confirm, cancel or timeout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Wedding;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Friend;
using LoveDance.Client.Network.Room;
using LoveDance.Client.Network.Vehicle;

//-----------------------------------------------------------------
//UI_WndVehicleInviteWnd
//-----------------------------------------------------------------
// 线路功能的邀请界面
//-----------------------------------------------------------------

public class Vehicle_InviteItem : DragpanelItem
{
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UISprite m_SpriteBoy;
    [SerializeField]
    private UISprite m_SpriteGirl;
    [SerializeField]
    private UIMultiCheckbox m_CheckBox;

    /// <summary>
    /// Window that receives this row's check and uncheck events. It is set in SetInviteItem, so
    /// until then the callbacks do nothing because of their null checks.
    /// </summary>
    private Vehicle_InviteWnd m_Control;
    private uint m_nRoleID;

    public void SetInviteItem(FriendInfo info, Vehicle_InviteWnd control, Transform trans, int multiCount)
    {
        m_Control = control;
        m_nRoleID = info.m_nRoleID;
        m_LabelName.text = info.m_strRoleName;

        // A sex value of 1 shows the boy sprite and any other value shows the girl sprite.
        // GetInviteList writes 1 for boys and 2 for everyone else.
        bool boy = ((info.m_nSex == 1) ? true : false);
        m_SpriteBoy.gameObject.SetActive(boy);
        m_SpriteGirl.gameObject.SetActive(!boy);

        // A pooled row can still be checked from its previous use. It is detached from its radio
        // root before the check is cleared, and then attached to the new list root.
        if (m_CheckBox.isChecked)
        {
            m_CheckBox.radioButtonRoot = null;
            m_CheckBox.CheckedInstantly = false;
        }
        // multiCount is passed through unchanged; InitInviteList passes the number of rows.
        m_CheckBox.radioButtonRoot = trans;
        m_CheckBox.radioMultiCount = multiCount;
    }

    #region 复选框回调
    /// <summary>
    /// Adds this row's role ID to the window's pending list. A repeated check does not add it
    /// twice.
    /// </summary>
    private void OnCheckInvite(GameObject go)
    {
        if (m_Control != null)
        {
            m_Control.RequestInvite(m_nRoleID);
        }
    }

    /// <summary>
    /// Removes this row's role ID from the pending list. An ID that is not in the list is left as
    /// is.
    /// </summary>
    private void OnCheckCancel(GameObject go)
    {
        if (m_Control != null)
        {
            m_Control.RequestCancelInvite(m_nRoleID);
        }
        
    }    
    #endregion
}


public class Vehicle_InviteList : MonoBehaviour
{
    [SerializeField]
    private Vehicle_InviteWnd m_Control;
    [SerializeField]
    private UIDraggablePanel m_DragPanel;
    [SerializeField]
    private UISimpleGrid m_SimpleGrid;
    [SerializeField]
    private GameObject m_GoPrefab;

    /// <summary>
    /// The cache is created on the first SetInviteList call, and later calls reset and reuse it.
    /// </summary>
    private DragpanelItemCache<Vehicle_InviteItem> m_ItemCache;
    [SerializeField]
    private Vector3 m_VectShifting = Vector3.zero;

    public void SetInviteList(List<FriendInfo> inviteList, int multiCount)
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<Vehicle_InviteItem>(m_GoPrefab, m_SimpleGrid, m_VectShifting);
        }

        // After the reset, any row in ItemList that is still checked is unchecked, so refilled
        // rows do not start out selected.
        m_ItemCache.ResetCache();
        for (int i = 0; i < m_ItemCache.ItemList.Count; ++i)
        {
            Vehicle_InviteItem item = m_ItemCache.ItemList[i];
            if (null == item)
            {
                continue;
            }
            UIMultiCheckbox multiCheck = item.GetComponent<UIMultiCheckbox>();
            if (multiCheck != null && multiCheck.isChecked)
            {
                multiCheck.CheckedInstantly = false;
            }
        }
        
        // Null entries are skipped, so fewer rows can be filled than multiCount counts.
        for (int i = 0; i < inviteList.Count; ++i)
        {
            FriendInfo info = inviteList[i];
            if (info != null)
            {
                Vehicle_InviteItem item =  m_ItemCache.OccupyItem();
                if (item != null)
                {
                    item.SetInviteItem(info, m_Control, this.transform, multiCount);
                }
                
            }
        }

        // Scrolls the panel back to its start after the rows change.
        m_DragPanel.ResetPosition();
    }

    /// <summary>
    /// Called from OnHideWnd, so the rows are reset whenever the window closes.
    /// </summary>
    public void ClearInviteList()
    {
        if (m_ItemCache != null)
        {
            m_ItemCache.ResetCache();
        }
    }
}

public class Vehicle_InviteWnd : UIWnd
{
    [SerializeField]
    private Vehicle_InviteList m_InviteList;
    /// <summary>
    /// Scene taken from ExData on show. It picks the player source in GetInviteList and is sent as
    /// the invite's scene ID. If ExData is null, the value from the previous show is kept.
    /// </summary>
    private SceneMove m_SceneID;
    /// <summary>
    /// Cleared on every show, filled by the row callbacks, and read by OnClickInviteBtn.
    /// </summary>
    private List<uint> m_ListRoleID = new List<uint>();    // 待邀请的角色id列表

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_vehicleinvite;
        }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        if (wndData != null && wndData.ExData != null)
        {
            // Unboxes ExData, which must hold a SceneMove value or the cast throws.
            m_SceneID = (SceneMove)wndData.ExData;
        }
        // Cleared before the rows are rebuilt, so selections from an earlier show are not sent.
        m_ListRoleID.Clear();

        InitInviteList();
    }

    public override void OnHideWnd()
    {
        m_InviteList.ClearInviteList();

        base.OnHideWnd();
    }

    public void RequestInvite(uint roleID)
    {
        // Keeps the IDs unique. Checking role 5 twice leaves a single 5 in the list.
        if (!m_ListRoleID.Contains(roleID))
        {
            m_ListRoleID.Add(roleID);
        }
    }

    public void RequestCancelInvite(uint roleID)
    {
        if (m_ListRoleID.Contains(roleID))
        {
            m_ListRoleID.Remove(roleID);
        }
    }

    private void Start()
    {
        // Listens for vehicle state syncs for every role. OnSyncVehicleState filters them down to
        // the main player.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SYNC_HorseDataNew, OnSyncVehicleState);
    }

    // 同步角色载具信息 m_dwData为0时玩家下载具
    private void OnSyncVehicleState(GameMsgBase msg)
    {
        GameMsg_S2C_SyncPlayerVehicleState _msg = msg as GameMsg_S2C_SyncPlayerVehicleState;
        if (_msg != null)
        {
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            // Acts only when the sync is about the main player and carries vehicle ID 0. Syncs
            // about other players, or with a nonzero vehicle, leave the window open.
            if (mainPlayer != null && mainPlayer.RoleAttr != null &&
                mainPlayer.RoleAttr.RoleID == _msg.m_nRoleID && _msg.m_nVehicleID == 0)
            {
                this.OnClickCloseBtn(); // 玩家自己下线，关闭此界面
            }
        }
    }    

    private void InitInviteList()
    {
        List<FriendInfo> inviteList = GetInviteList();
        // multiCount is the row count, for example 4 for four other players in the room.
        m_InviteList.SetInviteList(inviteList, inviteList.Count);
    }

    /// <summary>
    /// Picks the player list by scene. Amusement looks up each ID in AmusementData.ListIDs, and a
    /// lookup can give null, which the loop below skips. WeddingOut uses the wedding players.
    /// CommonRoom, MagicClamp and Fairyland use the room players.
    /// </summary>
    private List<FriendInfo> GetInviteList()
    {
        List<FriendInfo> friendInfoList = new List<FriendInfo>();
        List<PlayerBase> sceneList = null;
        if (m_SceneID == SceneMove.Amusement)        // 小游乐园
        {
            List<uint> roleIDList = AmusementData.ListIDs;
            sceneList = new List<PlayerBase>();
            for (int i = 0; i < roleIDList.Count; ++i)
            {
                sceneList.Add(AmusementData.GetAmusementPlayerById(roleIDList[i]));
            }
        }
        else if (m_SceneID == SceneMove.WeddingOut)   // 出门仪式
        {
            sceneList = MyWeddingRoomData.m_WeddingPlayer;
        }
        else if (m_SceneID == SceneMove.CommonRoom || m_SceneID == SceneMove.MagicClamp || m_SceneID == SceneMove.Fairyland)    // 房间
        {
            sceneList = RoomData.RoomPlayers;
        }

        for (int i = 0; i < sceneList.Count; ++i)
        {
            PlayerBase playerBase = sceneList[i];
            // Skips null players, players without attributes, and the main player, so the list
            // holds only other players.
            if (playerBase != null && playerBase.RoleAttr != null
                && !CommonLogicData.IsMainPlayer(playerBase.RoleAttr.RoleID))
            {
                FriendInfo info = new FriendInfo();
                info.m_nRoleID = playerBase.RoleAttr.RoleID;
                info.m_strRoleName = playerBase.RoleAttr.RoleName;
                info.m_nLev = playerBase.RoleAttr.Level;
                // Encodes sex as 1 for boys and 2 for girls, matching the test in SetInviteItem.
                info.m_nSex = playerBase.RoleAttr.IsBoy ? ((byte)1) : ((byte)2);

                friendInfoList.Add(info);
            }
        }

        return friendInfoList;
    }

    #region 按钮响应
    void OnClickCloseBtn()
    {
        UIMgr.CloseUI(this);
    }

    void OnClickInviteBtn()
    {
        // With nothing selected, a tips box is shown instead of sending a request.
        if (m_ListRoleID.Count > 0)
        {
            GameMsg_C2S_InviteCarpoolVehicle msg = new GameMsg_C2S_InviteCarpoolVehicle();
            // Assigns the window's own list object, not a copy. OnShowWnd clears this same list on
            // the next show.
            msg.m_ListRoleID = m_ListRoleID;
            msg.m_nSceneID = (ushort)m_SceneID;
            NetworkMgr.SendMsg(msg);

            // The window closes once the invite is sent.
            this.OnClickCloseBtn();
        }
        else
        {
            string content = SystemTips.GetTipsContent("Vehicle_InviteNone");
            TipsBoxMgr.ShowOKTipsBox(content, null);
        }
    }
    
    #endregion
}

public class Vehicle_ReceiveWnd : UIWnd
{
    [SerializeField]
    private UILabel m_LabelPlayerName;
    [SerializeField]
    private UILabel m_LabelVehicleName;
    [SerializeField]
    private UILabel m_LabelCountDown;

    /// <summary>
    /// Invite taken from ExData. If it is null, the labels are not set and AnswerInvite sends
    /// nothing.
    /// </summary>
    private VehicleInviteInfo m_InviteInfo;
    /// <summary>
    /// Seconds left to answer. InitInviteInfo sets it back to 30 on each show that has invite info.
    /// </summary>
    private float m_fCountDownTime = 30f;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_vehiclereceive;
        }
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        if (wndData != null && wndData.ExData != null)
        {
            m_InviteInfo = (VehicleInviteInfo)wndData.ExData;
        }
        this.InitInviteInfo();
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

    /// <summary>
    /// The time is decreased every frame, but the label and the timeout check only run on frames
    /// whose count is divisible by 15.
    /// </summary>
    void Update()
    {
        m_fCountDownTime -= Time.deltaTime;
        if (Time.frameCount % 15 == 0)
        {
            SetCountDown(m_fCountDownTime);
        }
    }

    private void InitInviteInfo()
    {
        if (m_InviteInfo != null)
        {
            m_LabelPlayerName.text = m_InviteInfo.m_strInviteName;

            string vehicleName = string.Empty;
            VehicleInfo vehicleInfo = StaticData.VehicleMgr.GetVehicleInfoByID(m_InviteInfo.m_nVehicleID);
            if (vehicleInfo != null)
            {
                vehicleName = vehicleInfo.m_strVehicleName;
            }
            m_LabelVehicleName.text = SystemTips.GetTipsContent("Vehicle_InviteTips", string.Empty, vehicleName);

            m_fCountDownTime = 30f;
        }
    }

    private void SetCountDown(float cdTime)
    {
        // The value is truncated and then 1 is added, so 29.4 shows 30 and 0.3 shows 1. Because
        // the cast truncates toward zero, -1.5 gives 0, and the else branch is reached only once
        // cdTime falls to -2.
        int CDTime = (int)cdTime + 1;
        if (CDTime >= 0)
        {
            // D2 pads the count to two digits, so 5 shows as "05".
            m_LabelCountDown.text = SystemTips.GetTipsContent("Vehicle_InviteCD", string.Empty, CDTime.ToString("D2"));
        }
        else
        {
            m_LabelCountDown.text = SystemTips.GetTipsContent("Vehicle_InviteCD", string.Empty, "00");

            // A timeout counts as a decline: the reply is sent first, then the window hides.
            AnswerInvite(false);

            UIMgr.HideUI(UIID);
        }
    }

    /// <summary>
    /// Sends the reply using the inviter, vehicle and scene stored from the invite. Nothing is sent
    /// without invite info.
    /// </summary>
    private void AnswerInvite(bool agree)
    {
        if (m_InviteInfo != null)
        {
            GameMsg_C2S_ReplyCarpoolVehicle msg = new GameMsg_C2S_ReplyCarpoolVehicle();
            msg.m_bAccept = agree;
            msg.m_nInviterID = m_InviteInfo.m_nInviteID;
            msg.m_nVehicleID = m_InviteInfo.m_nVehicleID;
            msg.m_nSceneID = m_InviteInfo.m_nSceneID;
            NetworkMgr.SendMsg(msg);
        }
    }

    #region 按钮响应
    void OnClickCancelBtn()
    {
        AnswerInvite(false);

        UIMgr.HideUI(UIID);
    }

    void OnClickConfirmBtn()
    {
        // Before accepting, auto-walk is stopped, along with any amusement pose and photo mode.
        PlayerBase player = CommonLogicData.MainPlayer; // 停止自动行走及挂机行为
        if (player != null && player.MovementMotor != null)
        {
            player.MovementMotor.StopAutoMove();
        }
        if (AmusementData.m_MePoseID != 0)
        {
            AmusementMgr.RequestStopPose();
        }
        if (AmusementData.IsPhotoMode)
        {
            AmusementMgr.ShowPhotoMode(false);
        }

        // The accept reply is sent only after those player states are stopped.
        AnswerInvite(true);

        UIMgr.HideUI(UIID);
    }

    /// <summary>
    /// Opens the inviter's info card; it does nothing without invite info.
    /// </summary>
    void OnClickInfoBtn()
    {
        if (m_InviteInfo != null)
        {
            MainLogic.RequestViewInfocard(m_InviteInfo.m_nInviteID);    // 查看玩家资料
        }
    }
    #endregion
}
