/*
 * Describes a magic-lamp goal of gaining dust, with a 16-bit target read by Load.
 * GetCompleteString looks up the amount gained so far in the quest item, caches it, and formats it
 * together with the target. GetCompleteCount reports that cached amount, which is 0 before the
 * first GetCompleteString call.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteLanternGetDust : IQuestComplete
    {
        ushort m_Count;
        private int m_CompleteCount;

        public QuestCompleteLanternGetDust()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteLanternGetDust();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.LanternGetDust; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // An unsigned 16-bit read, so the target ranges from 0 to 65535.
            m_Count = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLampGetDust);
            return string.Format(CompleteString.Instance.cs_LanternGetDust, m_CompleteCount, m_Count);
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
