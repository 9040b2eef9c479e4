using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// The bones of a player's body, as ChildBone is a child's: the root bone, the point that
    /// follows where the player really is while it dances.
    /// </summary>
    public class PlayerBone : MonoBehaviour
    {
        public Transform m_RootBone = null;
    }
}
