/*
 * Represents an intimacy quest reward. Load reads one int from the stream, Intimacy and Value are
 * two views of the same field, and GetRewardString puts the amount into a localized template.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestRewardIntimacy : IQuestReward
    {
        private int m_Intimacy;

        public static IQuestReward Create()
        {
            return new QuestRewardIntimacy();
        }

        public override string GetRewardString()
        {
            // The amount becomes format argument 0 of the intimacy template.
            return string.Format(CompleteString.Instance.cs_RewardIntimacy, this.m_Intimacy);
        }

        public override void Load(XQFileStream xFs)
        {
            xFs.ReadInt(ref this.m_Intimacy);
        }

        public int Intimacy
        {
            get
            {
                return this.m_Intimacy;
            }
            set
            {
                this.m_Intimacy = value;
            }
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_Intimacy;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_Intimacy;
            }
            set
            {
                // The object must be a boxed int, or the unboxing cast throws.
                this.m_Intimacy = (int) value;
            }
        }
    }
}
