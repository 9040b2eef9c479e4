/*
 * Holds the medal id of a quest reward: Load reads it as a 32-bit int from the quest table stream,
 * RewardType tags it as the plain medal kind, and Value hands the id out boxed.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// Medal reward: the medal id, one int in the file.
    /// </summary>
    public class QuestRewardMedal : IQuestReward
    {
        private int m_MedalId;

        public override void Load(XQFileStream xFs)
        {
            this.m_MedalId = xFs.ReadInt();
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_Medal;
            }
        }

        public override object Value
        {
            get
            {
                return this.m_MedalId;
            }
            set
            {
                // The cast unboxes, so only a boxed int can be set; any other boxed numeric type
                // throws InvalidCastException.
                this.m_MedalId = (int) value;
            }
        }
    }
}
