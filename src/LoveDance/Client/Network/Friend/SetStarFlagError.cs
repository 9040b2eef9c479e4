namespace LoveDance.Client.Network.Friend
{
    public enum SetStarFlagError : byte
    {
    }
}
