namespace LoveDance.Client.Common
{
    /// <summary>
    /// The page the friend window opens on.
    /// </summary>
    public enum FriendType : byte
    {
        FriendCircle = 1,
    }
}
