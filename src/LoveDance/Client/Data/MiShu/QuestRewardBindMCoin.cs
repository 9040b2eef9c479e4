/*
 * Represents a bound-currency quest reward: Load reads one int amount from the stream, and
 * GetRewardString inserts that amount into a localized template for display.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestRewardBindMCoin : IQuestReward
    {
        private int m_BindMCoin;

        public static IQuestReward Create()
        {
            return new QuestRewardBindMCoin();
        }

        public override string GetRewardString()
        {
            // The amount is passed as format argument 0; the template text itself comes from
            // CompleteString.
            return string.Format(CompleteString.Instance.cs_RewardBindMCoin, this.m_BindMCoin);
        }

        public override void Load(XQFileStream xFs)
        {
            this.m_BindMCoin = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_BindMCoin;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_BindMCoin;
            }
            set
            {
                // Only a boxed int is accepted here; anything else makes the unboxing cast throw.
                this.m_BindMCoin = (int) value;
            }
        }
    }
}
