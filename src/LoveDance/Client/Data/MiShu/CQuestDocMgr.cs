namespace LoveDance.Client.Data.MiShu
{
    using System.Collections.Generic;
    using LoveDance.Client.Common;

    /// <summary>
    /// The local quest table (xq_quest.dat): a ushort count of CQuestDocNew records, kept by quest
    /// id. A record that fails to load ends the table there.
    /// </summary>
    public class CQuestDocMgr : StaticDataMgrBase
    {
        private Dictionary<uint, CQuestDocNew> m_QuestDic = new Dictionary<uint, CQuestDocNew>();

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }
            m_QuestDic = new Dictionary<uint, CQuestDocNew>();
            _Load<CQuestDocNew>(file, m_QuestDic);
            return true;
        }

        /// <summary>
        /// Null for a quest not in the table.
        /// </summary>
        public CQuestDocNew GetByID(ushort questID)
        {
            return StaticDataMgrHelper.GetValue(m_QuestDic, questID);
        }
    }
}
