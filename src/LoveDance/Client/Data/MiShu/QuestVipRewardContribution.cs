/*
 * Holds a VIP contribution reward amount, read as one int by Load and exposed in boxed form
 * through Value.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestVipRewardContribution : IQuestReward
    {
        private int m_nContribution;

        public static IQuestReward Create()
        {
            return new QuestVipRewardContribution();
        }

        public override void Load(XQFileStream xFs)
        {
            this.m_nContribution = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_VipReward_Contribution;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_nContribution;
            }
            set
            {
                // The assigned object has to be a boxed int, or the unboxing cast throws.
                this.m_nContribution = (int) value;
            }
        }
    }
}
