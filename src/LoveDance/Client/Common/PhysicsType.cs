/*
 * Collider kinds for a character, numbered 0 to 7; None (0) means no collider at all.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 角色碰撞体的种类
    /// </summary>
    public enum PhysicsType
    {
        None = 0,  // 没有碰撞体
        Default = 1,
        Basic = 2,
        Player = 3,
        Player_NoCollider = 4,
        Young = 5,
        NPCMinister = 6,
        Capsule_ = 7,
    }
}
