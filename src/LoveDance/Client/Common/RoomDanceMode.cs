/*
 * Byte codes for a room's dance mode; only None, where each player dances alone, is named.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 房间的跳舞方式，由GameMsg_S2C_UpdateWholeRoomTeamInfo的m_RoomDanceMode带来；None是各自跳，其余是分队跳
    /// </summary>
    public enum RoomDanceMode : byte
    {
        None = 0,
    }
}
