/*
 * Loads all effect-dye rows into one list, then builds two indexes from it: lists of effects
 * grouped by cloth type, and a map from effect ID to row. Load must fill the list before the two
 * Init methods run, because both only read from it. GetDefaultEffectByClothId links the two
 * managers: it takes the default effect ID from the cloth's dyeing plan in ClothDyeDataMgr and
 * then resolves that ID through the ID index.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Dyeing
{
    public class EffectDyeDataMgr : StaticDataMgrBase
    {
        #region data member
        /// <summary>
        /// fashion效果数据
        /// </summary>
        private Dictionary<ItemCloth_Type, List<CEffectDyeInfo>> m_EffectListDictByClothType = new Dictionary<ItemCloth_Type, List<CEffectDyeInfo>>();
        private Dictionary<uint, CEffectDyeInfo> m_EffectDictById = new Dictionary<uint, CEffectDyeInfo>();
        #endregion

        #region private data member
        /// <summary>
        /// fashion dyeing effect表格数据
        /// </summary>
        private List<CEffectDyeInfo> m_EffectDyeInfoList = new List<CEffectDyeInfo>();
        #endregion

        public bool Load(XQFileStream file)
        {
            bool isSuccess = false;
            if (file != null && file.IsOpen())
            {
                // Only the row list is cleared here; both index builders add to their dictionaries
                // as they read it.
                m_EffectDyeInfoList.Clear();
                _Load(file, m_EffectDyeInfoList);
                //初始化特效列表数据
                InitEffectListDict();
                InitEffectDict();
                isSuccess = true;
            }
            return isSuccess;
        }
        /// <summary>
        /// Groups rows by ClothType and keeps file order within each group. For example, rows r1
        /// (type A), r2 (type B) and r3 (type A) give A → [r1, r3] and B → [r2].
        /// </summary>
        private void InitEffectListDict()
        {
            List<CEffectDyeInfo> ceffectDyeinfList = null;
            CEffectDyeInfo ceffectDyeinfo = null;
            ItemCloth_Type clothType = ItemCloth_Type.ItemCloth_Type_Begin;
            int i = 0;
            for (int count = m_EffectDyeInfoList != null ? m_EffectDyeInfoList.Count : 0; i < count; i++)
            {
                ceffectDyeinfo = m_EffectDyeInfoList[i];
                if (ceffectDyeinfo != null)
                {
                    clothType = ceffectDyeinfo.ClothType;
                    if (!m_EffectListDictByClothType.ContainsKey(clothType))
                    {
                        ceffectDyeinfList = new List<CEffectDyeInfo>();
                    }
                    else
                    {
                        ceffectDyeinfList = m_EffectListDictByClothType[clothType];
                    }
                    ceffectDyeinfList.Add(ceffectDyeinfo);
                    // Writing the list back is needed only when the list was just created; for an
                    // existing key it stores the same reference again.
                    m_EffectListDictByClothType[clothType] = ceffectDyeinfList;
                }
            }
        }

        private void InitEffectDict()
        {
            CEffectDyeInfo ceffectDyeinfo = null;
            int i = 0;
            for (int count = m_EffectDyeInfoList != null ? m_EffectDyeInfoList.Count : 0; i < count; i++)
            {
                ceffectDyeinfo = m_EffectDyeInfoList[i];
                // When two rows share an EffectID, the first one in file order is kept and the
                // later one is skipped. For example, rows with IDs 5, 7 and 5 map 5 to the first
                // row.
                if (ceffectDyeinfo !=null && !m_EffectDictById.ContainsKey(ceffectDyeinfo.EffectID))
                {
                    m_EffectDictById[ceffectDyeinfo.EffectID] = ceffectDyeinfo;
                }
            }
        }

        /// <summary>
        /// 根据fashion部位获取该部位的dyedefine列表
        /// </summary> 
        public List<CEffectDyeInfo> GetEffectListByClothType(ItemCloth_Type clothType)
        {
            // Starts with a new empty list, so an unknown cloth type returns an empty list rather
            // than null.
            List<CEffectDyeInfo> effectlist = new List<CEffectDyeInfo>();
            if (m_EffectListDictByClothType != null)
            {
                // Scans all keys for an equal one, which gives the same result as a direct lookup.
                // When a match is found, the stored list itself is returned, so editing it changes
                // the index.
                foreach (ItemCloth_Type type in m_EffectListDictByClothType.Keys)
                {
                    if (type == clothType)
                    {
                        effectlist = m_EffectListDictByClothType[type];
                    }
                }
            }
            return effectlist;
        }

        /// <summary>
        /// 根据服装ID获取对应的默认特效
        /// </summary>
        public CEffectDyeInfo GetDefaultEffectByClothId(ItemCloth_Type clothType, uint clothId)
        {
            CEffectDyeInfo effectInfo = null;

            //先获取对应服装的默认特效ID
            CDyeingInfo cdInfo = StaticData.ClothDyeDataMgr.GetClothDyeInfo(clothId);
            if (cdInfo != null)
            {
                uint nDefaultEffectID = cdInfo.DefaultEffectID;
                // A default ID of 0 means the cloth has no default effect, and null is returned
                // without a lookup.
                if (nDefaultEffectID != 0)
                {
                    effectInfo = GetEffectById(nDefaultEffectID);
                }
            }
            return effectInfo;
        }

        /// <summary>
        /// 根据Id获取特效属性
        /// </summary>
        /// <param name="id">特效ID</param>
        /// <returns></returns>
        public CEffectDyeInfo GetEffectById(uint id)
        {
            CEffectDyeInfo info = null;
            if (m_EffectDictById != null)
            {
                // TryGetValue leaves info null for an unknown ID.
                m_EffectDictById.TryGetValue(id, out info);
            }
            return info;
        }


    }
}
