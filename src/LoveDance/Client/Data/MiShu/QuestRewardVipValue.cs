/*
 * Represents a VIP-value quest reward. Load reads one int, VipValue and Value both expose that
 * field, and GetRewardString formats it with the localized VIP template.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestRewardVipValue : IQuestReward
    {
        private int m_VipValue;

        public static IQuestReward Create()
        {
            return new QuestRewardVipValue();
        }

        public override string GetRewardString()
        {
            // The value is inserted as format argument 0 of the VIP template.
            return string.Format(CompleteString.Instance.cs_RewardVip, this.m_VipValue);
        }

        public override void Load(XQFileStream xFs)
        {
            xFs.ReadInt(ref this.m_VipValue);
        }

        public int VipValue
        {
            get
            {
                return this.m_VipValue;
            }
            set
            {
                this.m_VipValue = value;
            }
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_VipValue;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_VipValue;
            }
            set
            {
                // Requires a boxed int; any other type makes the unboxing cast throw
                // InvalidCastException.
                this.m_VipValue = (int) value;
            }
        }
    }
}
