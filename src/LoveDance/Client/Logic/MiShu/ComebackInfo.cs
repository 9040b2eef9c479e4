using System.Collections.Generic;
using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.MiShu
{
    /// <summary>
    /// One day of the returning player's sign-in: the day number and its rewards.
    /// </summary>
    public class ComebackInfo
    {
        public ushort m_Day;
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();
    }
}
