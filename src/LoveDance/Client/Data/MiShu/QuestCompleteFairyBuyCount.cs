/*
 * Describes a quest goal with a maximum number of purchases, read as one unsigned value by Load
 * and exposed through Value. GetCompleteString fetches the current purchase count from the quest
 * item, caches it, and formats current and maximum into the template. GetCompleteCount returns
 * that cached number, which is 0 until GetCompleteString has been called on this instance.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteFairyBuyCount : IQuestComplete
    {
        uint m_nMaxBuyCount = 0;
        private int m_CompleteCount;
        public QuestCompleteFairyBuyCount()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteFairyBuyCount();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_FairyBuyCount; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nMaxBuyCount);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_FairyBuyCount);
            return string.Format(CompleteString.Instance.cs_FairyBuyCount, m_CompleteCount, m_nMaxBuyCount);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return (int)m_nMaxBuyCount;
        }
        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }
        public override object Value
        {
            get
            {
                return m_nMaxBuyCount;
            }
            set
            {
                // Unboxing accepts only a boxed uint; a boxed int throws InvalidCastException.
                m_nMaxBuyCount = (uint)value;
            }
        }
    }
}
