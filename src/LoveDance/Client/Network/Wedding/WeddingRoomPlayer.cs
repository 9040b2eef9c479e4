/*
 * Holds one wedding room guest, adding the wedding role, IDs and scene object to the room player's
 * data.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Network.Room;
using UnityEngine;

namespace LoveDance.Client.Network.Wedding
{
    /// <summary>
    /// 婚礼房间中的一位宾客（新郎、新娘、司仪或普通宾客）
    /// </summary>
    public class WeddingRoomPlayer : RoomPlayerInfo
    {
        /// <summary>
        /// 在婚礼中的身份（EPlayerType）
        /// </summary>
        public byte m_PlayerType;
        public uint m_CoupleId;
        public uint m_nSmallRoleId;
        public uint m_GroupId;

        /// <summary>
        /// 场景中代表这位宾客的角色
        /// </summary>
        public MonoBehaviour m_Player;

        /// <summary>
        /// 外观的算法与娱乐场景中的玩家（AmusementPlayer）相同
        /// </summary>
        public BriefAttr GetBriefAttr()
        {
            // Each call wraps this guest in a new AmusementPlayer, so the brief attributes are
            // rebuilt from the guest's current fields.
            return new AmusementPlayer(this).GetBriefAttr();
        }
    }
}
