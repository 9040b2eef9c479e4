namespace LoveDance.Client.Common
{
    /// <summary>
    /// Difficulty of a song, stored and sent as a byte.
    /// </summary>
    public enum SongLevel : byte
    {
        Easy = 1,
        Normal = 2,
        Hard = 3,
    }
}
