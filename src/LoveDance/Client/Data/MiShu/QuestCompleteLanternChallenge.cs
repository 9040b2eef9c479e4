/*
 * Describes a magic-lamp challenge goal that holds one 16-bit player count read by Load.
 * GetCompleteString formats only that number into its template. No progress count is tracked, and
 * target and count reporting are left to the base class.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteLanternChallenge : IQuestComplete
    {
        ushort m_PlayerCount;
        public QuestCompleteLanternChallenge()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteLanternChallenge();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.LanternChallenge; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            m_PlayerCount = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_LanternChallenge, m_PlayerCount);
        }
    }
}
