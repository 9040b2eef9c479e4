/*
 * Runs the flow by which the main player and another player in the amusement scene perform a
 * paired interaction action. A click event on another player opens the action picker, and server
 * replies then move the flow through choosing, waiting, walking over and playing. Each playing
 * animation, including ones between other players, is tracked as an InteractInfo in
 * m_InteractInfoList. While the flow waits, m_IsAutoSwitchStatus and m_IdleStateTime form a
 * countdown that OnUpdate ticks down; when it runs out, the UI is restored and an end-interaction
 * message is sent. InitWnd must run before any start or sync message arrives, because those
 * handlers add to the list InitWnd creates without checking it for null.
 */
using UnityEngine;
using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Network;
using LoveDance.Client.Logic;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Common;
using System.Collections.Generic;

using LoveDance.Client.Data;
using LoveDance.Client.Network.Vehicle;
using LoveDance.Client.Logic.Vehicle;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.CoupleCloth;

public class AmusementUI_InteractMainCtrl : MonoBehaviour
{
    //动作界面
    [SerializeField]
    private AmusementUI_InteractionCtrl m_InteractionCtrl;
    //倒计时界面
    [SerializeField]
    private CreatePrefab m_PrefabAutoPathing;
    [SerializeField]
    private CreatePrefab m_PrefabInteractAccept;
    //允许等待时间
    [SerializeField]
    private float m_IdleTime = 4.5f;
    //驾驶
    [SerializeField]
    private Vehicle_StateControl m_VehicleControl;
    //离机
    [SerializeField]
    private GameObject m_OffDeviceUI;
    private AmusementUI_Control m_AmusementUI_Ctrl;

    
    //倒计时
    private AutoPathing m_AutoPathingCtrl;
    //UI邀请框
    private AmusementUI_InteractAccept m_InteractAccept;


    /// <summary>
    /// True only while the wait countdown runs. It is cleared when the timer expires, when the walk
    /// finishes, and by the start, sync and refusal replies.
    /// </summary>
    private bool m_IsAutoSwitchStatus;
    private float m_IdleStateTime;
    /// <summary>
    /// Set when our own invitation is accepted. OnStartInteractRes reads it to decide which role
    /// the main player holds, then clears it.
    /// </summary>
    private bool m_IsInteractSender;
    /// <summary>
    /// Every interaction animation currently playing in the scene, not only the main player's own.
    /// </summary>
    private List<InteractInfo> m_InteractInfoList;
    /// <summary>
    /// True while the main player takes part in a playing animation. FinishAniPlay consumes it to
    /// restore the UI once.
    /// </summary>
    private bool m_IsOwnPlayingAni;
    /// <summary>
    /// Created from its prefab on first access, so callers never see null as long as the prefab
    /// reference is set.
    /// </summary>
    public AutoPathing AutoPathingInstance
    {
        get
        {
            if (m_AutoPathingCtrl == null)
            {
                m_AutoPathingCtrl = m_PrefabAutoPathing.CreateItemPrefab<AutoPathing>();
            }
            return m_AutoPathingCtrl;
        }
    }
    public AmusementUI_InteractAccept InteractAccept
    {
        get
        {
            if(m_InteractAccept == null)
            {
                m_InteractAccept = m_PrefabInteractAccept.CreateItemPrefab<AmusementUI_InteractAccept>();
            }
            return m_InteractAccept;
        }
    }

    public bool IsOwnPlayingInteractAni
    {
        get
        {
            return m_IsOwnPlayingAni;
        }
    }

    /// <summary>
    /// The click subscription lives only while this component is enabled, so clicks on players are
    /// ignored while it is disabled.
    /// </summary>
    void OnEnable()
    {
        Messenger<uint>.AddListener("AMUSEMENT_INTERACT_PLAYER_EVT", OnClickPlayer);
    }
    void OnDisable()
    {
        Messenger<uint>.RemoveListener("AMUSEMENT_INTERACT_PLAYER_EVT", OnClickPlayer);
    }

    public void OpenInteractUI(AmusementPlayer amusementPlayer)
    {
        m_InteractionCtrl.InitUIView(amusementPlayer);
    }

