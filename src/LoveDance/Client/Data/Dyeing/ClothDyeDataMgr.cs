/*
 * Stores cloth dyeing plans (CDyeingInfo) in one dictionary keyed by plan ID. Load clears the
 * dictionary before refilling it from the stream, and the lookups return null or false for unknown
 * IDs.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Dyeing
{
    public class ClothDyeDataMgr : StaticDataMgrBase
    {
        #region data member
        private Dictionary<uint, CDyeingInfo> m_ClothDyeInfoDict = new Dictionary<uint, CDyeingInfo>();
        #endregion

        #region property
        /// <summary>
        /// 服装染色信息列表
        /// </summary>
        public Dictionary<uint, CDyeingInfo> ClothDyeInfoDict
        {
            // Exposes the live dictionary rather than a copy.
            get { return m_ClothDyeInfoDict; }
        }
        #endregion

        #region public method

        /// <summary>
        /// 加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            bool isSuccess = false;
            if (file != null && file.IsOpen())
            {
                // Clearing first means a reload replaces the previous contents instead of merging
                // into them.
                m_ClothDyeInfoDict.Clear();
                _Load(file, m_ClothDyeInfoDict);
                isSuccess = true;
            }
            return isSuccess;
        }

        /// <summary>
        /// 根据dyeingplanid获取该值相关类型的染色类型信息
        /// </summary>
        public CDyeingInfo GetClothDyeInfo(uint Id)
        {
            CDyeingInfo cdInfo = null;
            // TryGetValue leaves cdInfo null when the ID is absent.
            m_ClothDyeInfoDict.TryGetValue(Id, out cdInfo);
            return cdInfo;
        }

        /// <summary>
        /// 判断是否包含染色方案
        /// </summary>
        public bool ContainsClothDyeInfo(uint Id)
        {
            return m_ClothDyeInfoDict.ContainsKey(Id);
        }
        #endregion

    }
}
