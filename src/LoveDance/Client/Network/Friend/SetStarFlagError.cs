namespace LoveDance.Client.Network.Friend
{
    /// <summary>
    /// Why setting the star friend mark failed; sent as a byte, with the codes the server defines.
    /// </summary>
    public enum SetStarFlagError : byte
    {
    }
}
