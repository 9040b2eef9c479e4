namespace LoveDance.Client.Network.Friend
{
    /// <summary>
    /// Why a star friend invitation failed; sent as a byte, with the codes the server defines.
    /// </summary>
    public enum InviteStarError : byte
    {
    }
}
