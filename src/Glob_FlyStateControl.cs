/*
 * Lets the main player switch between flying and walking from a button when the system default
 * move type is Fly. AttachFlyState matches the forbid sprite and the internal flag to the player's
 * current move type. When flying is not the default, it disables the button instead. Each toggle
 * changes the player's move type, refreshes its move animation and sends the new type with the
 * scene ID set through SetSceneID. While enabled, the component also listens for a message that
 * sends a flying player back to walking.
 */
using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Player;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Logic.Amusement;

public class Glob_FlyStateControl : NetMonoBehaviour
{
    [SerializeField]
    private UISprite m_SprFlyForbid;
    [SerializeField]
    private UIImageButton m_ImageButton;

    /// <summary>
    /// 标识当前场景的ID
    /// </summary>
    private SceneMove m_SceneId;
    /// <summary>
    /// True means flying. It starts true and flips on every toggle, and the forbid sprite is shown
    /// whenever it is false.
    /// </summary>
    private bool m_bFlyStateFlag = true;

    public void SetSceneID(SceneMove sceneID)
    {
        m_SceneId = sceneID;
    }

    public void AttachFlyState()
    {
        PlayerMoveType playerMoveType = SystemManager.SysMgr.m_DefPlayerMoveType;
        if (playerMoveType == PlayerMoveType.Fly)
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            if (player != null)
            {
                if (player.PlayerMoveType == PlayerMoveType.Fly)
                {
                    m_SprFlyForbid.gameObject.SetActive(false);
                    m_bFlyStateFlag = true;
                }
                else
                {
                    m_SprFlyForbid.gameObject.SetActive(true);
                    m_bFlyStateFlag = false;
                }
            }
        }
        else
        {
            m_ImageButton.isEnabled = false;
        }
    }

    private void OnFlyStateClickEvent()
    {
        PlayerMoveType playerMoveType = SystemManager.SysMgr.m_DefPlayerMoveType;
        if (playerMoveType == PlayerMoveType.Fly)
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            if (player != null && player.RoleStyle != null)
            {
                m_bFlyStateFlag = !m_bFlyStateFlag;
                if (m_bFlyStateFlag)
                {
                    m_SprFlyForbid.gameObject.SetActive(false);
                    player.PlayerMoveType = PlayerMoveType.Fly;
                }
                else
                {
                    m_SprFlyForbid.gameObject.SetActive(true);
                    player.PlayerMoveType = PlayerMoveType.Walk;
                }

                // In the Amusement scene, a running pose (nonzero pose ID) is stopped before the
                // move animation changes.
                if (m_SceneId == SceneMove.Amusement)
                {
                    if (AmusementData.m_MePoseID != 0)
                    {
                        AmusementMgr.RequestStopPose();
                    }
                }
                player.RoleStyle.ChangeMoveAnimation();

                SendFlyStateMsg(player.PlayerMoveType);
            }
        }
    }

    private void SendFlyStateMsg(PlayerMoveType moveType)
    {
        // The scene ID is sent as a ushort and the move type as a byte, so both enum values must
        // fit those ranges.
        NetworkMgr.SendMsg(new GameMsg_C2S_PlayerMoveType()
        {
            m_nSceneID = (ushort)m_SceneId,
            m_nMoveType = (byte)moveType
        });
    }

    protected override void OnEnable()
    {
        Messenger.AddListener("CHILDROOM_DONTFLY", OnRestFlyState);
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        Messenger.RemoveListener("CHILDROOM_DONTFLY", OnRestFlyState);
        base.OnDisable();
    }

    /// <summary>
    /// 还原玩家的飞行状态
    /// </summary>
    void OnRestFlyState()
    {
        PlayerBase player = CommonLogicData.MainPlayer;
        // Only a flying player is affected: the toggle flips the flag to false and sets Walk,
        // while a walking player is left as is.
        if (m_bFlyStateFlag == true)
        {
            OnFlyStateClickEvent();
        }
    }
}
