/*
 * One synced move, with Pos and Direction both starting at zero. IsDirctionXZEmpty ignores
 * Direction.y, so a purely vertical direction still counts as stopped.
 */
using UnityEngine;

namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// 服务器同步来的一次玩家移动：停下时的位置或移动的方向
    /// </summary>
    public class PlayerMoveToInfo
    {
        public Vector3 Pos = Vector3.zero;
        public Vector3 Direction = Vector3.zero;

        /// <summary>
        /// 水平方向为零，即停在Pos
        /// </summary>
        public bool IsDirctionXZEmpty
        {
            get { return Direction.x == 0 && Direction.z == 0; }
        }
    }
}
