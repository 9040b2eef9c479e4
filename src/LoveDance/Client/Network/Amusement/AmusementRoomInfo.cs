/*
 * A plain data holder with no methods for the amusement room the client is in: its settings, its
 * players, the ongoing actions and events, and three maps of device use, poses and invite types.
 * It neither decodes nor checks anything, so whatever fills it must keep the values consistent
 * with each other.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// 进入游乐园房间时的整个房间信息：房间设置、玩家、正在进行的动作和设备活动
    /// 首次提交中没有携带游乐园房间的消息，所以这里没有解码
    /// </summary>
    public class AmusementRoomInfo
    {
        public bool m_isCatWalk;
        public uint m_RoomID;
        public byte m_SceneID;
        public byte m_TitelID;
        public string m_RoomName = string.Empty;
        public bool m_HasPwd;
        public string m_RoomPwd = string.Empty;
        public bool m_IsHost;
        public byte m_RoomCapacity;
        public int m_RoomCapacityMax;
        public byte m_RoomType;
        public byte m_nRoomColor;

        /// <summary>
        /// All three lists start empty rather than null, and a room with no players, actions or
        /// events simply leaves them empty.
        /// </summary>
        public List<AmusementPlayer> m_PlayerList = new List<AmusementPlayer>();
        public List<AmusementActionParam> m_ActionList = new List<AmusementActionParam>();
        public List<AmusementEventParam> m_EventList = new List<AmusementEventParam>();

        /// <summary>
        /// 正在使用设备的玩家和设备编号
        /// </summary>
        public Dictionary<uint, byte> m_mapUsingDevice = new Dictionary<uint, byte>();

        /// <summary>
        /// 正在摆姿势的玩家和姿势编号
        /// </summary>
        public Dictionary<uint, byte> m_mapPosing = new Dictionary<uint, byte>();

        /// <summary>
        /// 各设备的邀请方式
        /// </summary>
        public Dictionary<byte, byte> m_DeviceInviteType = new Dictionary<byte, byte>();
    }
}
