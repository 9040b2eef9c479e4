/*
 * Defines two magic-lamp goals, one for using the ten-times challenge and one for buying it. Each
 * reads a single 16-bit target in Load. In GetCompleteString, each looks up its own progress key
 * in the quest item, caches the result, and formats "current, target" into its own template.
 * GetCompleteTarget returns the loaded number and ignores the item. GetCompleteCount returns the
 * cached value, which is 0 until GetCompleteString has run on that instance.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteLanternTenChallenge : IQuestComplete
    {
        ushort m_Count;
        private int m_CompleteCount;

        public QuestCompleteLanternTenChallenge()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteLanternTenChallenge();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.LanternTenChallenge; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // The target is an unsigned 16-bit value, from 0 to 65535, and widens to int without
            // loss.
            m_Count = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLampTenChallenge);
            // The template is filled with the current count as argument 0 and the target as
            // argument 1; for example, 3 and 10 give the text for 3 of 10.
            return string.Format(CompleteString.Instance.cs_LanternUseTenTimes, m_CompleteCount, m_Count);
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

    public class QuestCompleteLanternBuyTenChallenge : IQuestComplete
    {
        ushort m_BuyCount;
        private int m_CompleteCount;

        public QuestCompleteLanternBuyTenChallenge()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteLanternBuyTenChallenge();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.LanternBuyTenChallenge; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            m_BuyCount = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            // This buy goal uses a separate progress key from the use goal above, so buying and
            // using are counted independently.
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_MagicLamp_BuyTenChallenge);
            return string.Format(CompleteString.Instance.cs_LanternBuyTenTimes, m_CompleteCount, m_BuyCount);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_BuyCount;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }
    }
}
