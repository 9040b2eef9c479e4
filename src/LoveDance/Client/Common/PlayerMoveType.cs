/*
 * Byte-sized codes for how a character moves: not at all, walking or flying.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 角色移动方式
    /// </summary>
    public enum PlayerMoveType : byte
    {
        None = 0,
        Walk = 1,
        Fly = 2,
    }
}
