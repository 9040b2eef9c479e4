namespace LoveDance.Client.Network.Friend
{
    public enum InviteStarError : byte
    {
    }
}
