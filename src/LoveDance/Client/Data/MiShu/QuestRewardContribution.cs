/*
 * Represents a contribution quest reward. Load reads one int, the typed Contribution property and
 * the boxed Value both read and write that same field, and GetRewardString formats it for display.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestRewardContribution : IQuestReward
    {
        private int m_Contribution;

        public static IQuestReward Create()
        {
            return new QuestRewardContribution();
        }

        public override string GetRewardString()
        {
            // The amount fills format argument 0 of the localized contribution template.
            return string.Format(CompleteString.Instance.cs_RewardContribution, this.m_Contribution);
        }

        public override void Load(XQFileStream xFs)
        {
            xFs.ReadInt(ref this.m_Contribution);
        }

        public int Contribution
        {
            get
            {
                return this.m_Contribution;
            }
            set
            {
                this.m_Contribution = value;
            }
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_Contribution;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_Contribution;
            }
            set
            {
                // Unboxing cast: only a boxed int is accepted; other types throw
                // InvalidCastException.
                this.m_Contribution = (int) value;
            }
        }
    }
}
