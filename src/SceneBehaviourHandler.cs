/*
 * Places players onto amusement scene items and takes them off again. A start call parents the
 * player to the item's move-to anchor and plays the item's boy or girl animation, or a couple
 * animation when a partner shares the item, and for the main player it also attaches the scene
 * camera. The matching stop call reverses those steps using the world position and yaw saved in
 * the player's AmusementPlayer record. Items with Operations pass the work to each operation,
 * transport items hide the player and drop them at a dock on stop, and pick-up items use a
 * separate pair whose end comes from an animation callback. Fields other than m_Player and
 * m_SceneItem survive Clear, so the state saved on start (camera rotation, title camera, transport
 * event, previous style, couple effect) is what the stop path reads, and each stop should follow
 * its own start.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LoveDance.Client;
using LoveDance.Client.Logic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Loader;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Network.Amusement;

public class SceneBehaviourHandler : MonoBehaviour
{
    /// <summary>
    /// Player and item of the call in progress; every entry method runs Clear and then reloads both
    /// from its param, so they never carry over from an earlier call.
    /// </summary>
    private PlayerBase m_Player = null;
    private ISceneItem m_SceneItem = null;
    /// <summary>
    /// Event id read from the item's parent SceneEventItem when a transport behaviour starts, or
    /// None when there is none; DisPlayerFollowDevice uses it to look up the dock the player lands
    /// on.
    /// </summary>
    private AmusementEvent m_PlayerTransport;

    /// <summary>
    /// Camera world rotation saved by MoveCamera before the camera is parented to the item;
    /// FreeCamera writes it back and then zeroes all four components.
    /// </summary>
    private Quaternion m_OrgCamera = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
	/// <summary>
	/// Asset name of the couple effect, kept so DisPlayerMoveAndAnimation can release the same
	/// asset it loaded.
	/// </summary>
	private string m_strCoupleEffect;
	/// <summary>
	/// Instance built in CallBackSceneEffect once the asynchronous load finishes; it is null before
	/// that and after it is destroyed.
	/// </summary>
	private GameObject m_coupleEffectObj = null;
    /// <summary>
    /// Style the local player had before a pick-up; PlayerPickUpBehaviour writes it and
    /// StopPickUpBehaviour restores it.
    /// </summary>
    private PlayerStyleType m_PrevStyleType;
    /// <summary>
    /// Camera whose Player_Title mask was hidden at start, kept so the stop path reverts the mask
    /// on that same camera and then nulls it.
    /// </summary>
    private ISceneCamera m_HideTitleCarema = null;
    #region state function

    /// <summary>
    /// Starts the behaviour of param.m_SceneItem for param.m_Player. A null item ends the call
    /// right after the reload. A non-null Operations array takes precedence, and SceneBehaviour is
    /// read only when Operations is null. The title-hiding step at the end runs on either path.
    /// </summary>
    private void DoBehaviour(SceneBehaviourParam param)
    {
        Clear();

        this.m_Player = param.m_Player;
        this.m_SceneItem = param.m_SceneItem;

        if (this.m_SceneItem == null)
        {
            return;
        }

        if (this.m_SceneItem.Operations != null)
        {
            ISceneItemOperation operation = null;

            // Null slots are skipped. Before each remaining operation runs DoOperation, the device
            // UI is switched for the main player, so with several operations the switch repeats
            // once per operation. This path compares with CommonLogicData.MainPlayerID, while the
            // SceneBehaviour cases compare with AmusementData.m_MeInfo.m_RoleId.
            for (int i = 0, cnt = this.m_SceneItem.Operations.Length; i < cnt; ++i)
            {
                operation = this.m_SceneItem.Operations[i];

                if (operation == null)
                {
                    continue;
                }

                // show ui
                if (this.m_Player.RoleAttr.RoleID == CommonLogicData.MainPlayerID)
                {
                    AmusementMgr.ChangeToDeviceUI(BehaviourUIType.OneShotAniUI);
                }

                // do behaviour
                operation.DoOperation(param);
            }
        }
        else
        if (this.m_SceneItem.SceneBehaviour != null)
        {
            // BehaviourID is narrowed to a byte and compared with byte casts of the enum. A value
            // that matches none of the case groups does nothing in the switch, yet the title step
            // below still runs.
            byte behaviourID = (byte) this.m_SceneItem.SceneBehaviour.BehaviourID;

            // For a transport item, the event id of the nearest SceneEventItem on the item or its
            // parents is stored now, because the stop path needs it to find a dock after
            // m_SceneItem has been reloaded.
            if (this.m_SceneItem.IsTransport)
            {
                SceneEventItem eventItem = this.m_SceneItem.Go.GetComponentInParent<SceneEventItem>();
                if (eventItem != null)
                {
                    this.m_PlayerTransport = (AmusementEvent)eventItem.EventID;
                }
                else
                {
                    this.m_PlayerTransport = AmusementEvent.None;
                }
            }

            switch (behaviourID)
            {
                // Express-love and move-and-animation share one branch. Transport items only hide
                // the player and attach it to the anchor. Other items show ShowObj, attach the
                // player with an animation picked by param.m_PartnerType, and play the item's
                // SceneItemAni if it has one. StopBehaviour undoes each part in the same branch.
                case (byte)BehaviourID.PlayerExpressLoveOnDevice:
                case (byte)BehaviourID.PlayerMoveAndAnimation: // player move and animation attached
                    {
                        // show ui
                        if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
                        {
                            // SendMessage with DontRequireReceiver calls PrepareUseAmusementItem
                            // on any component of this GameObject that has it and does nothing
                            // when none does; only the local player's own behaviour sends it.
                            base.gameObject.SendMessage("PrepareUseAmusementItem",
                                    this.m_SceneItem.SceneBehaviour.BehaviourUIType, SendMessageOptions.DontRequireReceiver);
                        }

                        // do behaviour
                        if (this.m_SceneItem.IsTransport)
                        {
                            // player follow dock
                            this.PlayerFollowDevice();
                        }
                        else
                        {
                            UIUtils.SetActive(this.m_SceneItem.ShowObj, true);

                            // player move
                            this.PlayerMoveAndAnimation(param.m_PartnerType);

                            SceneItemAni itemAni = this.m_SceneItem.Go.GetComponent<SceneItemAni>();
                            if (itemAni != null)
                            {
                                itemAni.PlayAni();
                            }
                        }
                    }
                    break;

                // One-shot animation plays a single time for param.m_Duration and has no partner,
                // effect or kinematic handling.
                case (byte)BehaviourID.PlayerOneShotAnimation: // player one shot animation
                    {
                        // show ui
                        if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
                        {
                            base.gameObject.SendMessage("PrepareUseAmusementItem",
                                    this.m_SceneItem.SceneBehaviour.BehaviourUIType, SendMessageOptions.DontRequireReceiver);
                        }

                        // do behaviour
                        this.PlayerOneShotAnimationBehaviour(param.m_Duration);
                    }
                    break;

                // PlayerMoveTo reuses PlayerMoveAndAnimation, so it also gets partner animations
                // and kinematic handling, but without ShowObj or the item animation.
                case (byte)BehaviourID.PlayerMoveTo: // player move attached
                    {
                        // show ui
                        if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
                        {
                            base.gameObject.SendMessage("PrepareUseAmusementItem",
                                    this.m_SceneItem.SceneBehaviour.BehaviourUIType, SendMessageOptions.DontRequireReceiver);
                        }

                        // do behaviour
                        this.PlayerMoveAndAnimation(param.m_PartnerType);
                    }
                    break;
            }
        }

        // hide player title
        if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId
                && this.m_SceneItem.HideTitle)
        {
            // The camera is stored in m_HideTitleCarema rather than being looked up again on stop,
            // so the mask is reverted on the camera it was hidden on.
            this.m_HideTitleCarema = CSceneBehaviour.Current.CameraControl;
            if (this.m_HideTitleCarema != null)
            {
                this.m_HideTitleCarema.HideMask(GameLayer.Player_Title);
            }
        }
    }

    /// <summary>
    /// Undoes DoBehaviour for param's player and item. Unlike the start path, the Operations and
    /// SceneBehaviour blocks are separate checks, so an item with both runs both. A null item skips
    /// everything after the reload.
    /// </summary>
    private void StopBehaviour(SceneBehaviourParam param)
    {
        Clear();

        this.m_Player = param.m_Player;
        this.m_SceneItem = param.m_SceneItem;

        if (this.m_SceneItem != null)
        {
            if (this.m_SceneItem.Operations != null)
            {
                ISceneItemOperation operation = null;

                for (int i = 0, cnt = this.m_SceneItem.Operations.Length; i < cnt; ++i)
                {
                    operation = this.m_SceneItem.Operations[i];

                    if (operation == null)
                    {
                        continue;
                    }

                    // restore ui
                    if (this.m_Player.RoleAttr.RoleID == CommonLogicData.MainPlayerID)
                    {
                        // FinishUseAmusementItem is sent once per non-null operation, before that
                        // operation's OnStopOperation.
                        base.gameObject.SendMessage("FinishUseAmusementItem", SendMessageOptions.DontRequireReceiver);
                    }

                    // stop behaviour
                    operation.OnStopOperation(param);
                }
            }

            if (this.m_SceneItem.SceneBehaviour != null)
            {
                byte behaviourID = (byte) this.m_SceneItem.SceneBehaviour.BehaviourID;

                switch (behaviourID)
                {
                    case (byte)BehaviourID.PlayerExpressLoveOnDevice:
                    case (byte)BehaviourID.PlayerMoveAndAnimation: // player move and animation attached
                        {
                            // Mirrors the start branch: transport items show the player again and
                            // dock it; other items hide ShowObj, restore the player and stop the
                            // item animation.
                            if (this.m_SceneItem.IsTransport)
                            {
                                // player un attached dock
                                this.DisPlayerFollowDevice();
                            }
                            else
                            {
                                UIUtils.SetActive(this.m_SceneItem.ShowObj, false);

                                this.DisPlayerMoveAndAnimation(this.m_Player);

                                SceneItemAni itemAni = this.m_SceneItem.Go.GetComponent<SceneItemAni>();
                                if (itemAni != null)
                                {
                                    itemAni.StopAni();
                                }
                            }

                            // restore ui
                            if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
                            {
                                base.gameObject.SendMessage("FinishUseAmusementItem", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                        break;

                    case (byte)BehaviourID.PlayerOneShotAnimation: // player one shot animation
                        {
                            // Restores the position and camera from the one-shot start; the UI
                            // message follows only for the local player.
                            this.DisPlayerOneShotAnimationBehaviour();

                            // restore ui
                            if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
                            {
                                base.gameObject.SendMessage("FinishUseAmusementItem", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                        break;

                    case (byte)BehaviourID.PlayerMoveTo: // player move attached
                        {
                            this.DisPlayerMoveAndAnimation(this.m_Player);

                            // restore ui
                            if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
                            {
                                base.gameObject.SendMessage("FinishUseAmusementItem", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                        break;
                }
            }

            // restore player title
            if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId
                    && this.m_SceneItem.HideTitle)
            {
                // The mask is reverted only when a camera was stored at start, and the field is
                // nulled so a second stop does not revert it again.
                if (this.m_HideTitleCarema != null)
                {
                    this.m_HideTitleCarema.RevertMask(GameLayer.Player_Title);
                    this.m_HideTitleCarema = null;
                } 
            }
        }
    }
    #endregion
    #region player pick up
    /// <summary>
    /// Starts a pick-up. Only the local player is saved, restyled and attached through
    /// PlayerPickUpBehaviour. Any player then plays its gender's pick-up animation through
    /// PlayerPickUpStyle. That call is given StopPickUpBehaviour and pickUpParam, so the behaviour
    /// ends from that callback and not from a separate stop call.
    /// </summary>
    private void DoPickUpBehaviour(ScenePickUpParam pickUpParam)
    {
        Clear();

        SceneBehaviourParam param = pickUpParam.m_Param;

        this.m_Player = param.m_Player;
        this.m_SceneItem = param.m_SceneItem;

        if (this.m_SceneItem != null && this.m_SceneItem.SceneBehaviour != null)
        {
            if (this.m_Player.RoleAttr.RoleID == AmusementData.m_MeInfo.m_RoleId)
            {
                // player effect & sound
                this.PlayerPickUpBehaviour();
            }
        }

        if (this.m_Player != null)
        {
            string boyPickUpAni = param.m_SceneItem.SceneBehaviour.GetBoyAnimation();
            string girlPickUpAni = param.m_SceneItem.SceneBehaviour.GetGirlAnimation();

            // check player pick up
            string pickUpAni = this.m_Player.RoleAttr.IsBoy ? boyPickUpAni : girlPickUpAni;

            // RoleStyle is cast with as. The animation comes from IsBoy; for example, a boy player
            // gets GetBoyAnimation() from the item.
            PlayerPickUpStyle pickUpStyle = this.m_Player.RoleStyle as PlayerPickUpStyle;
            pickUpStyle.PlayAnimationEffect(pickUpAni,
                    this.StopPickUpBehaviour, pickUpParam);
        }
    }

    /// <summary>
    /// Ends a pick-up. It restores the player's position and camera, resets CurrentStyle, asks the
    /// AmusementScene to refresh its pick-up items, clears AmusementData.m_IsPickUping and fires
    /// m_PickUpingEvent with true. A missing scene or a scene of another type only logs a warning;
    /// the flag and the event are still updated.
    /// </summary>
    private void StopPickUpBehaviour(SceneBehaviourParam param)
    {
        Clear();

        this.m_Player = param.m_Player;
        this.m_SceneItem = param.m_SceneItem;

        if(this.m_SceneItem != null && this.m_SceneItem.SceneBehaviour != null)
        {
            this.DisPlayerPickUpBehaviour();
        }

        // m_PrevStyleType is written only by PlayerPickUpBehaviour, which runs just for the local
        // player, and it survives the Clear at the top of this method.
        this.m_Player.CurrentStyle = this.m_PrevStyleType;

        if (CSceneBehaviour.Current != null)
        {
            // CurScene is cast with as, so a scene of another type reaches the warning branch
            // instead of throwing.
            AmusementScene amusementScene = CSceneBehaviour.Current.CurScene as AmusementScene;
            if (amusementScene != null)
            {
                amusementScene.RefreshPickUpItem();
            }
            else
            {
                Debug.LogWarning("SceneBehaviourHandler.StopPickUpBehaviour amusementScene can't be null");
            }
        }
        else
        {
            Debug.LogWarning("SceneBehaviourHandler.StopPickUpBehaviour CSceneBehaviour.Current can't be null");
        }

        // change state
        AmusementData.m_IsPickUping = false;

        // The flag is cleared before the event fires, so listeners already see the pick-up as
        // finished.
        if (AmusementData.m_PickUpingEvent != null)
        {
            AmusementData.m_PickUpingEvent.Invoke(true);
        }
    }

    #endregion

    #region get, set, is, has, do, und, ...

    /// <summary>
    /// Drops the player and item references when the component is destroyed; the other fields stay
    /// as they are.
    /// </summary>
    void OnDestroy()
    {
        Clear();
    }

    /// <summary>
    /// Resets only m_Player and m_SceneItem. Saved camera rotation, title camera, transport event,
    /// previous style and couple effect are left in place so the matching stop call can still read
    /// them.
    /// </summary>
    void Clear()
    {
        this.m_Player = null;
        this.m_SceneItem = null;
    }

    /// <summary>
    /// Attaches the scene camera to the item's move-to anchor. It saves the camera's world
    /// rotation, parents the camera, and sets its local position to the main player's
    /// PlayerMoveController.m_CameraOffset when that exists. It then sets the local rotation from
    /// CameraRotate read as Euler degrees. It does nothing without a current scene or camera
    /// control, and FreeCamera undoes it.
    /// </summary>
    private void MoveCamera()
    {
        if (CSceneBehaviour.Current != null
                && CSceneBehaviour.Current.CameraControl != null)
        {
            Transform camera = CSceneBehaviour.Current.CameraControl.Trans;

            // 相机抬头、低头时的初始状态
            this.m_OrgCamera = camera.rotation;
            // This local variable named transform hides the component's own transform property for
            // the rest of the method.
            Transform transform = this.m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();

            Command_SetParent cmd1 = new Command_SetParent(camera, transform);
            cmd1.Execute();

            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            if (mainPlayer != null)
            {
                PlayerMoveController mainPlayerMoveControl = mainPlayer.GetComponent<PlayerMoveController>();
                if (mainPlayerMoveControl != null)
                {
                     // The offset applies only when the main player and its PlayerMoveController
                     // both exist; otherwise no local position is set here.
                     Command_SetLocalPosition cmd = 
                             new Command_SetLocalPosition(camera, mainPlayerMoveControl.m_CameraOffset);

                    cmd.Execute();
                }
            }

            // CameraRotate is in Euler degrees; for example, (20, 0, 0) gives a 20 degree turn
            // about the anchor's X axis.
            Command_SetLocalRotation cmd2 = new Command_SetLocalRotation(camera, Quaternion.Euler(this.m_SceneItem.CameraRotate));
            cmd2.Execute();

            // For QiuQian the camera is detached again right after being posed, so later motion of
            // the anchor does not carry the camera along.
            if (this.m_SceneItem.DeviceType == AmusementDevice.QiuQian)
            {
                // must set parent to null, else camera move will be error
                Command_SetParent cmd4 = new Command_SetParent(camera, null);
                cmd4.Execute();
            }
            else if (this.m_SceneItem.IsTransport)
            {
                // change
                CSceneCamera cameraCtrl = CSceneBehaviour.Current.CameraControl as CSceneCamera;

                // For transport items the spring control's PlayerTran is cleared; FreeCamera sets
                // it back to the main player's transform.
                if (cameraCtrl != null)
                {
                    cameraCtrl.SpringControl.PlayerTran = null;
                }
            }
        }
    }

    /// <summary>
    /// Undoes MoveCamera: it detaches the camera, writes m_OrgCamera back, and for transport items
    /// makes the spring control follow the main player again. It reads m_SceneItem, so it must run
    /// before Clear.
    /// </summary>
    private void FreeCamera()
    {
        if (CSceneBehaviour.Current != null
                && CSceneBehaviour.Current.CameraControl != null)
        {
            // Detaching comes first, so the local rotation set next equals the world rotation and
            // the saved world value is restored unchanged.
            Command_SetParent cmdSetParent = new Command_SetParent(CSceneBehaviour.Current.CameraControl.Trans, null);
            cmdSetParent.Execute();

            // restore scene camera rotation
            Command_SetLocalRotation cmd2 = new Command_SetLocalRotation(CSceneBehaviour.Current.CameraControl.Trans, this.m_OrgCamera);
            cmd2.Execute();

            if (this.m_SceneItem.IsTransport)
            {
                // change
                CSceneCamera cameraCtrl = CSceneBehaviour.Current.CameraControl as CSceneCamera;

                if (cameraCtrl != null)
                {
                    cameraCtrl.SpringControl.PlayerTran = CommonLogicData.MainPlayer.cachedTransform;
                }
            }

            // resume to init rotation
            this.m_OrgCamera.w = this.m_OrgCamera.x = this.m_OrgCamera.y = this.m_OrgCamera.z = 0.0f;
        }
    }

    #endregion

    #region private method

    /// <summary>
    /// Attaches m_Player to the item's anchor with a looping animation. relationType selects couple
    /// animations, and each falls back to the single boy or girl animation when empty. If other
    /// players are on the item, only the first one listed is used. Without a partner, the player's
    /// own gender picks the single animation.
    /// </summary>
    private void PlayerMoveAndAnimation(byte relationType)
    {
        // player attr
        AmusementPlayer amuPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);

        // World position and Y euler angle are saved in the guest record, and the Dis methods
        // write them back after detaching. Without a record nothing is saved, and the stop path
        // skips its restore.
        if (amuPlayer != null)
        {
            amuPlayer.m_fPosX = this.m_Player.cachedTransform.position.x;
            amuPlayer.m_fPosY = this.m_Player.cachedTransform.position.y;
            amuPlayer.m_fPosZ = this.m_Player.cachedTransform.position.z;

            amuPlayer.m_fOrient = this.m_Player.cachedTransform.rotation.eulerAngles.y;
        }
        

        string boyAni = this.m_SceneItem.SceneBehaviour.GetBoyAnimation();
        string girlAni = this.m_SceneItem.SceneBehaviour.GetGirlAnimation();

        string boyCoupleAni = this.m_SceneItem.SceneBehaviour.GetBoyCoupleAnimation(relationType);
        string girlCoupleAni = this.m_SceneItem.SceneBehaviour.GetGirlCoupleAnimation(relationType);

        // Example: if GetBoyCoupleAnimation(relationType) returns an empty string for this
        // relation, the boy couple animation becomes GetBoyAnimation().
        if (string.IsNullOrEmpty(boyCoupleAni))
        {
            boyCoupleAni = boyAni; // default animation
        }

        if (string.IsNullOrEmpty(girlCoupleAni))
        {
            girlCoupleAni = girlAni; // default animation
        }

        // get other player on item
        List< uint > otherPlayers = AmusementData.GetOtherPlayerOnItem(this.m_SceneItem.ItemIndex, this.m_Player.RoleAttr.RoleID);
        if (otherPlayers.Count > 0)
        {
            PlayerBase otherPlayer = AmusementData.GetAmusementPlayerById(otherPlayers[0]);

            if (otherPlayer != null)
            {
                AmusementPlayer otherAmuPlayer = AmusementData.GetAmusementGuestById(otherPlayer.RoleAttr.RoleID);

                // The couple animation follows the m_IsInviter flag, not gender. For example, if
                // the local player invited the partner, the flag is true for them and false for
                // the partner, so they loop boyCoupleAni and the partner loops girlCoupleAni.
                string mAni = (amuPlayer.m_IsInviter) ? boyCoupleAni : girlCoupleAni;
                string oAni = (otherAmuPlayer.m_IsInviter) ? boyCoupleAni : girlCoupleAni;

                // animation
                Command_PlayerAnimation cmd1 = new Command_PlayerAnimation(this.m_Player, mAni, 0.0f, WrapMode.Loop);
                // Both players start with 0.0f as the duration argument and WrapMode.Loop, so the
                // animations keep playing until the stop path changes them.
                cmd1.Execute();

                Command_PlayerAnimation cmd2 = new Command_PlayerAnimation(otherPlayer, oAni, 0.0f, WrapMode.Loop);
                cmd2.Execute();

                // play particle effect
                if (this.m_SceneItem.SceneBehaviour.BehaviourID == BehaviourID.PlayerExpressLoveOnDevice)
                {
                    // Reached by all three move behaviours, but the particle plays only for
                    // PlayerExpressLoveOnDevice.
                    this.PlayExpressLoveEffect(relationType);
                }
				//表白特效
				uint uCoupleRoleId = CoupleData.CoupleRoleId;
				// If either of the two players has CoupleData.CoupleRoleId, QuestCoupleSceneEffect
				// is broadcast with 0 and the effect asset is loaded asynchronously;
				// CallBackSceneEffect places it once loaded.
				if((uCoupleRoleId == otherPlayer.RoleAttr.RoleID)||(uCoupleRoleId == this.m_Player.RoleAttr.RoleID))
				{
					Messenger<int>.Broadcast("QuestCoupleSceneEffect", 0);
					m_strCoupleEffect = "pr_skzt_couple_effect";
					EffectLoader.LoadEffectAsync(m_strCoupleEffect,CallBackSceneEffect);
				}
            }
            else
            {
                // A partner is listed but not found, so this falls back to the single animation by
                // gender, as in the no-partner case below.
                string ani = (this.m_Player.RoleAttr.IsBoy) ? boyAni : girlAni;

                Command_PlayerAnimation cmd = new Command_PlayerAnimation(this.m_Player, ani, 0.0f, WrapMode.Loop);
                cmd.Execute();
            }
        }
        else
        {
            string ani = (this.m_Player.RoleAttr.IsBoy) ? boyAni : girlAni;

            Command_PlayerAnimation cmd = new Command_PlayerAnimation(this.m_Player, ani, 0.0f, WrapMode.Loop);
            cmd.Execute();
        }

        // parent
        Transform playerTran = this.m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();

        // The player is parented first, then its local position is zeroed and its local rotation
        // set, so the pose is relative to the anchor. Quaternion.Euler(Vector3.up) is a 1 degree
        // turn about Y, because Vector3.up is (0, 1, 0) read as degrees.
        Command_SetParent cmdParent = new Command_SetParent(this.m_Player.cachedTransform, playerTran);
        cmdParent.Execute();

        Command_SetLocalPosition cmdLocalPos = new Command_SetLocalPosition(this.m_Player.transform, Vector3.zero);
        cmdLocalPos.Execute();

        Command_SetLocalRotation cmdLocalRotation = new Command_SetLocalRotation(this.m_Player.cachedTransform, Quaternion.Euler(Vector3.up));
        cmdLocalRotation.Execute();

        // With NeedKinematic the rigidbody is made kinematic through PlayerAmusementStyle while
        // the player is attached, and DisPlayerMoveAndAnimation sets it back to false. A style of
        // another type is skipped without a log.
        if (this.m_SceneItem.NeedKinematic)
        {
            if (null != this.m_Player.RoleStyle)
            {
                PlayerAmusementStyle playerStyle = this.m_Player.RoleStyle as PlayerAmusementStyle;
                if (null != playerStyle)
                {
                    // update rigidbody kinematic
                    playerStyle.SetKinematic(true);
                }
                
            }
            else
            {
                Debug.Log("PlayerMoveAndAnimation: player style is null");
            }
        }


        // camera follow mainPlayer
        if (CommonLogicData.IsMainPlayer(this.m_Player.RoleAttr.RoleID))
        {
            // move camera
            this.MoveCamera();
        }
    }

	/// <summary>
	/// Load callback for the couple effect. It instantiates the loaded prefab under the item's
	/// TransCoupleEffect at zero local position and rotation, and stores it in m_coupleEffectObj
	/// for a later Destroy. A null source creates nothing. It reads m_SceneItem at callback time,
	/// so it uses whichever item the handler holds then.
	/// </summary>
	private void CallBackSceneEffect(string strAsset)
	{
		GameObject coupleEffectPre = (GameObject)EffectLoader.GetEffectSource(strAsset);
		
		if(coupleEffectPre != null)
		{
			m_coupleEffectObj = UnityEngine.Object.Instantiate(coupleEffectPre) as GameObject;
			m_coupleEffectObj.transform.parent = this.m_SceneItem.TransCoupleEffect;
			m_coupleEffectObj.transform.localPosition = Vector3.zero;
			m_coupleEffectObj.transform.localRotation = Quaternion.Euler(0.0f,0.0f,0.0f);
		}
	}
    /// <summary>
    /// Reverses PlayerMoveAndAnimation. The parameter named m_Player hides the field, so player
    /// lookups here use the argument while m_SceneItem still comes from the field. Stopping the
    /// animation, detaching, restoring the pose and turning kinematic off all need a guest record.
    /// </summary>
    private void DisPlayerMoveAndAnimation(PlayerBase m_Player)
    {
        // player attr
        AmusementPlayer amuPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);

        if (amuPlayer != null)
        {
            // stop animation
            Command_StopPlayerAnimation cmd1 = new Command_StopPlayerAnimation(m_Player);
            cmd1.Execute();

            // parent
            Command_SetParent cmd2 = new Command_SetParent(m_Player.cachedTransform, null);
            cmd2.Execute();

            // The parent was just cleared, so local position equals world position and the saved
            // coordinates put the player back where it stood. For yaw, a saved orient of 90 gives
            // Euler (0, 90, 0).
            Command_SetLocalPosition cmdLocalPos = new Command_SetLocalPosition(m_Player.transform,
                    new Vector3(amuPlayer.m_fPosX, amuPlayer.m_fPosY, amuPlayer.m_fPosZ));
            cmdLocalPos.Execute();

            Command_SetLocalRotation cmdLocalRotation = new Command_SetLocalRotation(m_Player.cachedTransform, Quaternion.Euler(Vector3.up * amuPlayer.m_fOrient));
            cmdLocalRotation.Execute();

            if (this.m_SceneItem.NeedKinematic)
            {
                if(null != m_Player.RoleStyle)
                {
                    PlayerAmusementStyle playerStyle = m_Player.RoleStyle as PlayerAmusementStyle;
                    if (null != playerStyle)
                   {
                        // update rigidbody kinematic
                      playerStyle.SetKinematic(false);
                    }
                    
                }
                else
                {
                    Debug.Log("DisPlayerMoveAndAnimation: player style is null");
                }
            }
        }

        // A partner still on the item is switched from the couple animation back to the looping
        // single animation for its own gender.
        List<uint> otherPlayers = AmusementData.GetOtherPlayerOnItem(this.m_SceneItem.ItemIndex, m_Player.RoleAttr.RoleID);
        if (otherPlayers.Count > 0)
        {
            PlayerBase otherPlayer = AmusementData.GetAmusementPlayerById(otherPlayers[0]);
            if (otherPlayer !=null )
            {
                string boyAni = this.m_SceneItem.SceneBehaviour.GetBoyAnimation();
                string girlAni = this.m_SceneItem.SceneBehaviour.GetGirlAnimation();
                string ani = (otherPlayer.RoleAttr.IsBoy) ? boyAni : girlAni;

                Command_PlayerAnimation cmd1 = new Command_PlayerAnimation(otherPlayer, ani, 0.0f, WrapMode.Loop);
                cmd1.Execute();
            }
        }

        // The couple effect is destroyed, and its asset released with the same callback, only when
        // the leaving player is the main player or the couple role.
        if(this.m_coupleEffectObj != null)
        {
			if((m_Player.RoleAttr.RoleID == CommonLogicData.MainPlayerID)||(m_Player.RoleAttr.RoleID == CoupleData.CoupleRoleId))
			{
				UnityEngine.Object.Destroy(this.m_coupleEffectObj);
				this.m_coupleEffectObj = null;
				if(!string.IsNullOrEmpty(this.m_strCoupleEffect))
				{
					EffectLoader.ReleaseEffect(this.m_strCoupleEffect,CallBackSceneEffect);
				}
			}
		}

        // camera follow mainPlayer
        if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
        {
            // move camera
            this.FreeCamera();
        }
    }

    /// <summary>
    /// Works like PlayerMoveAndAnimation for one player. It saves position and yaw, attaches the
    /// player to the anchor with the same local pose, and moves the camera for the main player.
    /// There is no partner, effect or kinematic handling.
    /// </summary>
    private void PlayerOneShotAnimationBehaviour(float duration)
    {
        // player attr
        AmusementPlayer amuPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);

        if (amuPlayer != null)
        {
            amuPlayer.m_fPosX = this.m_Player.cachedTransform.position.x;
            amuPlayer.m_fPosY = this.m_Player.cachedTransform.position.y;
            amuPlayer.m_fPosZ = this.m_Player.cachedTransform.position.z;

            amuPlayer.m_fOrient = this.m_Player.cachedTransform.rotation.eulerAngles.y;
        }
        

        // obj animation
        string boyAni = this.m_SceneItem.SceneBehaviour.GetBoyAnimation();
        string girlAni = this.m_SceneItem.SceneBehaviour.GetGirlAnimation();
        string ani = (this.m_Player.RoleAttr.IsBoy) ? boyAni : girlAni;

        // play animation
        Command_PlayerAnimation cmd1 = new Command_PlayerAnimation(this.m_Player, ani, duration, WrapMode.Once);
        // duration comes from param.m_Duration, and WrapMode.Once plays the clip a single time;
        // the player stays attached until StopBehaviour detaches it.
        cmd1.Execute();

        // parent
        Transform playerTran = this.m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();

        Command_SetParent cmdParent = new Command_SetParent(this.m_Player.cachedTransform, playerTran);
        cmdParent.Execute();

        Command_SetLocalPosition cmdLocalPos = new Command_SetLocalPosition(this.m_Player.cachedTransform, Vector3.zero);
        cmdLocalPos.Execute();

        Command_SetLocalRotation cmdLocalRotation = new Command_SetLocalRotation(this.m_Player.cachedTransform, Quaternion.Euler(Vector3.up));
        cmdLocalRotation.Execute();

        // camera follow mainPlayer
        if (CommonLogicData.IsMainPlayer(this.m_Player.RoleAttr.RoleID))
        {
            // move camera
            this.MoveCamera();
        }
    }

    /// <summary>
    /// Undoes the one-shot behaviour. Stopping the animation, detaching and restoring the saved
    /// position and yaw need the guest record; freeing the camera does not.
    /// </summary>
    private void DisPlayerOneShotAnimationBehaviour()
    {
        // player attr
        AmusementPlayer amuPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);

        if (amuPlayer != null)
        {
            // stop animation
            Command_StopPlayerAnimation cmd1 = new Command_StopPlayerAnimation(m_Player);
            cmd1.Execute();

            // parent
            Command_SetParent cmd2 = new Command_SetParent(m_Player.cachedTransform, null);
            cmd2.Execute();

            Command_SetLocalPosition cmdLocalPos = new Command_SetLocalPosition(m_Player.transform,
                    new Vector3(amuPlayer.m_fPosX, amuPlayer.m_fPosY, amuPlayer.m_fPosZ));
            cmdLocalPos.Execute();

            Command_SetLocalRotation cmdLocalRotation = new Command_SetLocalRotation(m_Player.cachedTransform, Quaternion.Euler(Vector3.up * amuPlayer.m_fOrient));
            cmdLocalRotation.Execute();
        }

        // camera follow mainPlayer
        if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
        {
            // move camera
            this.FreeCamera();
        }
    }

    /// <summary>
    /// For transport items, sends HidePlayer to the player object, attaches it at the anchor's
    /// origin, and moves the camera for the main player. No position is saved, because the stop
    /// path places the player at a dock instead.
    /// </summary>
    private void PlayerFollowDevice()
    {
        this.m_Player.SendMessage("HidePlayer", SendMessageOptions.DontRequireReceiver);

        Transform trans = this.m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();

        Command_SetParent cmd1 = new Command_SetParent(this.m_Player.cachedTransform, trans);
        cmd1.Execute();

        Command_SetLocalPosition cmd2 = new Command_SetLocalPosition(this.m_Player.cachedTransform, Vector3.zero);
        cmd2.Execute();

        Command_SetLocalRotation cmd3 = new Command_SetLocalRotation(this.m_Player.cachedTransform, Quaternion.Euler(Vector3.up));
        cmd3.Execute();

        // camera follow mainPlayer
        if (CommonLogicData.IsMainPlayer(this.m_Player.RoleAttr.RoleID))
        {
            // move camera
            this.MoveCamera();
        }
    }

    /// <summary>
    /// Shows the player again and places it at the dock that AmusementScene.GetCurDockTrans returns
    /// for m_PlayerTransport. The scene component is read from CSceneBehaviour.Current's
    /// GameObject, not from CurScene.
    /// </summary>
    private void DisPlayerFollowDevice()
    {
        this.m_Player.SendMessage("ShowPlayer", SendMessageOptions.DontRequireReceiver);

        if (CSceneBehaviour.Current != null)
        {
            AmusementScene amusementScene = CSceneBehaviour.Current.gameObject.GetComponent<AmusementScene>();

            if (amusementScene != null)
            {
                Transform dockTran = null;

                if (this.m_SceneItem.IsTransport)
                {
                    // The dock lookup runs only when an item exists at
                    // AmusementData.m_MeItemIndex, and myDock is only null-checked. If any lookup
                    // fails, dockTran stays null and the same three steps run with a null parent.
                    ISceneItem myDock = CSceneBehaviour.Current.GetSceneObjByIndex(AmusementData.m_MeItemIndex);

                    if (myDock != null)
                    {
                         dockTran = amusementScene.GetCurDockTrans(this.m_PlayerTransport);
                    }
                }

                Command_SetParent cmd1 = new Command_SetParent(this.m_Player.cachedTransform, dockTran);
                cmd1.Execute();

                Command_SetLocalPosition cmd2 = new Command_SetLocalPosition(this.m_Player.cachedTransform, Vector3.zero);
                cmd2.Execute();

                Command_SetLocalRotation cmd3 = new Command_SetLocalRotation(this.m_Player.cachedTransform, Quaternion.Euler(Vector3.up));
                cmd3.Execute();
            }
        }

        // After being posed under the dock the player is detached, so it no longer moves with the
        // dock.
        Command_SetParent cmdSetParent = new Command_SetParent(this.m_Player.cachedTransform, null);
        cmdSetParent.Execute();

        // camera follow mainPlayer
        if (CommonLogicData.IsMainPlayer(this.m_Player.RoleAttr.RoleID))
        {
            // move camera
            this.FreeCamera();

            // send move info after device move to port
            this.m_Player.SendMessage("RequestSyncMoveInfo", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Saves the player's world position and yaw, then stores the current style and switches
    /// CurrentStyle to PickUpItem. It attaches the player to the anchor at
    /// PickUpItemBehaviour.PlayerPos, or at zero without that component, and moves the camera for
    /// the main player.
    /// </summary>
    private void PlayerPickUpBehaviour()
    {
        // player attr
        AmusementPlayer amuPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);

        if (amuPlayer != null)
        {
            amuPlayer.m_fPosX = this.m_Player.cachedTransform.position.x;
            amuPlayer.m_fPosY = this.m_Player.cachedTransform.position.y;
            amuPlayer.m_fPosZ = this.m_Player.cachedTransform.position.z;

            amuPlayer.m_fOrient = this.m_Player.cachedTransform.rotation.eulerAngles.y;
        }

        // The old style has to be read before the next line overwrites it, or StopPickUpBehaviour
        // would restore PickUpItem.
        this.m_PrevStyleType =  this.m_Player.CurrentStyle;
        this.m_Player.CurrentStyle = PlayerStyleType.PickUpItem;

        // obj parent
        Transform trans = this.m_SceneItem.SceneBehaviour.GetPlayerMoveToTrans();

        Command_SetParent cmd1 = new Command_SetParent(this.m_Player.cachedTransform, trans);
        cmd1.Execute();

        Vector3 playerPos = Vector3.zero;

        PickUpItemBehaviour pickUpItem = this.m_SceneItem.Go.GetComponent<PickUpItemBehaviour>();
        if (pickUpItem != null)
        {
            playerPos = pickUpItem.PlayerPos;
        }

        Command_SetLocalPosition cmd2 = new Command_SetLocalPosition(this.m_Player.cachedTransform, playerPos);
        cmd2.Execute();

        Command_SetLocalRotation cmd3 = new Command_SetLocalRotation(this.m_Player.cachedTransform, Quaternion.Euler(Vector3.up));
        cmd3.Execute();

        // camera follow mainPlayer
        if (CommonLogicData.IsMainPlayer(this.m_Player.RoleAttr.RoleID))
        {
            // move camera
            this.MoveCamera();
        }
    }

    /// <summary>
    /// Undoes PlayerPickUpBehaviour's pose: it stops the animation, detaches, restores the saved
    /// position and yaw when a guest record exists, and frees the camera for the main player. The
    /// style itself is restored by StopPickUpBehaviour.
    /// </summary>
    private void DisPlayerPickUpBehaviour()
    {
        // player attr
        AmusementPlayer amuPlayer = AmusementData.GetAmusementGuestById(m_Player.RoleAttr.RoleID);

        if (amuPlayer != null)
        {
            // stop animation
            Command_StopPlayerAnimation cmd1 = new Command_StopPlayerAnimation(m_Player);
            cmd1.Execute();

            // parent
            Command_SetParent cmd2 = new Command_SetParent(m_Player.cachedTransform, null);
            cmd2.Execute();

            Command_SetLocalPosition cmdLocalPos = new Command_SetLocalPosition(m_Player.transform,
                    new Vector3(amuPlayer.m_fPosX, amuPlayer.m_fPosY, amuPlayer.m_fPosZ));
            cmdLocalPos.Execute();

            Command_SetLocalRotation cmdLocalRotation = new Command_SetLocalRotation(m_Player.cachedTransform, 
                                                            Quaternion.Euler( Vector3.up * amuPlayer.m_fOrient));
            cmdLocalRotation.Execute();
        }

        // camera follow mainPlayer
        if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
        {
            // move camera
            this.FreeCamera();
        }
    }

    /// <summary>
    /// Picks the particle by relation: Lover gives the express-love effect, Couple gives the
    /// show-love effect, and any other value gives none. Looping is turned off before Play, so each
    /// call runs the particle once.
    /// </summary>
    private void PlayExpressLoveEffect(byte relationType)
    {
        ParticleSystem particle = null;

        if (relationType == (byte)RelationType.Lover)
        {
            particle = this.m_SceneItem.SceneBehaviour.GetExpressLoveEffect();
        }
        else if (relationType == (byte)RelationType.Couple)
        {
            particle = this.m_SceneItem.SceneBehaviour.GetShowLoveEffect();
        }

        if(particle != null)
        {
            particle.loop = false;
            particle.Play();
        }
    }
    #endregion
}
