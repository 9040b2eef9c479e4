/*
 * Describes a magic-lamp goal of playing mainline levels a set number of times, with a 16-bit
 * target read by Load. GetCompleteString reads the current play count from the quest item, caches
 * it, and formats it with the target. GetCompleteCount returns only the cached value, which is 0
 * until GetCompleteString has been called.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompletePlayMainlineParlose : IQuestComplete
    {
        ushort m_Count;
        private int m_CompleteCount;

        public QuestCompletePlayMainlineParlose()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompletePlayMainlineParlose();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.PlayMainlineParlose; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // Reads two bytes, so the target is between 0 and 65535.
            m_Count = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLamp_PlayMainlineParlose);
            return string.Format(CompleteString.Instance.cs_PlayMainlineParlose, m_CompleteCount, m_Count);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_Count;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }
    }
}
