using System.Collections.Generic;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// The reward of a band of ranks, Begin to End; the rewards are items or numerical rewards.
    /// </summary>
    public interface IRankRewardInfo
    {
        int Begin { get; }

        int End { get; }

        IList<object> RewardList { get; }
    }
}
