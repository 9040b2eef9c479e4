namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// A day of the new player's reward: nothing to take, ready and not taken, or taken.
    /// </summary>
    public enum FresherRewardState : byte
    {
        None = 0,
        UnReceived,
        Received,
    }
}
