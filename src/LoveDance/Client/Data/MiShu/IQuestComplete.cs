namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// Base of a quest's completion goals. Load reads the goal's own bytes from the quest table;
    /// the counts and the text are worked out against the player's quest item.
    /// </summary>
    public abstract class IQuestComplete
    {
        public abstract Quest_Complete_Type CompleteType
        {
            get;
        }

        /// <summary>
        /// Consumes nothing, so a goal that does not override Load has no payload in the file.
        /// </summary>
        public virtual void Load(XQFileStream xFs)
        {
        }

        public virtual object Value
        {
            get { return null; }
            set { }
        }

        public virtual int GetCompleteCount(QuestItem item)
        {
            return 0;
        }

        public virtual int GetCompleteTarget(QuestItem item)
        {
            return 0;
        }

        public virtual string GetCompleteString(QuestItem item)
        {
            return string.Empty;
        }

        /// <summary>
        /// Text asking to confirm taking the reward; null when the goal asks nothing.
        /// </summary>
        public virtual string GetRewardComfirmString()
        {
            return null;
        }
    }
}
