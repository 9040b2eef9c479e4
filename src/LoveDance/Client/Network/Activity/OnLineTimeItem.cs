using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// One step of the online-time activity: the seconds online it needs and its rewards.
    /// </summary>
    public class OnLineTimeItem
    {
        public int m_nIndex;
        public uint m_nRequireTime;
        public List<RewardItemElem> m_listItem = new List<RewardItemElem>();
        public int m_nMoney;
    }
}
