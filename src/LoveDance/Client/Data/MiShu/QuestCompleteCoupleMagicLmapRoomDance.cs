/*
 * Describes a couple quest goal whose single unsigned target comes from Load or the Value setter.
 * GetCompleteString looks up the current count in the quest item under the magic-lamp dance key,
 * caches it, and formats it with the target. GetCompleteCount returns the cached count, so callers
 * that need it fresh must call GetCompleteString first; before any call the count is 0.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteCoupleMagicLmapRoomDance : IQuestComplete
    {
        uint m_nTimes = 0;
        private int m_CompleteCount;

        public QuestCompleteCoupleMagicLmapRoomDance()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteCoupleMagicLmapRoomDance();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_Couple_MagicLmapRoomDance; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nTimes);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.keyCoupleMagicLampDance);
            return string.Format(CompleteString.Instance.cs_CoupleMagicLmapRoomDance, m_CompleteCount, m_nTimes);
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
                // The object must hold a boxed uint; any other boxed numeric type throws
                // InvalidCastException.
                m_nTimes = (uint)value;
            }
        }
    }
}
