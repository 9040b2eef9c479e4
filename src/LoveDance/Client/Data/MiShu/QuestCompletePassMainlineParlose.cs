/*
 * Describes a goal of passing one mainline level, given by a chapter number and a level index read
 * by Load. GetCompleteString formats the two numbers into the template as arguments 0 and 1. No
 * progress count is kept.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompletePassMainlineParlose : IQuestComplete
    {
        ushort m_Chapter;
        ushort m_LevelIndex;
        public QuestCompletePassMainlineParlose()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompletePassMainlineParlose();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.PassMainlineParlose; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // The chapter precedes the level index in the stream, so the reads must stay in this
            // order.
            m_Chapter = xFs.ReadUShort();
            m_LevelIndex = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_PassMainlineParlose, m_Chapter, m_LevelIndex);
        }
    }
}
