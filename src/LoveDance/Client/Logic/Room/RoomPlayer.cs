/*
 * A plain record of one room player's state, which RoomData stores and finds by RoleID or RolePos.
 */
namespace LoveDance.Client.Logic.Room
{
    /// <summary>
    /// 舞蹈房间中的一个玩家：身份、位置、队伍和所乘坐骑
    /// </summary>
    public class RoomPlayer
    {
        /// <summary>
        /// RoomData keys every lookup and replacement on this id; two records with the same id in
        /// one list collapse into one.
        /// </summary>
        public uint RoleID;
        public string RoleName = string.Empty;
        public RoleRoomType RoleType = RoleRoomType.Dancer;

        /// <summary>
        /// 在房间中的位置
        /// </summary>
        public int RolePos;
        public bool IsVIP;
        public ushort VIPLevel;

        /// <summary>
        /// 组队模式中的队伍颜色
        /// </summary>
        public byte TeamColor;

        /// <summary>
        /// 心动模式中的队伍
        /// </summary>
        public byte HBTeam;

        /// <summary>
        /// 这一局的成绩
        /// </summary>
        public RoomMark MarkInfo = new RoomMark();

        public uint m_nCurVehicleID;
        public uint m_nCurVehicleOwnerID;
        public int m_nCurVehiclePos;
    }
}
