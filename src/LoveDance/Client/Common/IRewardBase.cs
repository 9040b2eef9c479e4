using System.Collections.Generic;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// A reward: its items, money and bound money.
    /// </summary>
    public interface IRewardBase
    {
        IList<IItemBriefInfo> RewardItems { get; }

        int Money { get; }

        int BindMoney { get; }
    }
}
