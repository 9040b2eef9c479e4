/*
 * Describes a goal of rubbing the magic lamp until a 16-bit dust target, read by Load, is reached.
 * GetCompleteString looks up the current dust count in the quest item, caches it, and formats
 * current and target. GetCompleteCount returns that cached value, so it is 0 before
 * GetCompleteString has run.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteRubMagicLamp : IQuestComplete
    {
        ushort m_DustCount;
        private int m_CompleteCount;

        public QuestCompleteRubMagicLamp()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteRubMagicLamp();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.RubMagicLamp; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // Reads two bytes, so the dust target is between 0 and 65535.
            m_DustCount = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLamp_Dust);
            return string.Format(CompleteString.Instance.cs_RubMagicLamp, m_CompleteCount, m_DustCount);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_DustCount;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }
    }
}
