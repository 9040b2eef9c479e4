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

        /// <summary>
        /// Reads index, the seconds online needed, the items (a ushort count, then each), money.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nIndex = DataIn.GetInt();
            m_nRequireTime = DataIn.GetUInt();
            m_listItem.Clear();
            ushort itemCount = DataIn.GetUShort();
            for (int i = 0; i < itemCount; ++i)
            {
                RewardItemElem item = new RewardItemElem();
                item.doDecode(DataIn);
                m_listItem.Add(item);
            }
            m_nMoney = DataIn.GetInt();
        }
    }
}
