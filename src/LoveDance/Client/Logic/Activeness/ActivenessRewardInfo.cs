using System.Collections.Generic;
using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.Activeness
{
    /// <summary>
    /// One activeness reward tier: its index, the points it needs and what it gives.
    /// Wire order: Index, MinActiveness, Money, BindMCoin, then the item count and each item
    /// (RewardItemElem).
    /// </summary>
    public class ActivenessRewardInfo : IDoDecode
    {
        public ushort Index;
        public uint MinActiveness;
        public uint Money;
        public uint BindMCoin;
        public IList<RewardItemElem> RewardElemList = new List<RewardItemElem>();

        public void doDecode(NetReadBuffer DataIn)
        {
            Index = DataIn.GetUShort();
            MinActiveness = DataIn.GetUInt();
            Money = DataIn.GetUInt();
            BindMCoin = DataIn.GetUInt();
            RewardElemList = new List<RewardItemElem>();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; i++)
            {
                RewardItemElem elem = new RewardItemElem();
                elem.doDecode(DataIn);
                RewardElemList.Add(elem);
            }
        }
    }
}
