/*
 * Byte codes for where a player goes after leaving a room, such as the world or a catwalk area.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 离开房间后去哪里
    /// </summary>
    public enum RoomQuitTo : byte
    {
        World = 0,
        Lantern = 1,
        FriendRoom = 2,
        CatWalkPhoto = 3,
        CatWalkPK = 4,
        CatWalkBackStage = 5,
    }
}
