namespace LoveDance.Client.Common
{
    public enum SongLevel : byte
    {
    }
}
