namespace LoveDance.Client.Network.Friend
{
    public enum FriendGroupError : byte
    {
    }
}
