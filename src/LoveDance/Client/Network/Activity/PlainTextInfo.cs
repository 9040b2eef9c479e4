using System.Collections.Generic;

namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// One reward line of a plain-text activity: its text and its rewards.
    /// </summary>
    public class PlainTextInfo
    {
        public string m_ExtraStr = string.Empty;
        public List<RewardItemElem> m_listItem = new List<RewardItemElem>();
        public int m_nMoney;

        /// <summary>
        /// Reads the line's text, the items (a ushort count, then each), money.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_ExtraStr = DataIn.GetPerfixString();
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
