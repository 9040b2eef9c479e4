namespace LoveDance.Client.Network.Friend
{
    public enum StarFriendInviteType : byte
    {
    }
}
