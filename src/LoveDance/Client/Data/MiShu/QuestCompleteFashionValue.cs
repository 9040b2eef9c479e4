/*
 * Describes a fashion-value quest goal whose target is a 16-bit count read by Load. Unlike most
 * goals here, it does not read the current count from the quest item. Instead, the caller passes
 * that count to GetCompleteStringEx, which caches it and formats current and target into the
 * template. GetCompleteCount returns the cached value, which is 0 before any call.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteFashionValue : IQuestComplete
    {
        private ushort m_Count;
        private int m_CompleteCount;
        public QuestCompleteFashionValue()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteFashionValue();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.FashionValue; }
        }

        public override void Load(XQFileStream xFs)
        {
            m_Count = xFs.ReadUShort();
        }

        public string GetCompleteStringEx(uint completeCount)
        {
            m_CompleteCount = (int)completeCount;
            return string.Format(CompleteString.Instance.cs_FashionValueCount, completeCount, m_Count);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            // The ushort widens to int without loss, so the target ranges from 0 to 65535.
            return m_Count;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }
    }
}
