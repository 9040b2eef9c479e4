using System.Collections.Generic;
using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.Activeness
{
    /// <summary>
    /// One activeness reward tier: its index, the points it needs and what it gives.
    /// </summary>
    public class ActivenessRewardInfo
    {
        public ushort Index;
        public uint MinActiveness;
        public uint Money;
        public uint BindMCoin;
        public IList<RewardItemElem> RewardElemList = new List<RewardItemElem>();
    }
}
