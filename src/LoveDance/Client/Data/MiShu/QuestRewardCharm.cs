/*
 * Carries a charm amount as a quest reward. Load fills it from the stream, and it can be read
 * either typed through CharmValue or boxed through Value, both of which share one field.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// 魅力奖励
    /// </summary>
    public class QuestRewardCharm : IQuestReward
    {
        private int m_CharmValue;

        /// <summary>
        /// 魅力奖励
        /// </summary>
        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_Charm;
            }
        }

        public override void Load(XQFileStream xFs)
        {
            xFs.ReadInt(ref this.m_CharmValue);
        }

        public override string GetRewardString()
        {
            // Charm rewards produce no display text here.
            return string.Empty;
        }

        public int CharmValue
        {
            get
            {
                return this.m_CharmValue;
            }
            set
            {
                this.m_CharmValue = value;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_CharmValue;
            }
            set
            {
                // Value must hold a boxed int; any other type makes the unboxing cast throw
                // InvalidCastException.
                this.m_CharmValue = (int) value;
            }
        }
    }
}
