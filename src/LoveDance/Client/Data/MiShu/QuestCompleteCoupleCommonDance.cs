/*
 * Describes a couple dance quest goal with one unsigned target read from the quest data stream by
 * Load. GetCompleteString fetches the current count from the quest item, stores it in
 * m_CompleteCount, and formats "current, target" into its template. GetCompleteCount reports only
 * that stored value, so it stays 0 until GetCompleteString has run at least once on this instance.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteCoupleCommonDance : IQuestComplete
    {
        uint m_nTimes = 0;
        private int m_CompleteCount;

        public QuestCompleteCoupleCommonDance()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteCoupleCommonDance();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_Couple_CommonRoomDance; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nTimes);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.keyCoupleCommonDance);
            return string.Format(CompleteString.Instance.cs_CoupleCommonRoomDance, m_CompleteCount, m_nTimes);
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
                // Unboxing needs a boxed uint here; for example, assigning a boxed int of 5 throws
                // InvalidCastException.
                m_nTimes = (uint)value;
            }
        }
    }
}
