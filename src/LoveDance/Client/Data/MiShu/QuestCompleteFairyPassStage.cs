/*
 * Describes a quest goal of clearing one stage; the stage number is the single unsigned value read
 * by Load and exposed through Value. GetCompleteString formats only that stage number into its
 * template. The class leaves target and count reporting to the base class, since it overrides
 * neither GetCompleteTarget nor GetCompleteCount.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteFairyPassStage : IQuestComplete
    {
        uint m_nStage = 0;

        public QuestCompleteFairyPassStage()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteFairyPassStage();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.Quest_Complete_FairyPassStage; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            xFs.ReadUInt(ref m_nStage);
        }

        public override string GetCompleteString(QuestItem item)
        {
            int completetimes = item.GetCompleteCount(CompleteString.Instance.jsonKey_FairyPassStage);
            return string.Format(CompleteString.Instance.cs_FairyPassStage, m_nStage);
        }

        public override object Value
        {
            get
            {
                return m_nStage;
            }
            set
            {
                // This is an unboxing cast, so a boxed int throws InvalidCastException.
                m_nStage = (uint)value;
            }
        }
    }
}
