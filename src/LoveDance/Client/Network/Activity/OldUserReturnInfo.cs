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

        /// <summary>
        /// Reads title, text, begin and end (seconds since 1970, -1 no end), then the reward as
        /// RewardItemWithCurrency reads itself.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_strActivityTitle = DataIn.GetPerfixString();
            m_strActivityContent = DataIn.GetPerfixString();
            m_nBeginTime = DataIn.GetInt();
            m_nEndTime = DataIn.GetInt();
            m_RewardItemWithCurrency.doDecode(DataIn);
        }
    }
}
