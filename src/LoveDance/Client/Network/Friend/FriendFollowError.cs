namespace LoveDance.Client.Network.Friend
{
    public enum FriendFollowError : byte
    {
    }
}
