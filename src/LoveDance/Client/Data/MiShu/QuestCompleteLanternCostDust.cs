/*
 * Describes a magic-lamp goal of spending dust up to a 16-bit target read by Load.
 * GetCompleteString takes the current amount from the quest item under the cost-dust key, caches
 * it, and formats it with the target. GetCompleteCount returns only the cached amount, which is 0
 * before the first GetCompleteString call.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteLanternCostDust : IQuestComplete
    {
        ushort m_Count;
        private int m_CompleteCount;

        public QuestCompleteLanternCostDust()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteLanternCostDust();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.LanternCostDust; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // The target is read as an unsigned 16-bit value, from 0 to 65535.
            m_Count = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLampCostDust);
            return string.Format(CompleteString.Instance.cs_LanternCostDust, m_CompleteCount, m_Count);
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
