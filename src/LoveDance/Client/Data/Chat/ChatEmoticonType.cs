namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// The kind of an emoticon group, stored as a byte in the group table.
    /// </summary>
    public enum ChatEmoticonType : byte
    {
        None = 0,
        Static = 1,
        Animated = 2,
    }
}
