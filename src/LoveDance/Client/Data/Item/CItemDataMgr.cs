using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Child;

namespace LoveDance.Client.Data.Item
{
    /// <summary>
    /// The item table. Its file holds three tables back to back:
    /// items: a ushort count, then per item its id uint, three class bytes, name, icon, atlas,
    /// intro and animation strings, sex byte, valid time int, cloth effect uint, cloth colour
    /// byte, effect level ushort, a ushort count of the part bytes it takes off, a ushort count of
    /// its base genes (id ushort, two int params) and its fashion
    /// value uint;
    /// numerical items: a ushort count of (numerical type byte, item id uint), the item that shows
    /// a currency or value;
    /// child props: a ushort count of ChildPropInfo rows.
    /// </summary>
    public class CItemDataMgr : StaticDataMgrBase
    {
        private Dictionary<uint, CItemInfo> m_ItemDic = new Dictionary<uint, CItemInfo>();
        private Dictionary<ItemNumerical_Type, uint> m_NumericalItemDic = new Dictionary<ItemNumerical_Type, uint>();
        private Dictionary<uint, ChildPropInfo> m_ChildPropsDic = new Dictionary<uint, ChildPropInfo>();

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_ItemDic.Clear();
            m_NumericalItemDic.Clear();
            m_ChildPropsDic.Clear();

            ushort count = file.ReadUShort();
            for (int i = 0; i < count && file.IsOpen(); i++)
            {
                CItemInfo info = LoadItem(file);
                info.m_Fashion = file.ReadUInt();
                if (file.IsOpen())
                {
                    m_ItemDic[info.m_nType] = info;
                }
            }

            count = file.ReadUShort();
            for (int i = 0; i < count && file.IsOpen(); i++)
            {
                ItemNumerical_Type numType = (ItemNumerical_Type)file.ReadByte();
                uint itemId = file.ReadUInt();
                if (file.IsOpen())
                {
                    m_NumericalItemDic[numType] = itemId;
                }
            }

            _Load(file, m_ChildPropsDic);
            return true;
        }

        private static CItemInfo LoadItem(XQFileStream file)
        {
            CItemInfo info = new CItemInfo();
            info.m_nType = file.ReadUInt();
            for (int i = 0; i < info.m_anType.Length; i++)
            {
                info.m_anType[i] = file.ReadByte();
            }
            info.m_strName = file.ReadString();
            info.m_strIcon = file.ReadString();
            info.m_strAtlas = file.ReadString();
            info.m_strIntro = file.ReadString();
            info.m_strAnimation = file.ReadString();
            info.m_SexNeed = (Sex_Type)file.ReadByte();
            info.m_nMatune = file.ReadInt();
            info.m_nClothEffect = file.ReadUInt();
            info.m_ClothColor = file.ReadByte();
            info.m_EffectLevel = file.ReadUShort();
            ushort excludeCount = file.ReadUShort();
            for (int i = 0; i < excludeCount; i++)
            {
                info.ExcludeItems.Add((ItemCloth_Type)file.ReadByte());
            }
            ushort geneCount = file.ReadUShort();
            for (int i = 0; i < geneCount; i++)
            {
                GeneInfo gene = new GeneInfo();
                gene.m_nGeneID = file.ReadUShort();
                gene.m_nParam1 = file.ReadInt();
                gene.m_nParam2 = file.ReadInt();
                info.m_BaseGenes.Add(gene);
            }
            return info;
        }

        /// <summary>
        /// Null for an id not in the table.
        /// </summary>
        public CItemInfo GetByID(uint itemId)
        {
            return StaticDataMgrHelper.GetValue(m_ItemDic, itemId);
        }

        /// <summary>
        /// Empty for an id not in the table.
        /// </summary>
        public string GetItemName(uint itemId)
        {
            CItemInfo info = GetByID(itemId);
            return info != null ? info.m_strName : string.Empty;
        }

        /// <summary>
        /// The name and the count, e.g. "Rose x3"; the valid time is not shown.
        /// </summary>
        public string GetItemNameAndCount(uint itemId, ushort count, int matune)
        {
            return GetItemName(itemId) + " x" + count;
        }

        /// <summary>
        /// 0 for an id not in the table.
        /// </summary>
        public uint GetFashionValueById(uint itemId)
        {
            CItemInfo info = GetByID(itemId);
            return info != null ? info.m_Fashion : 0;
        }

        /// <summary>
        /// The names of the items in list order.
        /// </summary>
        public string[] GetItemsNameList<T>(IList<T> items) where T : IItemBriefInfo
        {
            string[] names = new string[items != null ? items.Count : 0];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = items[i] != null ? GetItemName(items[i].ItemId) : string.Empty;
            }
            return names;
        }

        /// <summary>
        /// The item that shows a currency or value; null when the table names none.
        /// </summary>
        public CItemInfo GetByNumType(ItemNumerical_Type numType)
        {
            uint itemId = 0;
            if (m_NumericalItemDic.TryGetValue(numType, out itemId))
            {
                return GetByID(itemId);
            }
            return null;
        }

        /// <summary>
        /// Null for an item that is not a child prop.
        /// </summary>
        public ChildPropInfo GetChildPropsInfo(uint itemId)
        {
            return StaticDataMgrHelper.GetValue(m_ChildPropsDic, itemId);
        }
    }
}
