namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The returning player activity: its texts, its time (an end of -1 means no end) and its
    /// reward.
    /// </summary>
    public class OldUserReturnInfo
    {
        public string m_strActivityTitle = string.Empty;
        public string m_strActivityContent = string.Empty;
        public int m_nBeginTime;
        public int m_nEndTime;
        public RewardItemWithCurrency m_RewardItemWithCurrency = new RewardItemWithCurrency();
    }
}
