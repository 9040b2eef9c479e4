/*
 * Holds an activeness amount as a quest reward. Load fills the amount from the quest data stream,
 * and RewardType tags it so callers can tell it apart from the other rewards that share the
 * IQuestReward base.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestRewardActiveness : IQuestReward
    {
        private int m_Activeness;

        public static IQuestReward Create()
        {
            return new QuestRewardActiveness();
        }

        public override void Load(XQFileStream xFs)
        {
            xFs.ReadInt(ref this.m_Activeness);
        }

        public override string GetRewardString()
        {
            // Activeness rewards produce no display text, unlike the rewards that format their
            // amount.
            return string.Empty;
        }

        public int Activeness
        {
            get
            {
                return this.m_Activeness;
            }
            set
            {
                this.m_Activeness = value;
            }
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Activeness;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_Activeness;
            }
            set
            {
                // The cast unboxes, so the assigned object must be a boxed int; any other type
                // throws InvalidCastException.
                this.m_Activeness = (int) value;
            }
        }
    }
}
