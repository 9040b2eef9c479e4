/*
 * Holds the honor amount of a quest reward: Load reads it as a 32-bit int from the quest table
 * stream, RewardType tags it as the honor kind, and Value hands it out boxed.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// Honor reward, one int in the file.
    /// </summary>
    public class QuestRewardHonor : IQuestReward
    {
        private int m_nHonor;

        public override void Load(XQFileStream xFs)
        {
            this.m_nHonor = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_Honor;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_nHonor;
            }
            set
            {
                // The cast unboxes, so only a boxed int can be set; a boxed long or uint throws
                // InvalidCastException.
                this.m_nHonor = (int) value;
            }
        }
    }
}
