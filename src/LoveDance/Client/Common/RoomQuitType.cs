/*
 * Byte reasons for leaving a room; numbering starts at 1, so no member is zero.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 离开房间的原因
    /// </summary>
    public enum RoomQuitType : byte
    {
        RQT_KICK_OFF = 1,
        RQT_KICK_HOUSEOWNER = 2,
        RQT_HIDE_AND_SEEK = 3,
    }
}
