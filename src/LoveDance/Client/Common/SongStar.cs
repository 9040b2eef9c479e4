namespace LoveDance.Client.Common
{
    public enum SongStar : byte
    {
    }
}