    public void InitWnd() 
	{
        m_InteractionCtrl.gameObject.SetActive(false);
        m_InteractInfoList = new List<InteractInfo>();
	}
    /// <summary>
    /// Registers the six server replies that drive the flow. The observer passed in decides when
    /// they are dispatched.
    /// </summary>
    public void OnStart(NetMsgObserver netObserver)
    {
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChooseRes, OnChooseInteractActionRes);
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InteractRequest, OnInteractRequestRes);
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AgreeInteractRequset, OnSelfInteractRequest);
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_StartInteractResult, OnStartInteractRes);
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SYNC_HorseDataNew, OnSyncVehicleState);
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncOtherStartInteract, OnSyncOtherStartInteract);
    }
    /// <summary>
    /// Example: with m_IdleTime 4.5 and a deltaTime of 0.02 each frame, the timer reaches zero
    /// after about 225 frames, then sends the end request exactly once because the flag is cleared.
    /// </summary>
    public void OnUpdate(float deltaTime)
    {
        if(m_IsAutoSwitchStatus)
        {
            m_IdleStateTime -= deltaTime;
            if (m_IdleStateTime <= 0)
            {
                RevertUIToDefault();
                m_IsAutoSwitchStatus = false;
                AmusementMsgSender.SendEndInteractRequestMsg();
            }
        }
        if (m_InteractInfoList != null)
        {
            for (int i = 0; i < m_InteractInfoList.Count; i++)
            {
                // Each tracked interaction is advanced by the frame delta and is handed the
                // end-request sender as its callback.
                m_InteractInfoList[i].OnUpdate(deltaTime, AmusementMsgSender.SendEndInteractRequestMsg);
            }
        }
    }
    /// <summary>
    /// Server answer to our own choice of action. Result 0 hides the vehicle controls and starts
    /// the wait. Any other code picks a tip by suffix, for example result 3 reads
    /// "Amusement_ChooseInteractActionRes_3".
    /// </summary>
    private void OnChooseInteractActionRes(GameMsgBase msg)
    {
        GameMsg_S2C_ChooseInteractActionRes res = msg as GameMsg_S2C_ChooseInteractActionRes;
        if (res != null)
        {
            if (res.m_nResult == 0)
            {
                // The action id is read back from the picker, which stored it when the player
                // picked an action.
                CAmusementInteractionInfo interactInfo = StaticData.AmusementMgr.GetAmusementInteractInfoByID(m_InteractionCtrl.ActionID);
                if (interactInfo != null)
                {
                    SetObjStatus(false);
                    OverTimeHandle();
                    AutoPathingInstance.SetContent(SystemTips.GetTipsContent("Amusement_InteractApplyWaiting"));
                }
                else
                {
                    Debug.LogError("CAmusementInteractionInfo is null");
                }
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Amusement_ChooseInteractActionRes_" + res.m_nResult), null);
            }
        }
    }
    /// <summary>
    /// 邀请动作请求
    /// </summary>
    void OnInteractRequestRes(GameMsgBase msg)
    {
        GameMsg_S2C_InteractRequestRes res = msg as GameMsg_S2C_InteractRequestRes;
        if(res != null)
        {
            // An incoming invitation is handled only when InteractPlayerUIStatus is None.
            // Otherwise it is dropped and no reply is sent.
            if (AmusementData.InteractPlayerUIStatus == EInteractPlayerUIStatus.None)
            {               
                CAmusementInteractionInfo interactInfo = StaticData.AmusementMgr.GetAmusementInteractInfoByID(res.m_nActionId);
                // With m_IsShowTips set, the invitee decides in an accept or refuse box. Without
                // it, the invitation is accepted at once by the else branch.
                if (res.m_IsShowTips)
                {
                    AmusementPlayer info = AmusementData.GetAmusementGuestById(res.m_nRequestRoleId);
                    // The tip is formatted with an empty first argument, then the inviter's role
                    // name, then the action name.
                    string tips = SystemTips.GetTipsContent("Amusement_InteractApplyTips", new string[]{"", info.m_RoleName, interactInfo.m_strName});
                    InteractAccept.InitUIView(SystemTips.GetTipsContent("Amusement_AgreeInteract"), SystemTips.GetTipsContent("Amusement_RefuseInteract"), tips, true, 5, delegate(bool value)//请求交互消息，发送邀请方是否接受
                    {
                        AmusementMsgSender.SendAgreeInteractRequestReq(EInteractPlayerUIStatus.None, value, interactInfo.m_strName);//发送被邀请方，交互状态，该值是同意时
                        if (value)
                        {
                            SetObjStatus(false);
                            OverTimeHandle();                            
                            // The main player's own auto-move is stopped so the invitee stays put
                            // while the inviter walks over.
                            StopSelfAutoMove(CommonLogicData.MainPlayer);
                            AutoPathingInstance.SetContent(SystemTips.GetTipsContent("Amusement_WaitingInteract"));
                        }
                    });
                }
                else
                {
                    SetObjStatus(false);
                    OverTimeHandle();                    
                    StopSelfAutoMove(CommonLogicData.MainPlayer);
                    AutoPathingInstance.SetContent(SystemTips.GetTipsContent("Amusement_WaitingInteract"));
                    AmusementMsgSender.SendAgreeInteractRequestReq(EInteractPlayerUIStatus.None, true, interactInfo.m_strName);//发送被邀请方，交互状态，该值是同意时
                }
            }
        }
    }
    //收到回应，自己开始走向客人
    void OnSelfInteractRequest(GameMsgBase msg)
    {
        // The invitee's answer to our invitation. On agreement we become the sender, start the
        // countdown and walk to the guest stored by the picker. OnMoveFinished then requests the
        // start.
        GameMsg_S2C_AgreeInteractRequestRes res = msg as GameMsg_S2C_AgreeInteractRequestRes;
        if(res != null)
        {
            if (res.m_IsAgree)
            {
                m_IsInteractSender = true;
                SetObjStatus(false);
                OverTimeHandle();               
                AutoPathingInstance.SetContent(SystemTips.GetTipsContent("Amusement_AutoPathing"));
                AmusementPlayer info = m_InteractionCtrl.AmusementPlayerInstance;
                PlayerBase signNode = CommonLogicData.MainPlayer;
                Vector3 targetPos = new Vector3(info.m_fPosX,info.m_fPosY,info.m_fPosZ);
                if (signNode != null && signNode.MovementMotor != null)
                {
                    // Both players are marked not idle before the walk. FinishAniPlay sets them
                    // back to idle later.
                    CoupleClothData.SetIdleDicState(CommonLogicData.MainPlayerID, false);
                    if (info != null)
                    {
                        CoupleClothData.SetIdleDicState(info.m_RoleId, false);
                    }
                    signNode.MovementMotor.AutoMove(targetPos, 0.5f, OnMoveFinished);
                }
            }
            else
            {
                // A refusal with status 0 shows no tip, but the UI is still restored.
                if (res.m_nOtherPlayerStatus != 0)
                {
                    TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Amusement_AgreeInteractRes_" + res.m_nOtherPlayerStatus), null);
                }                
                m_IsAutoSwitchStatus = false;
                RevertUIToDefault();
            }
        }
    }
    /// <summary>
    /// The countdown stops and the wait panel hides whatever the result is.
    /// </summary>
    void OnStartInteractRes(GameMsgBase Msg)
    {
        m_IsAutoSwitchStatus = false;
        AutoPathingInstance.HideUIView();

        GameMsg_S2C_StartInteractResult res = Msg as GameMsg_S2C_StartInteractResult;
        if(res != null)
        {
            if (res.m_nError == 0)
            {
                m_IsOwnPlayingAni = true;
                uint inviterID = 0;
                uint beInviterID = 0;
                // The sender is the inviter. Otherwise the role in the message invited us, and the
                // main player is the invitee.
                if (m_IsInteractSender)
                {
                    inviterID = CommonLogicData.MainPlayerID;
                    beInviterID = res.m_nRoleId;
                }
                else
                {
                    inviterID = res.m_nRoleId;
                    beInviterID = CommonLogicData.MainPlayerID;
                }

                //发送 离开乘具 消息处理
                if (CommonLogic.IsPlayerHasVehicle(CommonLogicData.MainPlayer))
                {
                    NetworkMgr.SendMsg(new GameMsg_C2S_RequestCancelVehicle()
                        {
                            m_nSceneID = (ushort)m_VehicleControl.SceneID
                        }
                    );
                }

                PlayerBase inviterPlayer = AmusementData.GetAmusementPlayerById(inviterID);
                PlayerBase BeInviterPlayer = AmusementData.GetAmusementPlayerById(beInviterID);

                
                // This entry is flagged as the main player's own.
                InteractInfo interactInfo = new InteractInfo(this, inviterPlayer, BeInviterPlayer, res.m_nActionId, true, FinishAniPlay, PlayerStyleType.Amusement);
                m_InteractInfoList.Add(interactInfo);
                m_IsInteractSender = false;
            }
            else
            {
                RevertUIToDefault();
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Amusement_StartInteractRes_" + res.m_nError), null);
            }
        }
    }
    /// <summary>
    /// Called by an InteractInfo when its animation ends. It puts both players back to idle and
    /// clears the global interacting flag only if the main player was one of them. It then drops
    /// the entry from the list.
    /// </summary>
    void FinishAniPlay(InteractInfo interactInfo)
    {
        if (interactInfo != null)
        {
            if (interactInfo.m_InviterPlayer != null && interactInfo.m_InviterPlayer.RoleAttr != null)
            {
                CoupleClothData.SetIdleDicState(interactInfo.m_InviterPlayer.RoleAttr.RoleID, true);
            }
            if (interactInfo.m_BeInviterPlayer != null && interactInfo.m_BeInviterPlayer.RoleAttr != null)
            {
                CoupleClothData.SetIdleDicState(interactInfo.m_BeInviterPlayer.RoleAttr.RoleID, true);
            }

            if (CommonLogicData.MainPlayer.Equals(interactInfo.m_BeInviterPlayer) || CommonLogicData.MainPlayer.Equals(interactInfo.m_InviterPlayer))
            {
                AmusementData.m_IsInteracting = false;
            }
        }

        m_InteractInfoList.Remove(interactInfo);
        if(m_InteractInfoList.Count == 0)
        {
            // 交互播放完成，恢复背景音
            LoveDance.Client.Logic.MediaPlayer.MediaPlayerMgr.SetVolume(1);
        }

        // The UI is restored whenever m_IsOwnPlayingAni is set at this moment, whichever entry
        // finished. Clearing the flag makes later finishes skip this step.
        if(m_IsOwnPlayingAni)
        {
            m_IsOwnPlayingAni = false;
            RevertUIToDefault();
        }
    }
    /// <summary>
    /// Vehicle state updates are forwarded to every tracked interaction.
    /// </summary>
    void OnSyncVehicleState(GameMsgBase Msg)
    {
        GameMsg_S2C_SyncPlayerVehicleState state = Msg as GameMsg_S2C_SyncPlayerVehicleState;
        if (m_InteractInfoList != null)
        {
            for (int i = 0; i < m_InteractInfoList.Count; i++)
            {
                m_InteractInfoList[i].OnSyncVehicle(state);
            }
        }
    }
    /// <summary>
    /// The server announces an interaction that has started between two players. It counts as the
    /// main player's own only when the main player is the invitee. The wait state is reset even if
    /// the message is not of the expected type.
    /// </summary>
    void OnSyncOtherStartInteract(GameMsgBase Msg)
    {
        GameMsg_S2C_SyncOtherStartInteract info = Msg as GameMsg_S2C_SyncOtherStartInteract;
        if (info != null)
        {
            PlayerBase inviterPlayer = AmusementData.GetAmusementPlayerById(info.m_nInviterRoleId);
            PlayerBase beInviterPlayer = AmusementData.GetAmusementPlayerById(info.m_nBeInviterRoleId);
            bool isOwnPlaying = false;
            if(info.m_nBeInviterRoleId == CommonLogicData.MainPlayerID)
            {
                m_IsOwnPlayingAni = true;
                isOwnPlaying = true;
            }
            InteractInfo interactInfo = new InteractInfo(this, inviterPlayer, beInviterPlayer, info.m_nInteractActionId, isOwnPlaying, FinishAniPlay, PlayerStyleType.Amusement);
            m_InteractInfoList.Add(interactInfo);
            AmusementData.m_IsInteracting = true;
            CoupleClothData.SetIdleDicState(info.m_nInviterRoleId, false);
            CoupleClothData.SetIdleDicState(info.m_nBeInviterRoleId, false);
        }
        AutoPathingInstance.HideUIView();       
        m_IsAutoSwitchStatus = false;
        m_IsInteractSender = false;
    }
    /// <summary>
    /// Clicks on the main player, or on ids that are not guests, open nothing.
    /// </summary>
    void OnClickPlayer(uint roleId)
    {
        if (roleId != CommonLogicData.MainPlayerID)
        {
            AmusementPlayer amusementPlayer = AmusementData.GetAmusementGuestById(roleId);
            if (amusementPlayer != null)
            {
                OpenInteractUI(amusementPlayer);                
            }
        }
    }
    /// <summary>
    /// Arms the wait countdown. Calling it again restarts the countdown from the full m_IdleTime.
    /// </summary>
    void OverTimeHandle()
    {
        m_IdleStateTime = m_IdleTime;
        m_IsAutoSwitchStatus = true;
    }
    /// <summary>
    /// Arriving next to the guest ends the wait and asks the server to start the action chosen in
    /// the picker.
    /// </summary>
    void OnMoveFinished()
    {
        m_IsAutoSwitchStatus = false;
        AmusementMsgSender.SendStartInteractRequestMsg(m_InteractionCtrl.ActionID);
    }
   
    /// <summary>
    /// The off-device UI and the vehicle control are always shown and hidden together.
    /// </summary>
    void SetObjStatus(bool isEnable)
    {
        m_OffDeviceUI.SetActive(isEnable);
        m_VehicleControl.gameObject.SetActive(isEnable);
    }

    void RevertUIToDefault()
    {
        SetObjStatus(true);
        AutoPathingInstance.HideUIView();
    }

    private void StopSelfAutoMove(PlayerBase player)
    {
        if (player != null && player.MovementMotor != null)
        {
            player.MovementMotor.StopAutoMove();
        }
    }
}
