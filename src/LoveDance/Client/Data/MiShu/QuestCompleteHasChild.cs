/*
 * Holds a ushort target for the number of children and reports progress fetched from the
 * QuestItem.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteHasChild : IQuestComplete
    {
		ushort m_HasChild = 0;
		int m_CompleteCount = 0;

        public override Quest_Complete_Type CompleteType
        {
			get
			{
				return Quest_Complete_Type.EQuest_Complete_HasChild;
			}
        }

        public override void Load(XQFileStream xFs)
        {
			m_HasChild = xFs.ReadUShort();
        }

        public override object Value
        {
            get
            {
			    return m_HasChild;
            }
            set
            {
				// Unboxing cast: only a boxed ushort succeeds, and any other boxed type throws
				// InvalidCastException.
				m_HasChild = (ushort)value;
            }
        }

		public override string GetCompleteString(QuestItem item)
		{
			m_CompleteCount = item.GetCompleteCount(CompleteString.Instance.jsonKey_HasChildNum);
			return string.Format(CompleteString.Instance.cs_HasChildNum, m_CompleteCount, m_HasChild);
		}

		public override int GetCompleteTarget(QuestItem item)
		{
			return m_HasChild;
		}

		/// <summary>
		/// Returns the count cached by the last GetCompleteString call. It reads 0 until
		/// GetCompleteString has run at least once on this object.
		/// </summary>
		public override int GetCompleteCount(QuestItem item)
		{
			return m_CompleteCount;
		}
    }
}
