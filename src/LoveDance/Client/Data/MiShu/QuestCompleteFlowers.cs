/*
 * Tracks the goal of sending a number of flowers. The int target comes from the quest file, and
 * progress is fetched from the QuestItem under the star-show flowers-sent key.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    /**
     * 任务完成条件：送花数量
     */
    public class QuestCompleteFlowers : IQuestComplete
    {
        /// <summary>
        /// The file stores this target as a 32-bit int; the Value setter converts what it is given to int.
        /// </summary>
        int m_nRequiredTimes = 0;	///< 需收集的花数量
        /// <summary>
        /// Progress from the latest lookup. It is refreshed by GetCompleteString and by
        /// GetCompleteCount before either returns.
        /// </summary>
        int m_nCompleteTimes = 0;	///< 已完成的花数量

        public override Quest_Complete_Type CompleteType
        {
            get
            {
                return Quest_Complete_Type.EQuest_Complete_StarShow_Flowers;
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
                // Converts rather than unboxes, so a boxed ushort or a numeric string is accepted.
                // Null yields 0, and an out-of-range value throws OverflowException.
                m_nRequiredTimes = System.Convert.ToInt32(value);
            }
        }

		public override string GetCompleteString(QuestItem item)
		{
			m_nCompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_StarShowFlowers);
			// Progress goes into slot 0 of the format and the target into slot 1.
			return string.Format(CompleteString.Instance.cs_flowers, m_nCompleteTimes, m_nRequiredTimes);
		}

        public override int GetCompleteCount(QuestItem item)
        {
            m_nCompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_StarShowFlowers);
            return m_nCompleteTimes;
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_nRequiredTimes;
        }
    }
}
