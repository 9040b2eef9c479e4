/*
 * Holds one room of the lantern hall's room list as plain public fields; no decode method sits
 * here, so whatever builds it sets each field directly.
 */
namespace LoveDance.Client.Network.Lantern
{
    /// <summary>
    /// 灯塔大厅房间列表中的一个房间：房间号、名字、有无密码、是否开始、是否单人、是否置顶、是否十倍、
    /// 区和关卡、人数上限和各位置上玩家的性别
    /// 首次提交中没有携带灯塔房间列表的消息，所以这里没有解码
    /// </summary>
    public class LanternRoomBriefInfo
    {
        public uint m_nRoomID;
        public string m_strRoomName = string.Empty;
        public bool m_bHasPwd;
        public bool m_bHasStart;
        public bool m_bSingle;
        public bool m_bTop;
        public bool m_bTenTimes;
        public int m_nZoneID;
        public int m_nStageID;
        public byte m_nRoomCapacity;
        /// <summary>
        /// Starts as an empty array, not null, so its Length reads 0 until a room's seats are
        /// filled in.
        /// </summary>
        public byte[] m_szPlayerSex = new byte[0];
    }
}
