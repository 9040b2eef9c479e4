/*
 * Drives the main player from the joystick and keeps the main camera behind them. Awake caches the
 * MovementMotor on the same object. Each Update writes the joystick position to the motor as a
 * direction, unless syncing is off or a couple-cloth move is running. Each LateUpdate moves
 * Camera.main to the player's position plus a fixed offset and aims it at the player.
 */
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 主角的移动控制：按摇杆给出移动方向，让场景相机跟着主角
    /// </summary>
    public class PlayerMoveController : MonoBehaviour
    {
        /// <summary>
        /// 相机相对主角的位置
        /// </summary>
        public Vector3 m_CameraOffset = new Vector3(0f, 3f, -6f);

        /// <summary>
        /// While false, Update stops writing a direction; the motor keeps the last one written.
        /// </summary>
        private bool m_SyncMoveInfo = true;
        private bool m_IsCoupleClothMoving = false;
        /// <summary>
        /// Read once in Awake, so a motor added after this component stays unseen, and Update then
        /// does nothing.
        /// </summary>
        private MovementMotor m_Motor = null;

        /// <summary>
        /// 是否把移动同步给其他玩家（坐在别人坐骑上时不同步）
        /// </summary>
        public void SetSyncMoveInfo(bool sync)
        {
            m_SyncMoveInfo = sync;
        }

        /// <summary>
        /// 情侣装动作移动中，这时不接受输入
        /// </summary>
        public bool IsCoupleClothMoving
        {
            set { m_IsCoupleClothMoving = value; }
        }

        void Awake()
        {
            m_Motor = GetComponent<MovementMotor>();
        }

        void Update()
        {
            // Any of the three blocks input for this frame. The camera still follows in
            // LateUpdate.
            if (m_Motor == null || !m_SyncMoveInfo || m_IsCoupleClothMoving)
            {
                return;
            }
            // When there is no joystick instance, the motor's direction is left unchanged.
            JoystickControl joystick = JoystickControl.Singletion;
            if (joystick != null)
            {
                Vector2 pos = joystick.Position;
                // The joystick's 2D position maps onto the ground plane: x stays x and the stick's
                // y becomes world z, with height 0. For example, (0.5, -1) gives (0.5, 0, -1).
                m_Motor.movementDirection = new Vector3(pos.x, 0f, pos.y);
            }
        }

        /// <summary>
        /// Runs after every Update, so the camera uses the player's position after this frame's
        /// movement.
        /// </summary>
        void LateUpdate()
        {
            // A scene with no main camera is skipped.
            Camera cam = Camera.main;
            if (cam != null)
            {
                // The offset is in world axes, not turned with the player. For example, a player
                // at (10, 0, 5) puts the camera at (10, 3, -1) with the default offset.
                cam.transform.position = transform.position + m_CameraOffset;
                // Aims at the player's pivot, so with the default offset the camera looks down at
                // it.
                cam.transform.LookAt(transform);
            }
        }
    }
}
