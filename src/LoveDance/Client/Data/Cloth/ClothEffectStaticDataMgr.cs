/*
 * Loads cloth effect tables from one XQFileStream and indexes them for lookup.
 * ClothEffectStaticDataMgr.Load reads single effects, combinational effects, level-up costs, suits
 * and preview colors, in that order. Each record type parses its own fields, with strings and
 * counts prefixed by a ushort. From the single effects it then builds three things: a
 * stone-item-to-level map, a ClothEffectSuitMgr per suit that groups effects by level and tracks
 * the top level of each cloth slot, and a ClothEffectSealInfo per related item id that maps cloth
 * slots to effect ids. Lookups return null or 0 when a key is absent.
 */
#region using

using System.Collections.Generic;
using LoveDance.Client.Common;

#endregion

namespace LoveDance.Client.Data.Cloth
{
    public class ClothEffectItemConfig
    {
        public uint ItemID;
        public ushort ItemCount;
        public int ValidTime;

        /// <summary>
        /// Reads item id, count and valid time in that order. It is only read as a nested part of a
        /// level-up cost block, not as a keyed record.
        /// </summary>
        public void Load(XQFileStream xFs)
        {
            ItemID = xFs.ReadUInt();
            ItemCount = xFs.ReadUShort();
            ValidTime = xFs.ReadInt();
        }
    }

    public class ClothEffectInfo : IStaticDataBase, IXQFileLoadable
    {
        public uint m_EffectID;
        public string m_EffectName = string.Empty;
        public ushort m_SuitID;
        public string m_ResourceName = string.Empty;
        public ushort m_Level;
        public ushort m_ItemClothType;
        public uint m_RelatedItemId;
        public uint m_UseCount;

        public uint ID
        {
            get { return m_EffectID; }
        }

