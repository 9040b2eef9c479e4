/*
 * Describes a magic-lamp quest goal whose target is a 16-bit count read by Load. GetCompleteString
 * reads the current count from the quest item under the goal's key, caches it, and formats current
 * and target into the template. GetCompleteCount returns that cached value, which is 0 until
 * GetCompleteString runs.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteLanternBuyVit : IQuestComplete
    {
        ushort m_Count;
        private int m_CompleteCount;

        public QuestCompleteLanternBuyVit()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteLanternBuyVit();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.LanternBuyVit; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // Reads two bytes, so the target is at most 65535.
            m_Count = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLamp_BuyVit);
            return string.Format(CompleteString.Instance.cs_LanternBuyVit, m_CompleteCount, m_Count);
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
