/*
 * Reads one byte as the difficulty a song must be danced at, and Quest_Uitl.PreGetCompleteString
 * appends its cs_MusicDiff text after the song's name.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;

    /// <summary>
    /// The difficulty a song goal asks for, one byte in the file.
    /// </summary>
    public class MusicCompleteDiff : IQuestComplete
    {
        private byte m_nDiff;

        public byte Diff
        {
            get { return m_nDiff; }
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Music_Complete_Diff; }
        }

        public override void Load(XQFileStream xFs)
        {
            m_nDiff = xFs.ReadByte();
        }

        /// <summary>
        /// The quest item is not used: the text comes only from the loaded byte, and the count and
        /// target stay at the base class's 0.
        /// </summary>
        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_MusicDiff, m_nDiff);
        }
    }
}
