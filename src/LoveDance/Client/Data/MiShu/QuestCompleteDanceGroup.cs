/*
 * Defines two dance-group quest goals that differ only in their quest type, the progress key they
 * read from the quest item and their text template. For each goal, Load reads one unsigned target
 * count. GetCompleteString looks up the current count, caches it and formats "current, target"
 * into the template. GetCompleteTarget and GetCompleteCount then report those two numbers, and the
 * cached count stays 0 until GetCompleteString has run.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteDanceGroupMoneyFire : IQuestComplete
    {
        //消费热度次数
        uint m_nTimes = 0;
        private int m_CompleteCount;
        public QuestCompleteDanceGroupMoneyFire()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteDanceGroupMoneyFire();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_DanceGroupMoneyFire; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nTimes);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_DanceGroupMoneyFire);
            return string.Format(CompleteString.Instance.cs_FairyDanceGroupMoneyFire, m_CompleteCount, m_nTimes);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            // The item argument is ignored. In an unchecked context, a target above int.MaxValue
            // wraps negative; for example, 3,000,000,000 becomes -1,294,967,296.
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
                // Only a boxed uint unboxes here; a boxed int throws InvalidCastException.
                m_nTimes = (uint)value;
            }
        }
    }

    public class QuestCompleteDanceGroupMBFire : IQuestComplete
    {
        //消费热度次数
        uint m_nTimes = 0;
        /// <summary>
        /// Holds the count from the last GetCompleteString call, for any item, and is 0 before any
        /// call.
        /// </summary>
        private int m_CompleteCount;

        public QuestCompleteDanceGroupMBFire()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteDanceGroupMBFire();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_DanceGroupMBFire; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nTimes);
        }

        public override string GetCompleteString(QuestItem item)
        {
            // This goal uses its own progress key, distinct from the money goal's key, so the two
            // goals track separate counts.
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_DanceGroupMBFire);
            return string.Format(CompleteString.Instance.cs_FairyDanceGroupMBFire, m_CompleteCount, m_nTimes);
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
                // This is an unboxing cast, so it needs a boxed uint.
                m_nTimes = (uint)value;
            }
        }
    }
}
