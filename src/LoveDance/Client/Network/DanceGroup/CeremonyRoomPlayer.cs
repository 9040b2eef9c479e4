using UnityEngine;

namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// A player the ceremony puts on its stage: the applicant or a rookie with his seat index, and
    /// the player standing for him in the room outside. No first-commit line names this record; it
    /// is named as the wedding's WeddingRoomPlayer is.
    /// </summary>
    public class CeremonyRoomPlayer
    {
        public int m_nRookieIndex;

        /// <summary>
        /// 场景外代表这位玩家的角色
        /// </summary>
        public MonoBehaviour m_Player;
    }
}
