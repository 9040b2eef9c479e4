using LoveDance.Client.Network.Friend;

namespace LoveDance.Client.Network.LWStar
{
    /// <summary>
    /// A player a star privilege may be used on: role id, name, sex, line (-1 when offline) and
    /// charm level; the friend info is filled in on the client.
    /// </summary>
    public class LWStarPlayerEntity
    {
        public uint RoleID;
        public string RoleName = string.Empty;
        public byte Sex;
        public int Line = -1;
        public int CharmLv;
        public FriendInfo FriendInfo;
    }
}
