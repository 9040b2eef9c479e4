/*
 * Switches a character between move and stand animations by watching its movement motor each frame
 * and acting only when the moving state changes. Start pulls the motor, style and role ID from a
 * PlayerBase on the same object; Update then plays the new state on the style, or through
 * VehicleData keyed by role ID when the character has a vehicle.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Vehicle;

/// <summary>
/// 角色动画移动控制器
/// </summary>
public class AnimationMoveController : MonoBehaviour
{
    /// <summary>
    /// 移动控制器
    /// </summary>
    [SerializeField]
    private MovementMotor m_PlayerMotor;

    /// <summary>
    /// 角色Id  
    /// </summary>
    private uint m_nRoleID;

    /// <summary>
    /// 角色风格
    /// </summary>
    private PlayerStyle m_PlayerStyle;

    /// <summary>
    /// 角色当前动作状态
    /// </summary>
    private AniMoveState m_CurAniState;

    private void Start()
    {
        // Without a PlayerBase the inspector-assigned motor stays and the style stays null, so the
        // state is still tracked but no animation is played.
        PlayerBase player = (PlayerBase)gameObject.GetComponent<PlayerBase>();
        if (player != null)
        {
            m_PlayerMotor = player.MovementMotor;
            m_PlayerStyle = player.RoleStyle;
            m_nRoleID = player.RoleAttr.RoleID;
        }
    }

    private void Update()
    {
        // A null motor counts as not moving.
        if (m_PlayerMotor != null && m_PlayerMotor.IsMoving)
        {
            //获取移动状态
            if (m_CurAniState == AniMoveState.Stand)
            {
                if (m_PlayerStyle != null)
                {
                    if (m_PlayerStyle.HasVehicle)
                        VehicleData.SyncVehiclePlayerAnimation(m_nRoleID, AniMoveState.Move);
                    else
                        m_PlayerStyle.PlayMoveAnimation(AniMoveState.Move);
                }

                m_CurAniState = AniMoveState.Move;
            }
        }
        else
        {
            if (m_CurAniState == AniMoveState.Move)
            {
                if (m_PlayerStyle != null)
                {
                    if (m_PlayerStyle.HasVehicle)
                        VehicleData.SyncVehiclePlayerAnimation(m_nRoleID, AniMoveState.Stand);
                    else
                        m_PlayerStyle.PlayMoveAnimation(AniMoveState.Stand);
                }
            }

            m_CurAniState = AniMoveState.Stand;
        }
    }
}
