/*
 * Describes a magic-lamp goal for theme chapters with a 16-bit target count read by Load.
 * GetCompleteString fetches the current count from the quest item, stores it in m_CompleteCount,
 * and formats current and target into the template. GetCompleteCount returns that stored count,
 * which stays 0 until GetCompleteString runs on this instance.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompletePlayThemeParlose : IQuestComplete
    {
        ushort m_PassChapterCount;
        private int m_CompleteCount;

        public QuestCompletePlayThemeParlose()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompletePlayThemeParlose();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.PlayThemeParlose; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // The target is an unsigned 16-bit read, from 0 to 65535.
            m_PassChapterCount = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLamp_PlayThemeParlose);
            return string.Format(CompleteString.Instance.cs_PlayThemeParlose, m_CompleteCount, m_PassChapterCount);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_PassChapterCount;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }
    }
}
