namespace LoveDance.Client.Network.Friend
{
    /// <summary>
    /// A condition of the star friend progress; sent as a ushort.
    /// </summary>
    public enum StarFriendCompeleteCondition : ushort
    {
    }
}
