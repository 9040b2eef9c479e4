/*
 * Holds a VIP bound-currency reward amount: Load reads one int from the stream, and Value hands it
 * out boxed.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    public class QuestVipRewardBindMCoin : IQuestReward
    {
        private int m_nBindMoney;

        public static IQuestReward Create()
        {
            return new QuestVipRewardBindMCoin();
        }

        public override void Load(XQFileStream xFs)
        {
            this.m_nBindMoney = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_VipReward_BindMCoin;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_nBindMoney;
            }
            set
            {
                // Accepts only a boxed int; anything else makes the unboxing cast throw
                // InvalidCastException.
                this.m_nBindMoney = (int) value;
            }
        }
    }
}
