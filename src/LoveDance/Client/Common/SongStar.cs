namespace LoveDance.Client.Common
{
    /// <summary>
    /// Star rating of a song stage, from the stage table's star byte; None when it has none.
    /// </summary>
    public enum SongStar : byte
    {
        None = 0,
    }
}
