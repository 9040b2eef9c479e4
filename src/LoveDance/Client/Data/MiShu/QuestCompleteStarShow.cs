/*
 * Defines five star-show quest goals, each loading its target from the quest stream and building
 * progress text from the quest item's stored counts. The two announce goals read a count and a
 * level; the intimacy goal reads a signed total; the interaction goal reads an action type that
 * chooses its template; the praise goal reads a signed required count. All but the praise goal
 * cache the current count in GetCompleteString, so their GetCompleteCount returns 0 until that
 * call. The praise goal re-reads the count from the item on every call.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    /// <summary>
    /// The target count and a level are both loaded, but only the count serves as the target. The
    /// level appears in the text only, as argument 2 after current and target.
    /// </summary>
    public class QuestCompleteCommonAnnounce : IQuestComplete
    {
        uint m_nTimes = 0;
        ushort m_nLevel = 0;
        private int m_CompleteCount;

        public QuestCompleteCommonAnnounce()
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_StarShow_CommonAnnounce; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nTimes);
            // The stream holds the 32-bit count before the 16-bit level; these reads must keep
            // that order.
            xFs.ReadUShort(ref m_nLevel);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_CommonAnnounce);
            // For example, a current count of 2, a target of 5 and a level of 3 fill template
            // arguments 0, 1 and 2 with 2, 5 and 3.
            return string.Format(CompleteString.Instance.cs_CommonAnnounce, m_CompleteCount, m_nTimes, m_nLevel);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return (int)m_nTimes;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }

        public override object Value
        {
            get
            {
                return m_nTimes;
            }
            set
            {
                // Unboxing needs a boxed uint, and it sets only the count, never the level.
                m_nTimes = (uint)value;
            }
        }
    }

    /// <summary>
    /// Works the same way as QuestCompleteCommonAnnounce, reading a count then a level, but has its
    /// own quest type, progress key and template.
    /// </summary>
    public class QuestCompleteVarietyAnnounce : IQuestComplete
    {
        uint m_nTimes = 0;
        ushort m_nLevel = 0;
        private int m_CompleteCount;

        public QuestCompleteVarietyAnnounce()
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_StarShow_VarietyAnnounce; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nTimes);
            // The level is read after the count, matching the stream layout.
            xFs.ReadUShort(ref m_nLevel);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_VarietyAnnounce);
            return string.Format(CompleteString.Instance.cs_VarietyAnnounce, m_CompleteCount, m_nTimes, m_nLevel);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return (int)m_nTimes;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }

        public override object Value
        {
            get
            {
                return m_nTimes;
            }
            set
            {
                // Only a boxed uint unboxes here; the level is not affected.
                m_nTimes = (uint)value;
            }
        }
    }

    /// <summary>
    /// The target is a signed total, so Value boxes and unboxes an int rather than the uint used by
    /// most goals here.
    /// </summary>
    public class QuestCompleteAddIntimacy : IQuestComplete
    {
        //总共增加亲密度
        int m_nIntimacy = 0;
        private int m_CompleteCount;
        public QuestCompleteAddIntimacy()
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_AddIntimacy; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // Reads a signed 32-bit target; a negative value would pass straight through to
            // GetCompleteTarget.
            xFs.ReadInt(ref m_nIntimacy);
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_AddIntimacy);
            return string.Format(CompleteString.Instance.cs_AddIntimacy, m_CompleteCount, m_nIntimacy);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_nIntimacy;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }

        public override object Value
        {
            get
            {
                return m_nIntimacy;
            }
            set
            {
                // The object must hold a boxed int; a boxed uint throws InvalidCastException.
                m_nIntimacy = (int)value;
            }
        }
    }

    /// <summary>
    /// Value exposes the interaction type, not the target count, while GetCompleteTarget returns
    /// the count.
    /// </summary>
    public class QuestCompleteInteractiveAction : IQuestComplete
    {
        uint m_nTimes = 0;
        private ushort m_InteractiveType;
        int m_CompleteCount;

        public QuestCompleteInteractiveAction()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteInteractiveAction();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_InteractiveAction; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // The stream order is the 16-bit type first, then the 32-bit count, which is the
            // reverse of the announce goals.
            m_InteractiveType = xFs.ReadUShort();
            m_nTimes = (uint)xFs.ReadUInt();
        }

        public override object Value
        {
            get
            {
                return m_InteractiveType;
            }
            set
            {
                // Unboxing needs a boxed ushort; a boxed int throws InvalidCastException.
                m_InteractiveType = (ushort)value;
            }
        }

        public override string GetCompleteString(QuestItem item)
        {
            string typeName;
            string cs_Interactive;
            // The type chooses both the name and the template. The four solo types share one
            // template, and the couple type has its own; for example, Couple formats the couple
            // template with the couple name as argument 0.
            switch (m_InteractiveType)
            {
                case (int)EStarShow_InteractiveAction.MetalHeart:
                    {
                        typeName = CompleteString.Instance.cs_InteractiveIntimate;
                        cs_Interactive = CompleteString.Instance.cs_InteractiveAction;
                        break;
                    }
                case (int)EStarShow_InteractiveAction.LouderThanHaha:
                    {
                        typeName = CompleteString.Instance.cs_InteractiveFriend;
                        cs_Interactive = CompleteString.Instance.cs_InteractiveAction;
                        break;
                    }
                case (int)EStarShow_InteractiveAction.LightsCameraAction:
                    {
                        typeName = CompleteString.Instance.cs_InteractiveFunny;
                        cs_Interactive = CompleteString.Instance.cs_InteractiveAction;
                        break;
                    }
                case (int)EStarShow_InteractiveAction.AllInOne:
                    {
                        typeName = CompleteString.Instance.cs_InteractiveAll;
                        cs_Interactive = CompleteString.Instance.cs_InteractiveAction;
                        break;
                    }
                case (int)EStarShow_InteractiveAction.Couple:
                    {
                        typeName = CompleteString.Instance.cs_InteractiveCouple;
                        cs_Interactive = CompleteString.Instance.cs_InteractiveCoupleAction;
                        break;
                    }
                default:
                    {
                        // For an unknown type, both strings are empty, so string.Format returns an
                        // empty string regardless of the arguments.
                        typeName = string.Empty;
                        cs_Interactive = string.Empty;
                        break;
                    }
            }
            // All interaction types share one progress key, so the count is the same whichever
            // template was chosen.
            m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_InteractiveAction);
            return string.Format(cs_Interactive, typeName, m_CompleteCount, m_nTimes);
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return (int)m_nTimes;
        }

        public override int GetCompleteCount(QuestItem item)
        {
            return m_CompleteCount;
        }
    }

    /// <summary>
    /// Unlike the other goals here, this one keeps the current count in m_nCompleteTimes and
    /// refreshes it from the item in both GetCompleteCount and GetCompleteString, so its result
    /// does not depend on call order.
    /// </summary>
    public class QuestCompletePraise : IQuestComplete
    {
        int m_nRequiredTimes = 0;
        int m_nCompleteTimes = 0;

        public QuestCompletePraise()
        {

        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.EQuest_Complete_StarShow_Praise; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            // Reads a signed 32-bit required count.
            m_nRequiredTimes = (int)xFs.ReadInt();
        }

        public override object Value
        {
            get
            {
                return m_nRequiredTimes;
            }
            set
            {
                // Converts the object to int, so a boxed int or ushort is accepted.
                m_nRequiredTimes = System.Convert.ToInt32(value);
            }
        }

        public override int GetCompleteCount(QuestItem item)
        {
            // Re-reads the count from the item on every call instead of returning a cached value.
            m_nCompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_StarShowPraise);
            return m_nCompleteTimes;
        }

        public override int GetCompleteTarget(QuestItem item)
        {
            return m_nRequiredTimes;
        }

        public override string GetCompleteString(QuestItem item)
        {
            m_nCompleteTimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_StarShowPraise);

            // The current count fills argument 0 and the required count fills argument 1; for
            // example, 4 and 10 give the text for 4 of 10.
            return string.Format(CompleteString.Instance.cs_praise, m_nCompleteTimes, (int)m_nRequiredTimes);
        }
    }
}
