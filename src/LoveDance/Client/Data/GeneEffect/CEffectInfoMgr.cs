using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// The effect tables (StaticData.EffectInfoMgr): the wedding scene effects, a ushort row count
    /// then per row the bless value (uint) and the effect name (string), in rising bless value; then
    /// the horns, a ushort row count then per row the horn type (byte) and its effect (string).
    /// </summary>
    public class CEffectInfoMgr : StaticDataMgrBase
    {
        private List<CWeddingSceneEffectInfo> m_WeddingSceneEffects = new List<CWeddingSceneEffectInfo>();
        private Dictionary<byte, ChatHornInfo> m_ChatHorns = new Dictionary<byte, ChatHornInfo>();

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_WeddingSceneEffects.Clear();
            _Load(file, m_WeddingSceneEffects);
            m_ChatHorns.Clear();
            _Load(file, m_ChatHorns);
            return true;
        }

        /// <summary>
        /// The effect of the highest bless value the room has reached; null below the first.
        /// </summary>
        public CWeddingSceneEffectInfo GetWeddingSceneEffectInfoByBlessValue(uint blessValue)
        {
            CWeddingSceneEffectInfo result = null;
            for (int i = 0; i < m_WeddingSceneEffects.Count; i++)
            {
                CWeddingSceneEffectInfo info = m_WeddingSceneEffects[i];
                if (info.m_BlessValue <= blessValue && (result == null || info.m_BlessValue > result.m_BlessValue))
                {
                    result = info;
                }
            }
            return result;
        }

        /// <summary>The horn of a horn type; null when the table has none.</summary>
        public ChatHornInfo GetChatHornInfoByType(byte hornType)
        {
            ChatHornInfo info = null;
            m_ChatHorns.TryGetValue(hornType, out info);
            return info;
        }
    }
}
