/*
 * Describes a goal of unlocking a shop entry identified by a 16-bit index read by Load.
 * GetCompleteString formats that raw index number into its template. The goal keeps no progress
 * count and leaves target and count reporting to the base class.
 */
using UnityEngine;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Data.MiShu
{
    public class QuestCompleteLanternUnlockShop : IQuestComplete
    {
        ushort m_ClothIndex;

        public QuestCompleteLanternUnlockShop()
        {

        }

        public static IQuestComplete Create()
        {
            return new QuestCompleteLanternUnlockShop();
        }

        public override Quest_Complete_Type CompleteType
        {
            get { return Quest_Complete_Type.LanternUnlockShop; }
        }

        public override void Load(LoveDance.Client.Common.XQFileStream xFs)
        {
            m_ClothIndex = xFs.ReadUShort();
        }

        public override string GetCompleteString(QuestItem item)
        {
            return string.Format(CompleteString.Instance.cs_UnlockShop, m_ClothIndex);            
        }
    }
}
