/*
 * Holds one bag item: its CItemInfo, column, slot index, count and remaining time. CreateItem is
 * the way to make one: it picks CEquipItem for equipment and copies the info's time. Every Is
 * check below returns false while no info is attached, so an item without info counts as nothing.
 */
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Network.Item
{
    /// <summary>
    /// 背包中的一个物品：所在的栏和格子、数量、有效期
    /// </summary>
    public class CItemBase
    {
        /// <summary>
        /// 有效期的特殊值
        /// </summary>
        public enum MATUNE
        {
            Permanent = -1,
        }

        public CItemInfo m_ItemInfo = null;
        public byte m_nColumn = 0;
        public ushort m_nIndex = 0;
        /// <summary>
        /// The count starts at 1, so a freshly created item stands for one unit.
        /// </summary>
        public ushort m_nCount = 1;

        /// <summary>
        /// 剩余有效期（秒），-1为永久，0为已过期
        /// </summary>
        public int m_nMatune = (int)MATUNE.Permanent;

        /// <summary>
        /// 按物品信息创建物品，装备为CEquipItem；没有物品信息时返回null
        /// </summary>
        public static CItemBase CreateItem(CItemInfo info)
        {
            if (info == null)
            {
                return null;
            }
            CItemBase item = info.IsEquip() ? new CEquipItem() : new CItemBase();
            item.m_ItemInfo = info;
            // The time is an int copied at creation, so later changes to info.m_nMatune do not
            // reach this item.
            item.m_nMatune = info.m_nMatune;
            return item;
        }

        public CItemInfo ItemInfo
        {
            get { return m_ItemInfo; }
            set { m_ItemInfo = value; }
        }

        public uint ItemType
        {
            // The type is 0 while no info is attached.
            get { return m_ItemInfo != null ? m_ItemInfo.m_nType : 0; }
        }

        public ushort Count
        {
            get { return m_nCount; }
            set { m_nCount = value; }
        }

        public int Matune
        {
            get { return m_nMatune; }
            set { m_nMatune = value; }
        }

        /// <summary>
        /// 有物品信息且没有过期
        /// </summary>
        public bool IsValid()
        {
            // Only exactly 0 marks an item expired, so a permanent item (-1) is valid; any other
            // negative value also passes.
            return m_ItemInfo != null && m_nMatune != 0;
        }

        public bool IsEquip()
        {
            return m_ItemInfo != null && m_ItemInfo.IsEquip();
        }

        public bool IsCloth()
        {
            return m_ItemInfo != null && m_ItemInfo.IsCloth();
        }

        public bool IsExpandable()
        {
            return m_ItemInfo != null && m_ItemInfo.IsExpandable();
        }

        public bool IsVehicle()
        {
            return m_ItemInfo != null && m_ItemInfo.IsVehicle();
        }
    }
}
