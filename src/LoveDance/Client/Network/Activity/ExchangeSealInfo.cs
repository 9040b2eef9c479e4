using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// The seal exchange result the exchange seal window shows once: its texts and rewards.
    /// </summary>
    public class ExchangeSealInfo
    {
        public string mTitle = string.Empty;
        public string mContent = string.Empty;
        public List<RewardItemElem> mListRewardElem = new List<RewardItemElem>();

        public void ClearData()
        {
            mTitle = string.Empty;
            mContent = string.Empty;
            mListRewardElem.Clear();
        }
    }
}
