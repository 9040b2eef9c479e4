using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The platform's own activity: its texts and rewards, whether it is claimed in the game
    /// (else it is taken on the download page) and whether the player has it already.
    /// </summary>
    public class ProprietaryActivityInfo
    {
        public string m_Title = string.Empty;
        public string m_Content = string.Empty;
        public bool m_bIsCharge;
        public bool m_bHasReward;
        public List<RewardItemElem> m_Rewards = new List<RewardItemElem>();
        public uint m_nMoney;
    }
}
