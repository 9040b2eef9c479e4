/*
 * Runs a PlayMaker state machine that moves one player through a transform booth and handles the
 * messages the machine sends back. DoOperation hides the player and records the exit point as the
 * player's saved position. It then hands the player object to the FSM and fires "Enter". The FSM
 * reports progress through OnFSMMSG, and MSGHandleMsg dispatches "OnDressUp" and "OnFinish" to
 * their handlers. Finish(roleID) fires "Exit" for the current player. OnStopOperation shows the
 * player again and restores the saved position and yaw. m_CurrentPlayer is the state shared by all
 * these calls.
 */
using UnityEngine;
using LoveDance.Client.Logic;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Logic.Amusement;
using HutongGames.PlayMaker;
using LoveDance.Client.Common;
using System.Collections.Generic;

/// <summary>
/// Maps a message key to one callback. Adding the same key again replaces the earlier callback, and
/// unknown keys, or any key before the first AddHandle, are ignored.
/// </summary>
public class MSGHandleMsg<T>
{
    private Dictionary<T, Callback> m_Handle;
    public void AddHandle(T t,Callback cb)
    {
        if (m_Handle == null)
        {
            m_Handle = new Dictionary<T, Callback>();
        }
        m_Handle[t] = cb;
    }
    public void Handle(T key)
    {
      
        Callback cb = m_Handle != null && m_Handle.ContainsKey(key) ? m_Handle[key] : null;
        if (cb != null)
        {
            cb();
        }
    }
}
public class SceneTransformItem : MonoBehaviour, ISceneItemOperation,IFSMMsgHandle
{
    //状态切换后进行相应的操作
    [SerializeField]
    private int[] m_TransformId;//点击的配置
    [SerializeField]
    private PlayMakerFSM m_FSM;//供动作机

   
    [SerializeField]
    private Transform m_OutTrans;//离开时的位置

    private PlayerBase m_CurrentPlayer;

    [SerializeField]
    private float m_Min= 3f;

    private MSGHandleMsg<string> handle;
    private FsmGameObject m_FSMGOPlayer;//传递给动作机

    void Awake()
    {
        if (m_FSM != null)
        {
            // The FSM must declare a GameObject variable named "GoPlayer"; if it doesn't, the
            // player is never passed on.
            m_FSMGOPlayer = m_FSM.FsmVariables.FindFsmGameObject("GoPlayer");
        }
        handle =  new MSGHandleMsg<string>();
        // Message strings must match exactly what the FSM sends through OnFSMMSG.
        handle.AddHandle("OnFinish",OnFinish);
        handle.AddHandle("OnDressUp",OnDressUp);

    }

    //做动作
    public void DoOperation(SceneBehaviourParam param)
    {
        if (param == null)
        {
            return;
        }
        // Assigned before validation, so a player without RoleAttr still becomes the current
        // player even though nothing else happens.
        this.m_CurrentPlayer = param.m_Player;
        if (m_CurrentPlayer == null || m_CurrentPlayer.RoleAttr == null)
        {
            return;
        }
        uint roleID = m_CurrentPlayer.RoleAttr.RoleID;
        //发送消息给传入的player
        m_CurrentPlayer.SendMessage("ShowMovePlayer", false, SendMessageOptions.DontRequireReceiver);
        //记住上次位置
        AmusementPlayer amPlayer = AmusementData.GetAmusementGuestById(roleID);
        if (amPlayer != null && m_OutTrans != null)
        {
            // Overwrites the guest's stored position and yaw with the exit transform, which is
            // what OnStopOperation later restores.
            amPlayer.m_fPosX = m_OutTrans.position.x;
            amPlayer.m_fPosY = m_OutTrans.position.y;
            amPlayer.m_fPosZ =m_OutTrans.position.z;
            amPlayer.m_fOrient = m_OutTrans.rotation.eulerAngles.y;
        }
        if (m_FSMGOPlayer != null)
        {
            m_FSMGOPlayer.Value = m_CurrentPlayer.cachedGameObject;
        }
        SendEvent("Enter");
       
    }

    public void OnStopOperation(SceneBehaviourParam param)
    {
        if (param == null)
        {
            return;
        }
        PlayerBase player =param.m_Player;
        // A mismatch is only logged; the passed player is still restored.
        if (player != m_CurrentPlayer)
        {
            Debug.LogWarning("SceneTransformItem.OnStopOperation player is not same as m_CurrentPlayer");
        }
        if (player == null || player.RoleAttr ==null)
        {
            return;
        }
 
        player.SendMessage("ShowMovePlayer", true, SendMessageOptions.DontRequireReceiver);
        uint roleID = player.RoleAttr.RoleID;
        AmusementPlayer amPlayer = AmusementData.GetAmusementGuestById(roleID);
        if (amPlayer == null)
        {
            return;
        }
        Transform traneform =player.cachedTransform;

        // Detaches the player from any parent, then applies the saved position and a rotation
        // about the Y axis only.
        Command.DoCommandTask(new Command[]{
           new Command_SetParent(traneform,null),
           new Command_SetLocalPosition(traneform,new Vector3(amPlayer.m_fPosX
                , amPlayer.m_fPosY, amPlayer.m_fPosZ)),
           new Command_SetLocalRotation(traneform,Quaternion.Euler(Vector3.up*amPlayer.m_fOrient))
            
        });

        // Reached only when the guest record exists, so an early return leaves m_CurrentPlayer
        // set.
        m_CurrentPlayer = null;

    }

    public void OnFSMMSG(string msg) 
    {
        if (handle != null)
        {
            handle.Handle(msg);
        }
    }

    public void Finish(uint roleID)
    {
        if (m_CurrentPlayer != null && m_CurrentPlayer.RoleAttr != null)
        {
            // Exit is ignored for any role other than the current player.
            if (m_CurrentPlayer.RoleAttr.RoleID == roleID)
            {
                SendEvent("Exit");
            }
        }
    }

    #region 消息回调

    private void OnDressUp()//装扮
    {
        if (m_CurrentPlayer != null)
        {
            if (CommonLogicData.MainPlayer == m_CurrentPlayer )
            {

                // The sex type selects the array slot; an index past the array's end gives ID 0.
                int index = ((int)(CommonLogic.GetPlayerSexType(m_CurrentPlayer)));
                int transformId = m_TransformId != null && m_TransformId.Length > index ?
                    m_TransformId[index] : 0;
                // Works as a toggle, for example with m_TransformId {5, 7} and index 1: a current
                // ID of 7 sends 0, and any other ID sends 7. A null RoleAttr also sends 0.
                if (m_CurrentPlayer.RoleAttr != null && m_CurrentPlayer.RoleAttr.AmusentTransformID != transformId)
                {
                    m_CurrentPlayer.SyncAmusementTransform(transformId);
                }
                else
                {
                    m_CurrentPlayer.SyncAmusementTransform(0);
                }
             
            }
        }
        
    }

    #endregion

    private void SendEvent(string eventName)
    {
        if (m_FSM != null)
        {
            m_FSM.SendEvent(eventName);
        }
    }

    private void OnFinish()
    {
        
        // Only the local main player asks the current scene behaviour to stop using the item;
        // other players' FSMs finishing do nothing here.
        if ((m_CurrentPlayer == CommonLogicData.MainPlayer) &&
            CSceneBehaviour.Current!= null)
        {
            CSceneBehaviour.Current.gameObject.SendMessage("RequestStopUseAmusementItem",
                SendMessageOptions.DontRequireReceiver);
        }

    }
}
