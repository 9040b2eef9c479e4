/*
 * Describes a couple quest goal with one unsigned target count, read by Load and exposed through
 * Value. GetCompleteString reads the player's current count from the quest item under this goal's
 * key, caches it, and formats the current count and the target into the template. GetCompleteCount
 * returns the cached count from the most recent GetCompleteString call, whichever item that was,
 * and 0 before any call.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteCoupleAmuseEffect : IQuestComplete
    {
        uint m_nTimes = 0;
        private int m_CompleteCount;

        public QuestCompleteCoupleAmuseEffect()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteCoupleAmuseEffect();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_Couple_AmuseRoomEffect; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nTimes);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.keyCoupleAmuseEffect);
            return string.Format(CompleteString.Instance.cs_CoupleAmuseRoomEffect, m_CompleteCount, m_nTimes);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return (int)m_nTimes;
        }
        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }
        public override object Value
        {
            get
            {
                return m_nTimes;
            }
            set
            {
                // This is an unboxing cast, so only a boxed uint is accepted; a boxed int throws
                // InvalidCastException.
                m_nTimes = (uint)value;
            }
        }
    }
}
