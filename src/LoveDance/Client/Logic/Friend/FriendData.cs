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
    }
}
