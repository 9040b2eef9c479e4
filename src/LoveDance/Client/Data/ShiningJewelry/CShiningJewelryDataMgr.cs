/*
 * Loads the shining jewelry action rows into a table keyed by item id, then builds a second lookup
 * from action name to action effect. Load must run before either lookup, because both dictionaries
 * are created only there. Item id queries return a row's action name, and clip name queries use
 * the name-to-effect map.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using LoveDance.Client.Common;

namespace LoveDance.Client.Data.ShiningJewelry
{
    public class CShiningJewelryDataMgr : StaticDataMgrBase
    {
        private Dictionary<UInt32,CShiningActionInfo> m_ShiningActionInfoDic;

        private Dictionary<string, string> m_ActionEffectDic;

        public CShiningJewelryDataMgr() 
        {
        }

        public bool Load(XQFileStream file)
        {
            if (file != null && file.IsOpen())
            {
                m_ShiningActionInfoDic = new Dictionary<uint, CShiningActionInfo>();
                _Load<CShiningActionInfo>(file, m_ShiningActionInfoDic);
                BuildActionEffectDic();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null when the item id has no row.
        /// </summary>
        public string GetShiningJewelryName(uint itemId)
        {
            string effectName = null;
            if (m_ShiningActionInfoDic.ContainsKey(itemId))
            {
                effectName = m_ShiningActionInfoDic[itemId].ActionName;
            }
            return effectName;
        }

        public string GetActionEffectName(string clipName)
        {
            string actionName = string.Empty;
            // On a miss, TryGetValue sets the out value to null, so an unknown clip name returns
            // null rather than an empty string.
            m_ActionEffectDic.TryGetValue(clipName, out actionName);
            return actionName;
        }
        
        private void BuildActionEffectDic()
        {
            if (m_ActionEffectDic == null)
            {
                m_ActionEffectDic = new Dictionary<string, string>();
            }
            // Cleared so that a repeated Load does not keep names from rows that are no longer
            // present.
            m_ActionEffectDic.Clear();
            foreach (CShiningActionInfo info in m_ShiningActionInfoDic.Values)
            {
                // If two rows share an action name, the later row's effect is kept.
                m_ActionEffectDic[info.ActionName] = info.ActionEffect;
            }
        }
    }
}
