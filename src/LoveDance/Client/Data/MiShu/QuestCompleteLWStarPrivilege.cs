/*
 * Defines further count-based quest goals in two styles. The first three classes read an unsigned
 * target from the file into an int and expose the completed count, not the target, through Value.
 * Their progress is refreshed from the QuestItem only when GetCompleteString runs, so
 * GetCompleteCount returns whatever was last fetched or set through Value. The last two derive
 * from QuestCompleteCountBase and supply only a progress key, a format string and their type.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    /**
     * 任务完成条件：专属小王星使用特权
     */
    public class QuestCompleteLWStarPrivilege : IQuestComplete
    {
        /// <summary>
        /// Target count, read once by Load.
        /// </summary>
        int m_TargetTimes = 0;		///< 需完成的目标次数
        int m_CompleteTimes = 0;	///< 已经完成的次数

        public override Quest_Complete_Type CompleteType
        {
            get
            {
                return Quest_Complete_Type.EQuest_Complete_LWStarPrivilege;
            }
        }

        public override void Load(XQFileStream xFs)
        {
            // The uint is cast to int. In an unchecked context a target above int.MaxValue wraps
            // to a negative number; for example, 4294967295 becomes -1.
            m_TargetTimes = (int)xFs.ReadUInt();
        }

        /// <summary>
        /// Value exposes the progress here, not the target as in the flower goals, so setting it
        /// changes what GetCompleteCount returns.
        /// </summary>
        public override object Value
        {
            get
            {
				return m_CompleteTimes;
            }
            set
            {
                // Unboxing cast: the boxed object must be an int, and a boxed ushort or long
                // throws InvalidCastException.
                m_CompleteTimes = (int)value;
            }
        }

        public override int GetCompleteTarget(QuestItem item)
        {
			return m_TargetTimes;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteTimes;
        }

		public override string GetCompleteString(QuestItem item)
		{
			// Overwrites any progress set through Value with the count stored on the QuestItem.
			m_CompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_LWStarPrivilege);
			return string.Format(CompleteString.Instance.cs_LWStarPrivilege, m_CompleteTimes, m_TargetTimes);
		}
    }

    /**
     * 任务完成条件：小明星助威
     */
    public class QuestCompleteStarMentorChallenge : IQuestComplete
    {
        int m_TargetTimes = 0;		///< 需完成的目标次数
        int m_CompleteTimes = 0;	///< 已经完成的次数

        public override Quest_Complete_Type CompleteType
        {
            get
            {
                return Quest_Complete_Type.StarMentor_Challenge_Count;
            }
        }

        public override void Load(XQFileStream xFs)
        {
            // Same uint-to-int cast as the privilege goal, with the same wrap above int.MaxValue.
            m_TargetTimes = (int)xFs.ReadUInt();
        }

        public override object Value
        {
            get
            {
				return m_CompleteTimes;
            }
            set
            {
                m_CompleteTimes = (int)value;
            }
        }

        public override int GetCompleteTarget(QuestItem item)
        {
			return m_TargetTimes;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteTimes;
        }

		public override string GetCompleteString(QuestItem item)
		{
			// Pulls progress from the star-mentor key, then formats progress against the target.
			m_CompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_StarMentor);
			return string.Format(CompleteString.Instance.cs_StarMentorChallenge, m_CompleteTimes, m_TargetTimes);
		}
    }

    /**
     * 任务完成条件：领取小明星助威奖励
     */
    public class QuestCompleteStarMentorReward : IQuestComplete
    {
        int m_TargetTimes = 0;		///< 需完成的目标次数
        int m_CompleteTimes = 0;	///< 已经完成的次数

        public override Quest_Complete_Type CompleteType
        {
            get
            {
                return Quest_Complete_Type.StarMentor_Reward_Count;
            }
        }

        public override void Load(XQFileStream xFs)
        {
            // The target is read as a uint and stored as an int.
            m_TargetTimes = (int)xFs.ReadUInt();
        }

        public override object Value
        {
            get
            {
				return m_CompleteTimes;
            }
            set
            {
                m_CompleteTimes = (int)value;
            }
        }

        public override int GetCompleteTarget(QuestItem item)
        {
			return m_TargetTimes;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteTimes;
        }

		public override string GetCompleteString(QuestItem item)
		{
			// The only place progress is refreshed from the QuestItem for this goal.
			m_CompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_StarMentorReward);
			return string.Format(CompleteString.Instance.cs_StarMentorReward, m_CompleteTimes, m_TargetTimes);
		}
    }

    /**
     * 任务完成条件：拾取道具
     */
    public class QuestCompletePickUpItem : QuestCompleteCountBase
    {
        /// <summary>
        /// Everything beyond the type comes from QuestCompleteCountBase, which receives the
        /// progress key and format string. Both are read from CompleteString.Instance each time an
        /// object is constructed.
        /// </summary>
        public QuestCompletePickUpItem():
			base(CompleteString.Instance.jsonKey_PickUpItemNum, CompleteString.Instance.cs_PickUpItemNum)
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get
            {
				return Quest_Complete_Type.PickUpItem_Count;
            }
        }
    }

    public class QuestCompleteBreakUpClothes : QuestCompleteCountBase
    {
        /// <summary>
        /// Forwards the break-up-clothes key and format string to the shared count base.
        /// </summary>
        public QuestCompleteBreakUpClothes():
			base(CompleteString.Instance.jsonKey_BreakUpClothesNum, CompleteString.Instance.cs_BreakUpClothesNum)
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get
            {
				return Quest_Complete_Type.BreakUpClothes_Count;
            }
        }
    }
}
