/*
 * Plain data for the player offered as a friend: ID, name, sex byte, VIP flag and VIP level.
 */
namespace LoveDance.Client.Logic.Friend
{
    /// <summary>
    /// 心动舞伴配对成功后问是否加为好友的那个玩家（ui_heartbeatmakefriend的ExData）
    /// </summary>
    public class HeartBeatMakeFriendData
    {
        public uint m_FriendID;
        /// <summary>
        /// The name starts empty, not null.
        /// </summary>
        public string m_FriendName = string.Empty;
        public byte m_FriendSex;
        public bool m_IsVip;
        public ushort m_VipLev;
    }
}
