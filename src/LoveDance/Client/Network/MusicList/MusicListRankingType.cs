namespace LoveDance.Client.Network.MusicList
{
    /// <summary>
    /// Which song ranking a list is; sent as a byte.
    /// </summary>
    public enum MusicListRankingType : byte
    {
    }
}
