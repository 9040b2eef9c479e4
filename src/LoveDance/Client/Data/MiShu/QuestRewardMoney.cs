/*
 * Holds the money amount of a quest reward: Load reads it as a 32-bit int from the quest table
 * stream, RewardType tags it as the money kind, and Value hands it out boxed.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// Money reward, one int in the file.
    /// </summary>
    public class QuestRewardMoney : IQuestReward
    {
        private int m_nMoney;

        public override void Load(XQFileStream xFs)
        {
            this.m_nMoney = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_Money;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_nMoney;
            }
            set
            {
                // The cast unboxes, so only a boxed int can be set; a boxed long or short throws
                // InvalidCastException.
                this.m_nMoney = (int) value;
            }
        }
    }
}