        /// <summary>
        /// The suit id is read before the name, although the name is declared first. The stream
        /// order is effect id, suit id, name, resource name, level, cloth type, related item id,
        /// use count. Each string is preceded by its ushort length.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            m_EffectID = xFs.ReadUInt();
            m_SuitID = xFs.ReadUShort();
            ushort lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_EffectName, lenString);
            lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_ResourceName, lenString);
            m_Level = xFs.ReadUShort();
            m_ItemClothType = xFs.ReadUShort();
            m_RelatedItemId = xFs.ReadUInt();
            m_UseCount = xFs.ReadUInt();
            return true;
        }
    }

    public class CombinationalEffectInfo : IStaticDataBase, IXQFileLoadable
    {
        public uint m_CombinationaID;
        public string m_CombinationalEffectName = string.Empty;
        public List<uint> m_ListCombinationaMember = new List<uint>();
        public string m_EffectResource = string.Empty;

        public uint ID
        {
            get { return m_CombinationaID; }
        }

        /// <summary>
        /// A ushort count comes before the member effect ids. Members are appended to the existing
        /// list rather than replacing it.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            m_CombinationaID = xFs.ReadUInt();
            ushort lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_CombinationalEffectName, lenString);
            ushort tmpCount = xFs.ReadUShort();
            for (int i = 0; i < tmpCount; i++)
            {
                m_ListCombinationaMember.Add(xFs.ReadUInt());
            }
            lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_EffectResource,lenString);
            return true;
        }

        /// <summary>
        /// Linear scan over the members that returns true at the first equal id.
        /// </summary>
        public bool HasEffectId(uint effectId)
        {
            for (int i = 0; i < m_ListCombinationaMember.Count; i++)
            {
                if (m_ListCombinationaMember[i] == effectId)
                {
                    return true;
                }
            }
            return false;
        }
    }

    public class ClothEffectLevelUpCostInfo
    {
        public List<ClothEffectItemConfig> m_ListLevelCostItem = new List<ClothEffectItemConfig>();
        public ushort m_LevelCostMoneyType;
        public uint m_LevelCostMoneyNum;

        /// <summary>
        /// Block layout: a ushort item count, that many ClothEffectItemConfig records, then the
        /// money type as a ushort and the amount as a uint. With a count of 0, only the money type
        /// and amount are consumed.
        /// </summary>
        public void Load(XQFileStream xFs)
        {
            ushort tmpCount = xFs.ReadUShort();
            for (ushort i = 0; i < tmpCount; i++)
            {
                ClothEffectItemConfig tmpInfo = new ClothEffectItemConfig();
                tmpInfo.Load(xFs);
                m_ListLevelCostItem.Add(tmpInfo);
            }
            m_LevelCostMoneyType = xFs.ReadUShort();
            m_LevelCostMoneyNum = xFs.ReadUInt();
        }
    }

    public class ClothEffectLevelUpInfo : IStaticDataBase, IXQFileLoadable
    {
        public uint m_EffectID;
        public ClothEffectLevelUpCostInfo m_LevelUpCostInfo = new ClothEffectLevelUpCostInfo();
        public ClothEffectLevelUpCostInfo m_DiscountsLevelUpCostInfo = new ClothEffectLevelUpCostInfo();
        public uint m_NextLevelEffectId;

        public uint ID
        {
            get { return m_EffectID; }
        }

        /// <summary>
        /// The next-level id comes before the two cost blocks, and the normal cost is read before
        /// the discounted cost.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            m_EffectID = xFs.ReadUInt();
            m_NextLevelEffectId = xFs.ReadUInt();
            m_LevelUpCostInfo.Load(xFs);
            m_DiscountsLevelUpCostInfo.Load(xFs);
            return true;
        }
    }

    public class ClothEffectSuitInfo: IStaticDataBase, IXQFileLoadable
    {
        public ushort m_SuitID;
        public string m_strName = string.Empty;
        public string m_strDesc = string.Empty;
        public string m_strIcon = string.Empty;
        public string m_strAtlas = string.Empty;
        public string m_strPreviewTex = string.Empty;

        public uint ID
        {
            get { return m_SuitID; }
        }

        /// <summary>
        /// Five length-prefixed strings follow the ushort suit id, in the order name, description,
        /// icon, atlas, preview texture.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            m_SuitID = xFs.ReadUShort();
            ushort lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_strName, lenString);
            lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_strDesc, lenString);
            lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_strIcon, lenString);
            lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_strAtlas, lenString);
            lenString = xFs.ReadUShort();
            xFs.ReadString(ref m_strPreviewTex, lenString);
            return true;
        }
    }

    public class ClothEffectPreviewCloth
    {
        public uint m_ItemHair;
        public uint m_ItemFace;
        public uint m_ItemBody;
        public uint m_ItemGloves;
        public uint m_ItemLeg;
        public uint m_ItemShoes;
        public uint m_ItemSuit;
        public uint m_ItemSkin;

        /// <summary>
        /// Suit is read before shoes, unlike the field order above. Keep this order, because it
        /// follows the stream.
        /// </summary>
        public void Load(XQFileStream xFs)
        {
            m_ItemHair = xFs.ReadUInt();
            m_ItemFace = xFs.ReadUInt();
            m_ItemBody = xFs.ReadUInt();
            m_ItemGloves = xFs.ReadUInt();
            m_ItemLeg = xFs.ReadUInt();
            m_ItemSuit = xFs.ReadUInt();
            m_ItemShoes = xFs.ReadUInt();
            m_ItemSkin = xFs.ReadUInt();
        }
    }

    public class ClothEffectColorInfo : IStaticDataBase, IXQFileLoadable
    {
        public uint m_ColorID;
        public uint m_ColorValue;
        public ClothEffectPreviewCloth m_BoyCloth = new ClothEffectPreviewCloth();
        public ClothEffectPreviewCloth m_GirlCloth = new ClothEffectPreviewCloth();

        public uint ID
        {
            get { return m_ColorID; }
        }

        /// <summary>
        /// The boy preview outfit is read before the girl outfit, each as eight uint item ids.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            m_ColorID = xFs.ReadUInt();
            m_ColorValue = xFs.ReadUInt();
            m_BoyCloth.Load(xFs);
            m_GirlCloth.Load(xFs);
            return true;
        }
    }

    /// <summary>
    /// Per-suit index that the manager fills by calling AddClothEffectInfo once for each effect of
    /// the suit.
    /// </summary>
    public class ClothEffectSuitMgr
    {
        private uint m_SuitId;
        public uint SuitID
        {
            get { return m_SuitId; }
        }
        private uint m_SuitCount;
        public uint SuitCount
        {
            get { return m_SuitCount; }
        } 
        private List<ItemCloth_Type> m_ListClothType = new List<ItemCloth_Type>();
        public List<ItemCloth_Type> ListEquipClothType
        {
            get { return m_ListClothType; }
        }
        /// <summary>
        /// Keyed by effect level, so enumeration runs from the lowest level upward.
        /// </summary>
        private SortedDictionary<ushort, List<ClothEffectInfo>> m_DicClothEffectInfo = new SortedDictionary<ushort, List<ClothEffectInfo>>();
        public SortedDictionary<ushort, List<ClothEffectInfo>> DicClothEffectInfo
        {
            get { return m_DicClothEffectInfo; }
        }
        //存储每一个服装位置所能达到的最大服装特效等级
        private Dictionary<ItemCloth_Type, ushort> m_DicClothTypeLevel = new Dictionary<ItemCloth_Type, ushort>();

        /// <summary>
        /// SuitCount grows by one for every effect added, not once per distinct cloth type. Adding
        /// (Body, level 1), (Body, level 2) and (Leg, level 1) gives SuitCount 3, slot list [Body,
        /// Leg], top levels Body 2 and Leg 1, and levels {1: [first, third], 2: [second]}.
        /// </summary>
        public void AddClothEffectInfo(ClothEffectInfo effectInfo)
        {
            m_SuitCount++;
            ItemCloth_Type tmpClothType = (ItemCloth_Type)effectInfo.m_ItemClothType;
            if (!m_ListClothType.Contains(tmpClothType))
            {
                m_ListClothType.Add(tmpClothType);
            }
            if (!m_DicClothTypeLevel.ContainsKey(tmpClothType))
            {
                m_DicClothTypeLevel.Add(tmpClothType, effectInfo.m_Level);
            }
            else
            {
                if (m_DicClothTypeLevel[tmpClothType] < effectInfo.m_Level)
                {
                    m_DicClothTypeLevel[tmpClothType] = effectInfo.m_Level;
                }
            }
            if (!m_DicClothEffectInfo.ContainsKey(effectInfo.m_Level))
            {
                m_DicClothEffectInfo.Add(effectInfo.m_Level, new List<ClothEffectInfo>());
            }
            m_DicClothEffectInfo[effectInfo.m_Level].Add(effectInfo);
        }

        /// <summary>
        /// TryGetValue leaves 0 for a slot with no effect in this suit.
        /// </summary>
        public ushort GetClothPosMaxLevel(ItemCloth_Type clothType)
        {
            ushort tmpLevel = 0;
            m_DicClothTypeLevel.TryGetValue(clothType, out tmpLevel);
            return tmpLevel;
        }
    }

    public class ClothEffectSealInfo
    {
        private uint m_SealItemType;
        public uint ItemType
        {
            get { return m_SealItemType; }
        }
        private ushort m_Level;
        public ushort Level
        {
            get { return m_Level; }
        }
        private ushort m_SuitID;
        public ushort SuitID
        {
            get { return m_SuitID; }
        }
        /// <summary>
        /// Maps each cloth slot under this seal to its effect id. ClothType depends on how many
        /// slots it holds.
        /// </summary>
        private Dictionary<ItemCloth_Type, uint> m_DicPartEffectId = new Dictionary<ItemCloth_Type, uint>();
        /// <summary>
        /// Returns ItemCloth_Type_MaxNumber when the seal covers more than one slot, that slot when
        /// it covers exactly one, and ItemCloth_Type_Begin when it covers none.
        /// </summary>
        public ItemCloth_Type ClothType
        {
            get
            {
                if (m_DicPartEffectId.Count > 1)
                {
                    return ItemCloth_Type.ItemCloth_Type_MaxNumber;
                }
                ItemCloth_Type tmpType = ItemCloth_Type.ItemCloth_Type_Begin;
                foreach (ItemCloth_Type type in m_DicPartEffectId.Keys)
                {
                    tmpType = type;
                    break;
                }
                return tmpType;
            }
        }

        public ClothEffectSealInfo(uint sealItemType,ushort level,ushort suitId)
        {
            m_SealItemType = sealItemType;
            m_Level = level;
            m_SuitID = suitId;
        }

        /// <summary>
        /// The first effect id for a slot is kept. A later one for the same slot is logged and
        /// dropped.
        /// </summary>
        public void AddClothEffect(ItemCloth_Type clothType,uint effectId)
        {
            if (m_DicPartEffectId.ContainsKey(clothType))
            {
                UnityEngine.Debug.Log("ClothEffectSealInfo Duplicate ItemCloth_Type,clothType is :" + clothType);
                return;
            }
            m_DicPartEffectId.Add(clothType,effectId);
        }

        /// <summary>
        /// Returns 0 when this seal has no effect for the slot.
        /// </summary>
        public uint GetEffectId(ItemCloth_Type clothType)
        {
            if (m_DicPartEffectId.ContainsKey(clothType))
            {
                return m_DicPartEffectId[clothType];
            }
            return 0;
        }
    }

    public class ClothEffectStaticDataMgr : StaticDataMgrBase
    {
        #region 成员变量

        //所有单个服装特效Map
        private Dictionary<uint, ClothEffectInfo> m_DicClothEffectInfo = new Dictionary<uint, ClothEffectInfo>();

        //所有组合服装特效Map
        private Dictionary<uint, CombinationalEffectInfo> m_DicCombinationalEffectInfo = new Dictionary<uint, CombinationalEffectInfo>();

        //所有升级所需材料、货币
        private Dictionary<uint, ClothEffectLevelUpInfo> m_DicLevelUpInfo = new Dictionary<uint, ClothEffectLevelUpInfo>();

        //所有服装套装信息
        private Dictionary<uint, ClothEffectSuitInfo> m_DicSuitInfo = new Dictionary<uint, ClothEffectSuitInfo>();

        //服装特效预览颜色
        private Dictionary<uint, ClothEffectColorInfo> m_DicColorInfo = new Dictionary<uint, ClothEffectColorInfo>();

        //存储每一个服装套装id和在该套装中的等级分类
        private Dictionary<uint, ClothEffectSuitMgr> m_DicClothEffectMgr = new Dictionary<uint, ClothEffectSuitMgr>();

        //存储每一个服装技能印章包及该印章中服装特效的部分信息
        private Dictionary<uint, ClothEffectSealInfo> m_DicClothEffectSealMgr = new Dictionary<uint, ClothEffectSealInfo>();

        //存储装配石id及其对应的stone level
        private Dictionary<uint, ushort> m_DicStoneIDtoLevel = new Dictionary<uint, ushort>();

        #endregion

        #region 公开方法

        /// <summary>
        /// The effect table must be read first, because the stone map and both derived indexes come
        /// from it; the other tables follow in stream order. When the stream is null or closed,
        /// nothing is read, but the suit and seal indexes are still built from whatever the effect
        /// table already holds.
        /// </summary>
        public void Load(XQFileStream xFs)
        {
            if ((null != xFs) && (xFs.IsOpen()))
            {
                _Load(xFs, m_DicClothEffectInfo);

                // For each related item id, the level of the first effect enumerated with that id
                // is kept. Later effects with the same id leave it unchanged.
                foreach (uint id in m_DicClothEffectInfo.Keys)
                {
                    ClothEffectInfo info = m_DicClothEffectInfo[id];
                    if (!m_DicStoneIDtoLevel.ContainsKey(info.m_RelatedItemId))
                    {
                        m_DicStoneIDtoLevel.Add(info.m_RelatedItemId, info.m_Level);
                    }
                }

                _Load(xFs, m_DicCombinationalEffectInfo);
                _Load(xFs, m_DicLevelUpInfo);
                _Load(xFs, m_DicSuitInfo);
                _Load(xFs, m_DicColorInfo);
            }

            CreateClothEffectSuitMgrDic();

            CreateClothEffectSealMgr();
        }

        //检查是否是装配石
        public bool CheckHasEffectStone(uint stoneID)
        {
            if (m_DicStoneIDtoLevel == null)
                return false;
            return m_DicStoneIDtoLevel.ContainsKey(stoneID);
        }

        /// <summary>
        /// Returns 0 for an id that is not in the stone map.
        /// </summary>
        public ushort GetStoneEffectLevelByStoneID(uint nStoneID)
        {
            if (m_DicStoneIDtoLevel.ContainsKey(nStoneID))
            {
                return m_DicStoneIDtoLevel[nStoneID];
            }
            return 0;
        }
        //获取单个服装特效详细信息
        public ClothEffectInfo GetClothEffectInfoByEffectId(uint effectId)
        {
            if (m_DicClothEffectInfo.ContainsKey(effectId))
            {
                return m_DicClothEffectInfo[effectId];
            }
            return null;
        }

        //获取组合服装特效详细信息
        public CombinationalEffectInfo GetCombinationalEffectInfo(uint id)
        {
            if (m_DicCombinationalEffectInfo.ContainsKey(id))
            {
                return m_DicCombinationalEffectInfo[id];
            }
            return null;
        }

        public ClothEffectSealInfo GetClothEffectSealInfo(uint sealId)
        {
            if (m_DicClothEffectSealMgr.ContainsKey(sealId))
            {
                return m_DicClothEffectSealMgr[sealId];
            }
            return null;
        }

        //获取升级所需服装特效详细信息
        public ClothEffectLevelUpInfo GetLevelUpInfo(uint effectId)
        {
            if (m_DicLevelUpInfo.ContainsKey(effectId))
            {
                return m_DicLevelUpInfo[effectId];
            }
            return null;
        }

        /// <summary>
        /// Returns the id of the first combination, in dictionary enumeration order, whose member
        /// count equals the list's count and which contains every entry of the list. Returns 0 when
        /// none matches. For the list [7, 9], members [9, 7] match, since order does not matter.
        /// Each list entry is counted separately, so the list [5, 5] also matches members [5, 6].
        /// </summary>
        public uint GetCombinationalEffectID(List<uint> listEffect)
        {
            //当 listEffect.Count == m_ListCombinationaMember.Count并且listEffect里的每一个元素都在m_ListCombinationaMember里出现时 则组合成功
            uint combinationalId = 0;
            uint memberCount = 0;
            foreach (uint id in m_DicCombinationalEffectInfo.Keys)
            {
                memberCount = 0;
                CombinationalEffectInfo tmpInfo = m_DicCombinationalEffectInfo[id];
                List<uint> listMember = tmpInfo.m_ListCombinationaMember;
                if (listMember.Count == listEffect.Count)
                {
                    for (int i = 0; i < listEffect.Count; i++)
                    {
                        if (listMember.Contains(listEffect[i]))
                        {
                            memberCount++;
                        }
                    }
                    if (memberCount == listMember.Count)
                    {
                        combinationalId = id;
                        break;
                    }
                }
            }
            return combinationalId;
        }

        /// <summary>
        /// Returns a new list, which is empty when the effect belongs to no combination.
        /// </summary>
        public List<CombinationalEffectInfo> GetClothEffectCombinationalEffectInfo(uint effectid)
        {
            List<CombinationalEffectInfo> tmpList = new List<CombinationalEffectInfo>();
            foreach (uint id in m_DicCombinationalEffectInfo.Keys)
            {
                CombinationalEffectInfo tmpInfo = m_DicCombinationalEffectInfo[id];
                if (tmpInfo.HasEffectId(effectid))
                {
                    tmpList.Add(tmpInfo);
                }
            }
            return tmpList;
        }

        //获取下一等级服装特效
        public ClothEffectInfo GetNextLevelEffect(uint effectId)
        {
            // Follows the level-up record's next-level id into the effect table. Returns null when
            // the effect has no level-up record or the next id is not a loaded effect.
            ClothEffectLevelUpInfo tmpLevelInfo = GetLevelUpInfo(effectId);
            if (tmpLevelInfo != null)
            {
                ClothEffectInfo tmpInfo = GetClothEffectInfoByEffectId(tmpLevelInfo.m_NextLevelEffectId);
                return tmpInfo;
            }
            return null;
        }

        //获取服装特效预览颜色
        public ClothEffectColorInfo GetClothEffectColorInfo(uint colorId)
        {
            // Scans every color record and compares its own m_ColorID rather than the dictionary
            // key.
            foreach (uint id in m_DicColorInfo.Keys)
            {
                ClothEffectColorInfo tmpInfo = m_DicColorInfo[id];
                if (tmpInfo.m_ColorID == colorId)
                {
                    return tmpInfo;
                }
            }
            return null;
        }

        //获取服装特效套装信息
        public ClothEffectSuitInfo GetSuitInfoBySuitId(uint suitId)
        {
            foreach (uint id in m_DicSuitInfo.Keys)
            {
                if (id == suitId )
                {
                    return m_DicSuitInfo[id];
                }
            }
            return null;
        }

        // 服装套装信息列表
        public List<ClothEffectSuitInfo> ListSuitInfo()
        {
            List<ClothEffectSuitInfo> lstSuitInfo = new List<ClothEffectSuitInfo>();
            foreach (uint id in m_DicSuitInfo.Keys)
            {
                lstSuitInfo.Add(m_DicSuitInfo[id]);
            }
            return lstSuitInfo;
        }

        //获取该套装所穿服装
       public List<ItemCloth_Type> GetSuitClothTypeList(uint suitID)
       {
           // Returns the suit manager's own list, so a caller that changes it changes the index.
           if (m_DicClothEffectMgr.ContainsKey(suitID))
           {
               return m_DicClothEffectMgr[suitID].ListEquipClothType;
           }
           return null;
       }

       public ClothEffectSuitMgr GetSuitMgr(uint suitID)
       {
           foreach(uint suitId in m_DicClothEffectMgr.Keys)
           {
               if(suitId==suitID)
               {
                   return m_DicClothEffectMgr[suitId];
               }
           }
           return null;
       }
       public uint GetSuitCount(uint suitId)
       {
           // The count is the number of effects in the suit, since AddClothEffectInfo adds one per
           // effect.
           if (m_DicClothEffectMgr.ContainsKey(suitId))
           {
               return m_DicClothEffectMgr[suitId].SuitCount;
           }
           return 0;
       }

       private void CreateClothEffectSuitMgrDic()
       {
           // Creates a manager the first time a suit id appears, then adds each effect to the
           // manager for its m_SuitID. Each manager ends up holding every effect that shares its
           // suit id.
           foreach (uint id in m_DicClothEffectInfo.Keys)
           {
               ClothEffectInfo tmpInfo = m_DicClothEffectInfo[id];
               uint tmpSuitID = tmpInfo.m_SuitID;
               if (!m_DicClothEffectMgr.ContainsKey(tmpSuitID))
               {
                   ClothEffectSuitMgr effectSuitMgr = new ClothEffectSuitMgr();
                   m_DicClothEffectMgr.Add(tmpSuitID, effectSuitMgr);
               }
               m_DicClothEffectMgr[tmpSuitID].AddClothEffectInfo(m_DicClothEffectInfo[id]);
           }
       }

       private void CreateClothEffectSealMgr()
       {
           foreach (uint effectId in m_DicClothEffectInfo.Keys)
           {
               ClothEffectInfo info = m_DicClothEffectInfo[effectId];
               //考虑到一个印章对应多个服装，可以一次创建印章但是要考虑到关于服装种类和效果的添加
               uint tmpItemType = info.m_RelatedItemId;
               if (!m_DicClothEffectSealMgr.ContainsKey(tmpItemType))
               {
                   ClothEffectSealInfo sealInfo = new ClothEffectSealInfo(tmpItemType, info.m_Level, info.m_SuitID);
                   m_DicClothEffectSealMgr.Add(tmpItemType,sealInfo);
               }
               m_DicClothEffectSealMgr[tmpItemType].AddClothEffect((ItemCloth_Type)info.m_ItemClothType, info.m_EffectID);
           }
       }
       #endregion
    }
}
