namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// A goal of doing something a number of times: the target is a ushort in the file, the
    /// progress is the quest item's count under the goal's key, and the text is the goal's format
    /// with the progress in slot 0 and the target in slot 1.
    /// </summary>
    public abstract class QuestCompleteCountBase : IQuestComplete
    {
        private string m_JsonKey;
        private string m_Format;
        private ushort m_nTimes = 0;

        protected QuestCompleteCountBase(string jsonKey, string format)
        {
            m_JsonKey = jsonKey;
            m_Format = format;
        }

        public override void Load(XQFileStream xFs)
        {
            m_nTimes = xFs.ReadUShort();
        }

        public override object Value
        {
            get { return m_nTimes; }
            set { m_nTimes = (ushort)value; }
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return item.GetCompleteCount(m_JsonKey);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_nTimes;
        }

        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(m_Format, item.GetCompleteCount(m_JsonKey), m_nTimes);
        }
    }
}
