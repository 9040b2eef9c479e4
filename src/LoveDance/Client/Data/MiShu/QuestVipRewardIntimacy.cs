/*
 * Holds a VIP intimacy reward amount: Load reads one int from the stream, and Value exposes it as
 * a boxed object.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestVipRewardIntimacy : IQuestReward
    {
        private int m_nIntimacy;

        public static IQuestReward Create()
        {
            return new QuestVipRewardIntimacy();
        }

        public override void Load(XQFileStream xFs)
        {
            this.m_nIntimacy = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_VipReward_Intimacy;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_nIntimacy;
            }
            set
            {
                // A boxed int is required; other types make the unboxing cast throw.
                this.m_nIntimacy = (int) value;
            }
        }
    }
}
