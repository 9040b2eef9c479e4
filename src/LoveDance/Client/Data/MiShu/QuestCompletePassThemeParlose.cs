/*
 * Describes a goal of passing part of a theme, given by a chapter number and a second 16-bit index
 * read by Load. GetCompleteString places them in the template as arguments 0 and 1. No progress
 * count is tracked.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompletePassThemeParlose : IQuestComplete
    {
        ushort m_Chapter;
        ushort m_PassChapterIndex;
        public QuestCompletePassThemeParlose()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompletePassThemeParlose();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.PassThemeParlose; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // The stream holds the chapter first, then the index; reordering these reads would
            // swap them.
            m_Chapter = xFs.ReadUShort();
            m_PassChapterIndex = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_PassThemeParlose, m_Chapter, m_PassChapterIndex);
        }
    }
}
