/*
 * A plain holder for one dance room's summary in the lobby list; whatever code decodes that list
 * fills its fields.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 大厅房间列表中的一个舞蹈房间：房间号、名字、有无密码、是否开始、是否置顶、模式、徽章颜色、
    /// VIP等级、人数上限和各位置上玩家的性别
    /// 首次提交中没有携带大厅房间列表的消息，所以这里没有解码
    /// </summary>
    public class RoomBriefInfo
    {
        public uint m_nRoomID;
        public string m_strRoomName = string.Empty;
        public bool m_bHasPwd;
        public bool m_bHasStart;
        public bool m_bTop;
        public byte m_nModeID;
        public byte m_nRoomColor;
        public int m_vipRank;
        public byte m_nRoomCapacity;
        /// <summary>
        /// Starts as an empty array rather than null, so Length can be read before it is filled; it
        /// holds one sex byte per seat.
        /// </summary>
        public byte[] m_szPlayerSex = new byte[0];
    }
}
