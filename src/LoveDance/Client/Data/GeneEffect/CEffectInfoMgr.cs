using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// The effect tables (StaticData.EffectInfoMgr): the wedding scene effects, a ushort row count
    /// then per row the bless value (uint) and the effect name (string), in rising bless value.
    /// </summary>
    public class CEffectInfoMgr : StaticDataMgrBase
    {
        private List<CWeddingSceneEffectInfo> m_WeddingSceneEffects = new List<CWeddingSceneEffectInfo>();

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_WeddingSceneEffects.Clear();
            _Load(file, m_WeddingSceneEffects);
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
    }
}
