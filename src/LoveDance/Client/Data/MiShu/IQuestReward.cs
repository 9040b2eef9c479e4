namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// Base of a quest's rewards. Load reads the reward's own bytes from the quest table.
    /// </summary>
    public abstract class IQuestReward
    {
        public abstract Quest_Reward_Type RewardType
        {
            get;
        }

        /// <summary>
        /// Consumes nothing, so a reward that does not override Load has no payload in the file.
        /// </summary>
        public virtual void Load(XQFileStream xFs)
        {
        }

        public virtual object Value
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// The reward's line in the reward description; empty when it adds none.
        /// </summary>
        public virtual string GetRewardString()
        {
            return string.Empty;
        }
    }
}
