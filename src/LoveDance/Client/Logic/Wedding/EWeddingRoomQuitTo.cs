/*
 * Explicit values from 0 to 2 keep each destination's number fixed, even if the members are
 * reordered.
 */
namespace LoveDance.Client.Logic.Wedding
{
    /// <summary>
    /// 离开婚礼房间后去哪里
    /// </summary>
    public enum EWeddingRoomQuitTo : byte
    {
        QuitTo_WeddingHall = 0,
        QuitTo_LanternWorld = 1,
        QuitTo_FriendFollow = 2,
    }
}
