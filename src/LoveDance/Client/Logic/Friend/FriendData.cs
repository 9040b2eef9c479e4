using System.Collections.Generic;
using LoveDance.Client.Network.Friend;

namespace LoveDance.Client.Logic.Friend
{
    /// <summary>
    /// 玩家的好友列表
    /// </summary>
    public static class FriendData
    {
        // No first-commit message carries the player's friend list, so it stays empty.
        private static List<FriendInfo> s_FriendList = new List<FriendInfo>();

        /// <summary>
        /// 这个角色是不是玩家的好友
        /// </summary>
        public static bool IsInFriendList(uint roleId)
        {
            for (int i = 0; i < s_FriendList.Count; i++)
            {
                if (s_FriendList[i] != null && s_FriendList[i].m_nRoleID == roleId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The friend's info; null for a role not on the list.
        /// </summary>
        public static FriendInfo GetFriend(uint roleId)
        {
            for (int i = 0; i < s_FriendList.Count; i++)
            {
                if (s_FriendList[i] != null && s_FriendList[i].m_nRoleID == roleId)
                {
                    return s_FriendList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The info of a role on the black list; no first-commit message carries the black list
        /// either, so none.
        /// </summary>
        public static FriendInfo GetBlackFriend(uint roleId)
        {
            return null;
        }
    }
}
