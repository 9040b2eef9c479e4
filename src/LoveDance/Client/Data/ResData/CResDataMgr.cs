/*
 * Loads three static tables from one stream: effect info, then animation play info, then badge
 * animations. Each goes through the base _Load into a dictionary keyed by id. Lookups return
 * fallbacks instead of throwing: a unit size or null for a missing effect, and null for a missing
 * animation or badge.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Child;

namespace LoveDance.Client.Data.ResData { 
    public class CResDataMgr : StaticDataMgrBase, IXQFileLoadable
    {
        private Dictionary<uint, CResEffectInfo> m_ResEffectInfoDic = null;
        private Dictionary<uint, PlayAnimationInfo> m_AnimationPlayInfoDic = null;

        /// <summary>
        /// Created once at construction. Unlike the other two dictionaries, it is not replaced when
        /// Load runs.
        /// </summary>
        private Dictionary<uint,BadgeAnim> m_BadgeAnims = new Dictionary<uint,BadgeAnim>();

        public CResDataMgr()
        {
        }

        /// <加载数据>
        public bool Load(XQFileStream file)
        {
            // A null or closed stream leaves earlier data in place and returns false.
            if (null == file || false == file.IsOpen())
            {
                return false;
            }

            m_ResEffectInfoDic = new Dictionary<uint, CResEffectInfo>();
            m_AnimationPlayInfoDic = new Dictionary<uint, PlayAnimationInfo>();

            // The three reads share one stream position, so this order must follow the file
            // layout.
            this._Load<CResEffectInfo>(file, m_ResEffectInfoDic);

            this._Load<PlayAnimationInfo>(file, m_AnimationPlayInfoDic);

            this._Load<BadgeAnim>(file, m_BadgeAnims);

            return true;
        }

        /// <summary>
        /// A missing id gives Vector2.one, (1, 1), rather than a zero size.
        /// </summary>
        public Vector2 GetEffectSize(uint id)
        {
            CResEffectInfo info = GetEffectInfo(id);
            if (null != info)
            {
                return info.Size;
            }
            else
            {
                return Vector2.one;
            }
        }

        public string GetEffectName(uint id)
        {
            CResEffectInfo info = GetEffectInfo(id);
            if (null != info)
            {
                return info.ResName;
            }
            else
            {
                return null;
            }
        }

        private CResEffectInfo GetEffectInfo(uint id)
        {
            if (null != m_ResEffectInfoDic && m_ResEffectInfoDic.ContainsKey(id))
            {
                return m_ResEffectInfoDic[id];
            }
            return null;
        }


        public PlayAnimationInfo GetAniInfoByID(uint id)
        {
            if (null != m_AnimationPlayInfoDic && m_AnimationPlayInfoDic.ContainsKey(id))
            {
                return m_AnimationPlayInfoDic[id];
            }
            return null;
        }

        /// <summary>
        /// TryGetValue leaves info null when the id is absent.
        /// </summary>
        public BadgeAnim GetBadgeAnim(uint id) 
        {
            BadgeAnim info = null;
            m_BadgeAnims.TryGetValue(id, out info);
            return info;
        }
    }
}
