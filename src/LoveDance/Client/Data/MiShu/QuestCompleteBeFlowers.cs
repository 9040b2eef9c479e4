/*
 * Tracks the goal of receiving a set number of flowers. Load reads the target count from the quest
 * file, and progress is fetched from the QuestItem under the star-show flowers key.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    /**
     * 任务完成条件：被送花
     */
    public class QuestCompleteBeFlowers : IQuestComplete
    {
        /// <summary>
        /// The file stores this target as a 32-bit int; the Value setter converts what it is given to int.
        /// </summary>
        int m_nRequiredTimes = 0;	///< 需收集的花数量
        /// <summary>
        /// Holds progress from the latest lookup. GetCompleteCount and GetCompleteString both
        /// refresh it before use, so neither call sees a stale number.
        /// </summary>
        int m_nCompleteTimes = 0;	///< 已完成的花数量

        public override Quest_Complete_Type CompleteType
        {
            get
            {
                return Quest_Complete_Type.EQuest_Complete_StarShow_BeFlowers;
            }
        }

        public override void Load(XQFileStream xFs)
        {
            m_nRequiredTimes = xFs.ReadInt();
        }

        public override object Value
        {
            get
            {
                return m_nRequiredTimes;
            }
            set
            {
                // Convert.ToInt32 accepts any boxed numeric type or numeric string and maps null
                // to 0. It throws when the value is not numeric or falls outside the int range.
                m_nRequiredTimes = System.Convert.ToInt32(value);
            }
        }

        public override int GetCompleteCount(QuestItem item)
        {
            m_nCompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_StarShowBeFlowers);
            return m_nCompleteTimes;
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_nRequiredTimes;
        }

		public override string GetCompleteString(QuestItem item)
		{
			m_nCompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_StarShowBeFlowers);
			// Progress fills slot 0 of the format string and the target fills slot 1. For example,
			// 3 flowers out of 10 passes (3, 10).
			return string.Format(CompleteString.Instance.cs_beFlowers, m_nCompleteTimes, m_nRequiredTimes);
		}
    }
}
