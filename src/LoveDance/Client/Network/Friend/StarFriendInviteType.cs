namespace LoveDance.Client.Network.Friend
{
    /// <summary>
    /// The kind of a star friend invitation; sent as a byte.
    /// </summary>
    public enum StarFriendInviteType : byte
    {
    }
}
