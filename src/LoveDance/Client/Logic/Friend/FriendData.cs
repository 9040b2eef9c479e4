using LoveDance.Client.Network.Friend;

namespace LoveDance.Client.Logic.Friend
{
    /// <summary>
    /// 主角的好友
    /// </summary>
    public static class FriendData
    {
        /// <summary>
        /// 这个角色是否是主角的好友
        /// </summary>
        public static bool IsInFriendList(uint roleID)
        {
            // No message of the first commit carries the player's friend list, so no one is on it.
            return false;
        }

        /// <summary>
        /// The friend's info; null for a role not on the friend list (no one, as above).
        /// </summary>
        public static FriendInfo GetFriend(uint roleID)
        {
            return null;
        }

        /// <summary>
        /// The info of a role on the black list; no message carries the black list either.
        /// </summary>
        public static FriendInfo GetBlackFriend(uint roleID)
        {
            return null;
        }
    }
}
