/*
 * Holds a VIP-value reward granted through the VIP reward path: Load reads one int, and Value
 * exposes it boxed.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestVipRewardVipValue : IQuestReward
    {
        private int m_nVipValue;

        public static IQuestReward Create()
        {
            return new QuestVipRewardVipValue();
        }

        public override void Load(XQFileStream xFs)
        {
            this.m_nVipValue = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_VipReward_VipValue;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_nVipValue;
            }
            set
            {
                // The setter unboxes, so it needs a boxed int or throws InvalidCastException.
                this.m_nVipValue = (int) value;
            }
        }
    }
}
