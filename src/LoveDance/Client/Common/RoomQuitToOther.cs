/*
 * Another set of byte destinations whose shared names have other values than RoomQuitTo, such as
 * CatWalkBackStage at 3 instead of 5.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 离开房间后去哪里
    /// </summary>
    public enum RoomQuitToOther : byte
    {
        World = 0,
        Lantern = 1,
        FriendFollow = 2,
        CatWalkBackStage = 3,
        AmusementHall = 4,
    }
}
