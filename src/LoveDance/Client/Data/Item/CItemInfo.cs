/*
 * Holds one item table row and works out what kind of item it is from its three classification
 * bytes. Each Is method tests the first byte, then the second, then the third, so a child food
 * prop needs 3, 2, 1. The class also finds a built-in gene by its id. It gives the part slot of
 * clothes and of child clothes.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Item
{
    /// <summary>
    /// 物品表中的一条物品信息。
    /// m_anType是物品的三级分类：
    /// [0] 大类：1 装备，2 消耗品，3 儿童物品，其余为其它；
    /// [1] 小类：装备下1 服饰，2 徽章，3 坐骑；儿童物品下1 儿童服饰，2 儿童道具；
    /// [2] 具体类型：服饰为部位(ItemCloth_Type)，儿童服饰为部位(ChildItemType)，儿童道具为道具种类。
    /// </summary>
    public class CItemInfo
    {
        /// <summary>
        /// These are gene ids that entries in m_BaseGenes can carry; cast them to ushort when
        /// passing them to GetGeneInfo.
        /// </summary>
        public enum eBaseGeneID : ushort
        {
            eBGId_Box = 1,
            eBGId_PhotoBox = 2,
        }

        /// <summary>
        /// These are values of m_anType[0]. Any other value, including 0, makes IsOther true.
        /// </summary>
        public const byte ITEM_CLASS_EQUIP = 1;
        public const byte ITEM_CLASS_EXPANDABLE = 2;
        public const byte ITEM_CLASS_CHILD = 3;

        /// <summary>
        /// These are values of m_anType[1] under the equip class.
        /// </summary>
        public const byte EQUIP_CLOTH = 1;
        public const byte EQUIP_BADGE = 2;
        public const byte EQUIP_VEHICLE = 3;

        /// <summary>
        /// These are values of m_anType[1] under the child class. They reuse 1 and 2, so the first
        /// byte must be checked too, as IsChildCloth and IsChildProps do.
        /// </summary>
        public const byte CHILD_CLOTH = 1;
        public const byte CHILD_PROPS = 2;

        /// <summary>
        /// These are values of m_anType[2] for child props only.
        /// </summary>
        public const byte CHILD_PROPS_FOOD = 1;
        public const byte CHILD_PROPS_PLAY = 2;
        public const byte CHILD_PROPS_STUDY = 3;
        public const byte CHILD_PROPS_ROOM = 4;
        public const byte CHILD_PROPS_EXPLORE_SPEED = 5;

        /// <summary>
        /// This is the item id, and the item dictionary of CItemDataMgr is keyed by it.
        /// </summary>
        public uint m_nType = 0;
        /// <summary>
        /// The array always has three entries. The loader fills each of them, and the Is methods
        /// index up to [2].
        /// </summary>
        public byte[] m_anType = new byte[3];
        public string m_strName = string.Empty;
        public string m_strIcon = string.Empty;
        public string m_strAtlas = string.Empty;
        public string m_strIntro = string.Empty;
        public string m_strAnimation = string.Empty;
        public Sex_Type m_SexNeed = Sex_Type.None;

        /// <summary>
        /// 有效期（秒），-1为永久
        /// </summary>
        public int m_nMatune = -1;
        public bool m_bIsNew = false;

        public uint m_nClothEffect = 0;
        public byte m_ClothColor = 0;
        public ushort m_EffectLevel = 0;

        /// <summary>
        /// 时装值（物品表中紧跟在物品后）
        /// </summary>
        public uint m_Fashion = 0;

        /// <summary>
        /// 穿上后要脱下的部位
        /// </summary>
        public List<ItemCloth_Type> ExcludeItems = new List<ItemCloth_Type>();

        /// <summary>
        /// 物品自带的基因（如礼盒、头像框的有效期）
        /// </summary>
        public List<GeneInfo> m_BaseGenes = new List<GeneInfo>();

        /// <summary>
        /// 物品自带的这个基因，没有时为空
        /// </summary>
        public GeneInfo GetGeneInfo(ushort geneId)
        {
            // This is a linear search that returns the first match, so a later entry with the same
            // gene id is never found.
            for (int i = 0; i < m_BaseGenes.Count; i++)
            {
                if (m_BaseGenes[i].m_nGeneID == geneId)
                {
                    return m_BaseGenes[i];
                }
            }
            return null;
        }

        public bool IsEquip()
        {
            return m_anType[0] == ITEM_CLASS_EQUIP;
        }

        public bool IsExpandable()
        {
            return m_anType[0] == ITEM_CLASS_EXPANDABLE;
        }

        public bool IsOther()
        {
            return !IsEquip() && !IsExpandable() && m_anType[0] != ITEM_CLASS_CHILD;
        }

        public bool IsCloth()
        {
            return IsEquip() && m_anType[1] == EQUIP_CLOTH;
        }

        public bool IsBadge()
        {
            return IsEquip() && m_anType[1] == EQUIP_BADGE;
        }

        public bool IsVehicle()
        {
            return IsEquip() && m_anType[1] == EQUIP_VEHICLE;
        }

        public bool IsChildCloth()
        {
            return m_anType[0] == ITEM_CLASS_CHILD && m_anType[1] == CHILD_CLOTH;
        }

        public bool IsChildProps()
        {
            return m_anType[0] == ITEM_CLASS_CHILD && m_anType[1] == CHILD_PROPS;
        }

        public bool IsChildFoodProps()
        {
            return IsChildProps() && m_anType[2] == CHILD_PROPS_FOOD;
        }

        public bool IsChildPlayProps()
        {
            return IsChildProps() && m_anType[2] == CHILD_PROPS_PLAY;
        }

        public bool IsChildStudyProps()
        {
            return IsChildProps() && m_anType[2] == CHILD_PROPS_STUDY;
        }

        public bool IsChildRoomProps()
        {
            return IsChildProps() && m_anType[2] == CHILD_PROPS_ROOM;
        }

        public bool IsChildExploreSpeed()
        {
            return IsChildProps() && m_anType[2] == CHILD_PROPS_EXPLORE_SPEED;
        }

        /// <summary>
        /// 服饰的部位，不是服饰时为0
        /// </summary>
        public byte GetClothPos()
        {
            // For a cloth this gives the third byte, e.g. types 1, 1, 5 give 5. For anything else
            // it gives ItemCloth_Type_Begin cast to byte.
            return IsCloth() ? m_anType[2] : (byte)ItemCloth_Type.ItemCloth_Type_Begin;
        }

        /// <summary>
        /// 儿童服饰的部位，不是儿童服饰时为0
        /// </summary>
        public byte GetChildType()
        {
            // For a child cloth this gives the third byte, e.g. types 3, 1, 4 give 4. For anything
            // else it gives ItemType_None.
            return IsChildCloth() ? m_anType[2] : (byte)ChildItemType.ItemType_None;
        }
    }
}
