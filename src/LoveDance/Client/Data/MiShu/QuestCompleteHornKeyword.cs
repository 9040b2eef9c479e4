/*
 * Defines two quest goals. QuestCompleteHornKeyword reads a target count and a horn type, then
 * builds its progress text from a localized horn name, the keyword stored for the quest, the
 * current count and the target. QuestCompleteCoupleOnline reads only a target and formats just
 * that into its template. Only the first goal caches a current count, and it does so only once
 * GetCompleteString has run.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Chat;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteHornKeyword : IQuestComplete
    {
        uint m_nTimes = 0;
        uint m_CompleteCount;
        QuestHornType m_nHornType = 0;
        public QuestCompleteHornKeyword()
        {

        }

        public override object Value
        {
            get
            {
                return m_nTimes;
            }
            set
            {
                // The cast unboxes, so it needs a boxed uint.
                m_nTimes = (uint)value;
            }
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_HornKeyword; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            m_nTimes = xFs.ReadUInt();
            // The stream order is a 32-bit count followed by a 16-bit horn type, so swapping these
            // two reads would misparse both.
            m_nHornType = (QuestHornType)xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = (uint)item.GetCompleteCount(CompleteString.Instance.jsonKey_HornKeywordCount);
            // The keyword is looked up by the quest's ID, not by anything read in Load.
            string keyword = LoveDance.Client.Logic.Chat.ChatData.GetKeyword(item.m_nQuestID);
            // Concatenating the enum uses its name, giving a key like "Quest_cs_Horn_" plus the
            // member name; a value with no defined member gives its number instead.
            var hornType = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Quest_cs_Horn_" + m_nHornType);
            return string.Format(CompleteString.Instance.cs_HornKeywordCount, hornType, keyword, m_CompleteCount, m_nTimes);
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return (int)m_CompleteCount;
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return (int)m_nTimes;
        }
    }


    public class QuestCompleteCoupleOnline : IQuestComplete
    {
        uint m_nTimes = 0;
        public QuestCompleteCoupleOnline()
        {

        }

        public override object Value
        {
            get
            {
                return m_nTimes;
            }
            set
            {
                m_nTimes = (uint)value;
            }
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_Couple_Online; }
        }

        /// <summary>
        /// Reads only a target. This goal overrides neither GetCompleteTarget nor GetCompleteCount.
        /// </summary>
        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            m_nTimes = xFs.ReadUInt();
        }


        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_CoupleOnline, m_nTimes);
        }
    }
}
