namespace LoveDance.Client.Network.Friend
{
    /// <summary>
    /// Why a friend group change failed; sent as a byte, with the codes the server defines.
    /// </summary>
    public enum FriendGroupError : byte
    {
    }
}
