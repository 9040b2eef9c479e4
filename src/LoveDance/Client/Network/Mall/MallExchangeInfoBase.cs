using System.Collections.Generic;

namespace LoveDance.Client.Network.Mall
{
    /// <summary>
    /// One exchange offer of a shop: the item given, the items asked for, and its price in MB,
    /// gold coins or bound MB (a price of 0 means that currency is not asked).
    /// </summary>
    public class MallExchangeInfoBase
    {
        public uint m_nIndex;

        public RewardItemElem m_ExchangeItem;

        public List<RewardItemElem> m_ListRequestItem = new List<RewardItemElem>();

        public uint m_nMBCount;

        public uint m_nGoldCoin;

        public uint m_nBindMBCount;

        public bool m_nAlreadyHave;

        /// <summary>
        /// Whether the offer can no longer be taken; here, whether the item is already owned.
        /// </summary>
        public virtual bool AlreadyHave
        {
            get { return m_nAlreadyHave; }
        }
    }
}
