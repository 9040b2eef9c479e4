/*
 * Makes a player movable in the scene. AddMovingScript ensures a MovementMotor (adding a Rigidbody
 * and PlayerMovementMotor if needed), enables it, and adds a PlayerMoveController when the player
 * is the main player. It remembers that player, so RemoveMovingScript can later destroy the
 * controller and stop and disable the motor. One Moving instance tracks one player at a time, and
 * a second AddMovingScript replaces the remembered player.
 */
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 让角色在场景中可以移动：加上移动驱动，主角再加上移动控制
    /// </summary>
    public class Moving
    {
        /// <summary>
        /// The player last passed to AddMovingScript, and the only one RemoveMovingScript touches;
        /// it is cleared after removal.
        /// </summary>
        private PlayerBase m_Player = null;

        public void AddMovingScript(PlayerBase player, SceneMove sceneMove)
        {
            // A null player changes nothing, and the player remembered earlier stays.
            if (player == null)
            {
                return;
            }
            m_Player = player;

            GameObject go = player.gameObject;
            // An existing MovementMotor of any subclass is reused, so a player that already has
            // one gets no second motor.
            MovementMotor motor = go.GetComponent<MovementMotor>();
            if (motor == null)
            {
                // The Rigidbody is ensured before the motor is added, and only when the player has
                // none.
                if (go.GetComponent<Rigidbody>() == null)
                {
                    go.AddComponent<Rigidbody>();
                }
                motor = go.AddComponent<PlayerMovementMotor>();
            }
            // Enabled in both cases, which turns a motor back on after RemoveMovingScript disabled
            // it.
            motor.enabled = true;

            // Only the main player, judged by role ID, gets input control, and never a second
            // controller. Other players get a motor alone.
            if (LoveDance.Client.Logic.CommonLogicData.IsMainPlayer(player.RoleAttr.RoleID) && go.GetComponent<PlayerMoveController>() == null)
            {
                go.AddComponent<PlayerMoveController>();
            }
        }

        /// <summary>
        /// 去掉移动控制，移动驱动停下
        /// </summary>
        public void RemoveMovingScript()
        {
            // Without a prior AddMovingScript, or after an earlier removal, nothing happens.
            if (m_Player == null)
            {
                return;
            }
            // A player that is not the main player has no controller, so only the motor is
            // stopped.
            PlayerMoveController controller = m_Player.GetComponent<PlayerMoveController>();
            if (controller != null)
            {
                // Object.Destroy takes effect at the end of the frame, not at once.
                Object.Destroy(controller);
            }
            MovementMotor motor = m_Player.GetComponent<MovementMotor>();
            if (motor != null)
            {
                // The direction is zeroed before the motor is disabled, so no leftover direction
                // is applied when it is turned back on.
                motor.movementDirection = Vector3.zero;
                motor.StopAutoMove();
                motor.enabled = false;
            }
            // Cleared so that a second call does nothing.
            m_Player = null;
        }
    }
}
