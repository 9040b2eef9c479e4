namespace LoveDance.Client.Network.Friend
{
    /// <summary>
    /// Why following a friend failed; sent as a byte, with the codes the server defines.
    /// </summary>
    public enum FriendFollowError : byte
    {
    }
}
