/*
 * A room player's role, dancer or audience, stored in one byte.
 */
namespace LoveDance.Client.Logic.Room
{
    /// <summary>
    /// 房间中的身份
    /// </summary>
    public enum RoleRoomType : byte
    {
        Dancer = 0,
        Audience = 1,
    }
}
