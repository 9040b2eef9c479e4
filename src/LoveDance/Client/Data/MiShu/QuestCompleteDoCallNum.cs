/*
 * Holds the target for the call-VIP goal as a ushort read from the quest file. DoCallNum and Value
 * are two views of that one field.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.MiShu
{
    /**
     * 任务完成条件：呼叫vip
     */
    public class QuestCompleteDoCallNum : IQuestComplete
    {
        private ushort m_DoCallNum = 0;

        public override Quest_Complete_Type CompleteType
        {
			get
			{
				return Quest_Complete_Type.EQuest_Complete_DoCallNum;
			}
        }

        public override void Load(XQFileStream xFs)
        {
            xFs.ReadUShort(ref m_DoCallNum);
        }

        public ushort DoCallNum
        {
            set
            {
                m_DoCallNum = value;
            }
            get
            {
                return m_DoCallNum;
            }
        }

        public override object Value
        {
            get
            {
				return m_DoCallNum;
            }
            set
            {
				// This is an unboxing cast, so the boxed object must be a ushort. Anything else
				// throws InvalidCastException, even a boxed int within range.
				m_DoCallNum = (ushort)value;
            }
        }
    }
}
