/*
 * Describes a magic-lamp goal of spending vitality up to a 16-bit target loaded from the quest
 * stream. GetCompleteString pulls the current amount from the quest item, keeps it in
 * m_CompleteCount, and formats current and target. GetCompleteCount returns only that kept amount,
 * so it reads 0 until GetCompleteString has run.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteLanternCostVit : IQuestComplete
    {
        ushort m_Count;
        private int m_CompleteCount;

        public QuestCompleteLanternCostVit()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteLanternCostVit();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.LanternCostVit; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // Reads two bytes, which caps the target at 65535.
            m_Count = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLampCostVit);
            return string.Format(CompleteString.Instance.cs_LanternCostVit, m_CompleteCount, m_Count);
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
