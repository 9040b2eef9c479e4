namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// One activity on now: its type (ActivityType) and whether the player has looked at it.
    /// </summary>
    public class AllActivityInfo
    {
        public byte m_ActivityType;
        public bool m_hasRead;
    }
}
