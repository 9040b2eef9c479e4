/*
 * Describes a quest goal with one unsigned target, read by Load or set through Value.
 * GetCompleteString reads the player's current count for this goal from the quest item, keeps it
 * in m_CompleteCount, and formats it with the target into the template. GetCompleteCount returns
 * the kept value, so it is 0 until GetCompleteString has been called.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteFairyLand : IQuestComplete
    {
        uint m_nCompleteTimes = 0; //通关几个Level才能完成
        private int m_CompleteCount;

        public QuestCompleteFairyLand()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteFairyLand();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_FairyLand; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nCompleteTimes);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_FairyLand);
            return string.Format(CompleteString.Instance.cs_FairyLand, m_CompleteCount, m_nCompleteTimes);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return (int)m_nCompleteTimes;
        }
        public override int GetCompleteCount(QuestItem item)
        {
            return  m_CompleteCount;
        }
        public override object Value
        {
            get
            {
                return m_nCompleteTimes;
            }
            set
            {
                // Only a boxed uint is accepted by this unboxing cast; other types throw
                // InvalidCastException.
                m_nCompleteTimes = (uint)value;
            }
        }
    }
}
