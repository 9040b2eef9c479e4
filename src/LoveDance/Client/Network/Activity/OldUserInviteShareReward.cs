namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// One reward of the invite activity: the invites it needs, its reward, and whether it is
    /// claimed.
    /// </summary>
    public class OldUserInviteShareReward
    {
        public int m_nInviteCount;
        public bool m_bHasGet;
        public RewardItemWithCurrency m_RewardItemWithCurrency = new RewardItemWithCurrency();

        /// <summary>
        /// Reads the invites needed, claimed, then the reward as RewardItemWithCurrency reads itself.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nInviteCount = DataIn.GetInt();
            m_bHasGet = DataIn.GetBool();
            m_RewardItemWithCurrency.doDecode(DataIn);
        }
    }
}
