namespace LoveDance.Client.Network.Friend
{
    public enum StarFriendCompeleteCondition : ushort
    {
    }
}
