namespace LoveDance.Client.Network.MusicList
{
    public enum MusicListRankingType : byte
    {
    }
}
