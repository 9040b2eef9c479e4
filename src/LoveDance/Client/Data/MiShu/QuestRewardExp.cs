/*
 * Holds the experience amount of a quest reward: Load reads it as a 32-bit int from the quest
 * table stream, RewardType tags it as the experience kind, and Value hands it out boxed.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// Experience reward, one int in the file.
    /// </summary>
    public class QuestRewardExp : IQuestReward
    {
        private int m_nExp;

        public override void Load(XQFileStream xFs)
        {
            this.m_nExp = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_Exp;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_nExp;
            }
            set
            {
                // The cast unboxes, so the value set must be a boxed int; a boxed short or long
                // throws InvalidCastException.
                this.m_nExp = (int) value;
            }
        }
    }
}
