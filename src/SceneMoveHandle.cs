/*
 * Takes a player through a scripted move driven by a PlayMaker FSM. Callers set m_Player,
 * m_LandPoint and m_OnFinishCb, then call Execute, which runs ItorExecute on a lazily created
 * CoroutineHelper. The coroutine saves and overrides the player's title, move type, style, child
 * visibility and, for the main player, the camera. It then passes the player and landing point to
 * the FSM, plays an animation and sends "Execute". The FSM reports back through
 * OnFSMMSG("OnFinish"), and OnFinish restores the saved state before invoking m_OnFinishCb.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using HutongGames.PlayMaker;

public class SceneMoveHandle : MonoBehaviour
{
    [SerializeField]
    PlayMakerFSM m_MainFSM;

    [SerializeField]
    string m_PlayerAniName;
    [SerializeField]
    WrapMode m_PlayerAniWrap;
    [SerializeField]
    Transform m_CameraParent;
    [SerializeField]
    /***是否显示头顶信息***/
    bool m_ShowTitle = false;
    [SerializeField]
    bool m_ShowChild = false;
    [SerializeField]
    bool m_ShowExtraSpEffect = false;
    [SerializeField]
    Vector3 m_CameraRotate = Vector3.zero;

    [NonSerialized]
    public GameObject m_LandPoint;//弹出地点（用于一些弹出物体的Map上面）
    [NonSerialized]
    public PlayerBase m_Player;
    [NonSerialized]
    public Callback m_OnFinishCb;//玩家完整弹出后的回调

    /// <summary>
    /// The m_Ori fields hold values saved by ItorExecute and read back by OnFinish; a second
    /// Execute before OnFinish overwrites them.
    /// </summary>
    PlayerStyleType m_OriStyle;
    bool m_OriTitleEnable = false;
    bool m_OriChildEnable = false;
    PlayerMoveType m_OriMoveType;
    Quaternion m_OrgCamera = Quaternion.identity;

    CoroutineHelper m_CorExecute;

    FsmGameObject m_FSMGOPlayer;
    FsmGameObject m_FSMGOLand;

    /// <summary>
    /// Maps FSM message strings to handlers; Awake registers only "OnFinish".
    /// </summary>
    MSGHandleMsg<string> handle;

    Transform mTrans;
    public Transform cachedTransform
    {
        get
        {
            if (mTrans == null)
            {
                mTrans = base.transform;
            }
            return mTrans;
        }
    }

    CoroutineHelper CorExecute
    {
        get
        {
            // Created on first use and bound to MainCoroutine.mainCoroutine, so Reset does nothing
            // to the coroutine until Execute has run once.
            if (m_CorExecute == null)
                m_CorExecute = new CoroutineHelper(MainCoroutine.mainCoroutine, ItorExecute);
            return m_CorExecute;
        }
    }

    void Awake()
    {
        if (m_MainFSM != null && m_MainFSM.FsmVariables != null)
        {
            // When either FSM variable is null, the matching assignment in ItorExecute is skipped.
            m_FSMGOPlayer = m_MainFSM.FsmVariables.FindFsmGameObject("GoPlayer");
            m_FSMGOLand = m_MainFSM.FsmVariables.FindFsmGameObject("GoLand");
        }

        handle = new MSGHandleMsg<string>();
        handle.AddHandle("OnFinish", OnFinish);
    }

    public void OnFSMMSG(string msg)
    {
        if (handle != null)
            handle.Handle(msg);
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public void Reset()
    {
        // Drops the player and callback without restoring any saved player or camera state, and
        // without calling OnFinish.
        if(m_MainFSM != null)
            m_MainFSM.SendEvent("ResetState");
        m_Player = null;
        m_OnFinishCb = null;

        if (m_CorExecute != null)
            m_CorExecute.StopCoroutine();
    }

    public void Execute()
    {
        CorExecute.StartCoroutine(true);
    }

    IEnumerator ItorExecute()
    {
        IEnumerator itor = null;

        // The FSM is reset before the player check, so it leaves any earlier run even when this
        // run aborts.
        if(m_MainFSM != null)
            m_MainFSM.SendEvent("ResetState");

        // Aborting here changes nothing on the player and never calls OnFinish or m_OnFinishCb.
        if (m_Player == null || m_Player.RoleAttr == null)
            yield break;

        m_Player.SetBodyScale(1);

        PlayerTitleBase playerTitle = m_Player.RoleTitle;
        if (playerTitle != null)
        {
            m_OriTitleEnable = playerTitle.IsEnable;
            playerTitle.EnableTitle(m_ShowTitle);
        }

        // The animation is refreshed right after the move type changes so the move animation
        // matches the new type.
        m_OriMoveType = m_Player.PlayerMoveType;
        m_Player.PlayerMoveType = PlayerMoveType.None;
        m_Player.RoleStyle.ChangeMoveAnimation();

        if (!m_ShowExtraSpEffect)
        {
            m_Player.ShowExtraSpEffect(false);
        }

        NewChild newChild = ChildManager.GetChildByParent(m_Player);
        HideChild(newChild);

        // Only the main player's run moves the camera; OnFinish checks the same condition before
        // freeing it.
        if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
        {
            MoveCamera();
        }

        if (m_FSMGOPlayer != null)
            m_FSMGOPlayer.Value = m_Player.cachedGameObject;
        if (m_FSMGOLand != null)
            m_FSMGOLand.Value = m_LandPoint;

        m_OriStyle = m_Player.CurrentStyle;
        m_Player.CurrentStyle = PlayerStyleType.Interaction;
        PlayerInteractionStyle style = m_Player.RoleStyle as PlayerInteractionStyle;
        // The changes already made are undone by OnFinish before aborting, and the callback still
        // fires.
        if (style == null)
        {
            Debug.LogError("SceneMoveHandle.Execute style can not be null");
            OnFinish();
            yield break;
        }

        // The nested loading iterator is stepped by hand and its values are yielded outward, so
        // playback starts only after loading ends.
        itor = style.LoadAnimation(m_PlayerAniName, m_PlayerAniName, m_PlayerAniWrap, false, false);
        while (itor.MoveNext())
            yield return itor.Current;

		if(style != null)
            style.PlaySingleAnimation(m_PlayerAniName);


        // The FSM starts its sequence only after the animation has begun; it later answers with
        // "OnFinish".
        if(m_MainFSM != null)
            m_MainFSM.SendEvent("Execute");
    }

    void OnFinish()
    {
        if (m_Player != null && m_Player.RoleAttr != null)
        {
            // Restoring runs in the reverse order of the setup in ItorExecute: body size, style,
            // title, move type, then animation.
            m_Player.SendMessage("ChangeBodySize", SendMessageOptions.DontRequireReceiver);

            m_Player.CurrentStyle = m_OriStyle;
            PlayerTitleBase playerTitle = m_Player.RoleTitle;
            if (playerTitle != null)
                playerTitle.EnableTitle(m_OriTitleEnable);
            m_Player.PlayerMoveType = m_OriMoveType;
            m_Player.RoleStyle.ChangeMoveAnimation();

            // Effects were hidden only when m_ShowExtraSpEffect is false, so only then are they
            // shown again.
            if (!m_ShowExtraSpEffect)
            {
                m_Player.ShowExtraSpEffect(true);
            }

            NewChild newChild = ChildManager.GetChildByParent(m_Player);
            RevertChild(newChild);

            if (CommonLogicData.IsMainPlayer(m_Player.RoleAttr.RoleID))
            {
                FreeCamera();
                // RequireReceiver makes Unity log an error if no component on the scene object
                // handles the message.
                if (CSceneBehaviour.Current != null)
                    CSceneBehaviour.Current.gameObject.SendMessage("RequestStopUseAmusementItem", SendMessageOptions.RequireReceiver);
            }
        }

        // The callback runs even when the player is null or was cleared.
        if (m_OnFinishCb != null)
            m_OnFinishCb();
    }

    /// <summary>
    /// Records whether a child was showing and hides it unless m_ShowChild is set; with no child
    /// the flag is set to true.
    /// </summary>
    void HideChild(NewChild newChild)
    {
        if (newChild != null)
        {
            m_OriChildEnable = newChild.IsToShow;
            if (m_OriChildEnable && !m_ShowChild)
            {
                newChild.IsToShow = false;
            }
        } else {
            m_OriChildEnable = true;
        }
    }

    /// <summary>
    /// Shows the child again only when it was showing before and is now hidden, then clears the
    /// flag for the next run.
    /// </summary>
    void RevertChild(NewChild newChild)
    {
        if (m_OriChildEnable && newChild != null && !newChild.IsToShow)
        {
            newChild.IsToShow = true;
        }

        m_OriChildEnable = false;
    }

    void MoveCamera()
    {
        if (CSceneBehaviour.Current != null && CSceneBehaviour.Current.CameraControl != null)
        {
            Transform camTrans = CSceneBehaviour.Current.CameraControl.Trans;
            // Saves the world rotation; FreeCamera later sets it as a local rotation with no
            // parent, which gives the same world rotation.
            m_OrgCamera = camTrans.rotation;
            {
                // The camera is parented to m_CameraParent, moved to the main player's camera
                // offset, and then rotated by m_CameraRotate in Euler degrees.
                Command_SetParent cmd = new Command_SetParent(camTrans, m_CameraParent);
                cmd.Execute();
            }

            PlayerBase player = CommonLogicData.MainPlayer;
            if (player != null)
            {
                PlayerMoveController movecto = player.GetComponent<PlayerMoveController>();
                if (movecto != null)
                {
                    Command_SetLocalPosition cmd = new Command_SetLocalPosition(camTrans, movecto.m_CameraOffset);
                    cmd.Execute();
                }
            }

            {
                Command_SetLocalRotation cmd = new Command_SetLocalRotation(camTrans, Quaternion.Euler(m_CameraRotate));
                cmd.Execute();
            }
        }
    }

    void FreeCamera()
    {
        if (CSceneBehaviour.Current != null && CSceneBehaviour.Current.CameraControl != null)
        {
            // Unparents the camera before restoring its rotation, then resets the saved value to
            // identity.
            Command_SetParent cmd = new Command_SetParent(CSceneBehaviour.Current.CameraControl.Trans, null);
            cmd.Execute();

            Command_SetLocalRotation cmd1 = new Command_SetLocalRotation(CSceneBehaviour.Current.CameraControl.Trans, m_OrgCamera);
            cmd1.Execute();
            m_OrgCamera = Quaternion.identity;
        }
    }
}
