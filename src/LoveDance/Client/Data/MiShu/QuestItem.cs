namespace LoveDance.Client.Data.MiShu
{
    using System.Collections.Generic;

    /// <summary>
    /// One quest of the player as the server reports it: its id, name, type, state, where its
    /// button jumps, and the progress counted under each goal's key (and per song for song goals).
    /// </summary>
    public class QuestItem
    {
        public ushort m_nQuestID;
        public string m_strName = string.Empty;
        public byte m_nType;
        public byte m_nState;
        public JumpType m_JumpTarget = JumpType.None;
        public bool m_IsRecommend;

        /// <summary>
        /// Progress by goal key.
        /// </summary>
        public Dictionary<string, int> m_CompleteCountDic = new Dictionary<string, int>();

        /// <summary>
        /// Times played by song id.
        /// </summary>
        public Dictionary<uint, uint> m_MusicTimesDic = new Dictionary<uint, uint>();

        /// <summary>
        /// 0 for a key without progress.
        /// </summary>
        public int GetCompleteCount(string key)
        {
            int count = 0;
            if (key != null)
            {
                m_CompleteCountDic.TryGetValue(key, out count);
            }
            return count;
        }

        /// <summary>
        /// 0 for a song not played yet.
        /// </summary>
        public uint GetTargetTimes(uint musicID)
        {
            return StaticDataMgrHelper.GetValue(m_MusicTimesDic, musicID);
        }
    }
}
