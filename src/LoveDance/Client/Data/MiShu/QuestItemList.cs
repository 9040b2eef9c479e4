namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;
    using System.Collections.Generic;

    /// <summary>
    /// The items of one reward: a ushort count of CQuestItem records, kept by item id (a repeated
    /// id keeps the last record).
    /// </summary>
    public class QuestItemList
    {
        private Dictionary<uint, CQuestItem> m_DicItem = new Dictionary<uint, CQuestItem>();

        public Dictionary<uint, CQuestItem> DicItem
        {
            get { return m_DicItem; }
        }

        public void Load(XQFileStream xFs)
        {
            m_DicItem.Clear();
            ushort count = xFs.ReadUShort();
            for (int i = 0; i < count; i++)
            {
                CQuestItem item = new CQuestItem();
                item.Load(xFs);
                m_DicItem[item.ItemID] = item;
            }
        }
    }
}
