/*
 * Keeps a role's items in per-column lists, plus a map of the cloth currently worn in each slot,
 * and updates both together. DoDecode clears both and rebuilds them from the buffer through
 * ReadItems and AddItem. RefreshItem applies one server change: it removes whatever sits at the
 * same column and index, then adds the new item back unless its count is zero. The worn map is
 * filled only by AddItem and read by the equip queries, while searches by item ID walk every
 * column.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;

namespace LoveDance.Client.Logic.Role
{
    /// <summary>
    /// 角色的物品：各栏的物品和身上穿着的服饰
    /// </summary>
    public class PlayerItem
    {
        /// <summary>
        /// A column's list is created with its first item, so a column that never had items has no
        /// entry here.
        /// </summary>
        private Dictionary<Item_Column, List<CItemBase>> m_Columns = new Dictionary<Item_Column, List<CItemBase>>();
        /// <summary>
        /// Holds one item per cloth slot; the last worn cloth added for a slot wins.
        /// </summary>
        private Dictionary<ItemCloth_Type, CEquipItem> m_Equips = new Dictionary<ItemCloth_Type, CEquipItem>();

        /// <summary>
        /// 从服务器的物品数据建立（格式见ReadItems）
        /// </summary>
        public void DoDecode(NetReadBuffer DataIn)
        {
            // Both maps are cleared before the null check, so a null buffer leaves the role with
            // no items.
            m_Columns.Clear();
            m_Equips.Clear();
            if (DataIn == null)
            {
                return;
            }

            List<CItemBase> items = ReadItems(DataIn);
            for (int i = 0; i < items.Count; i++)
            {
                AddItem(items[i]);
            }
        }

        /// <summary>
        /// 读服务器的物品数据：物品个数，然后每个物品的栏、格子、物品ID、数量、有效期、是否穿着、服饰光效。
        /// 物品表中没有的物品被跳过。
        /// </summary>
        public static List<CItemBase> ReadItems(NetReadBuffer DataIn)
        {
            List<CItemBase> items = new List<CItemBase>();
            // The count is a ushort, so one buffer holds at most 65535 records.
            ushort count = DataIn.GetUShort();
            for (ushort i = 0; i < count; i++)
            {
                byte column = DataIn.GetByte();
                ushort index = DataIn.GetUShort();
                uint itemType = DataIn.GetUInt();
                ushort itemCount = DataIn.GetUShort();
                int matune = DataIn.GetInt();
                bool equiped = DataIn.GetBool();
                uint effectId = DataIn.GetUInt();

                CItemBase item = CItemBase.CreateItem(ItemDataMgr.GetByID(itemType));
                // Skipping happens only after all seven fields of the record are read, so the
                // buffer stays aligned for the next record.
                if (item == null)
                {
                    continue;
                }
                item.m_nColumn = column;
                item.m_nIndex = index;
                item.m_nCount = itemCount;
                item.m_nMatune = matune;

                // The worn state and effect apply only to equipment; for other items they are read
                // and discarded.
                CEquipItem equip = item as CEquipItem;
                if (equip != null)
                {
                    equip.m_bEquiped = equiped;
                    equip.m_EffectId = effectId;
                }
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// 服务器改动的物品：取代同一栏同一格子里的物品，数量为0的物品已不在了
        /// </summary>
        public void RefreshItem(CItemBase item)
        {
            List<CItemBase> list = null;
            if (m_Columns.TryGetValue((Item_Column)item.m_nColumn, out list))
            {
                // Walks backward so RemoveAt does not shift entries still to be checked. Every
                // item at that index is removed, not only the first.
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (list[i].m_nIndex == item.m_nIndex)
                    {
                        // The worn entry is dropped before the item leaves the list.
                        RemoveEquip(list[i]);
                        list.RemoveAt(i);
                    }
                }
            }
            // A count of 0 means the cell is now empty, so nothing is added back. For example, an
            // update with count 0 at column 1, index 3 just clears that cell.
            if (item.m_nCount > 0)
            {
                AddItem(item);
            }
        }

        private void RemoveEquip(CItemBase item)
        {
            CEquipItem equip = item as CEquipItem;
            if (equip != null && equip.IsCloth())
            {
                CEquipItem current = null;
                ItemCloth_Type pos = (ItemCloth_Type)equip.GetClothPos();
                // Compared by reference: if another cloth has since been worn in that slot, that
                // newer entry is kept.
                if (m_Equips.TryGetValue(pos, out current) && current == equip)
                {
                    m_Equips.Remove(pos);
                }
            }
        }

        /// <summary>
        /// 放入物品所在的栏，穿着的服饰同时成为该部位的当前装备
        /// </summary>
        public void AddItem(CItemBase item)
        {
            List<CItemBase> list = null;
            if (!m_Columns.TryGetValue((Item_Column)item.m_nColumn, out list))
            {
                list = new List<CItemBase>();
                m_Columns.Add((Item_Column)item.m_nColumn, list);
            }
            // Appended with no check for the same index; RefreshItem removes the old occupant
            // before calling this.
            list.Add(item);

            CEquipItem equip = item as CEquipItem;
            // Only worn clothes take a slot; a worn equip that is not a cloth stays only in its
            // column.
            if (equip != null && equip.IsEquiped && equip.IsCloth())
            {
                m_Equips[(ItemCloth_Type)equip.GetClothPos()] = equip;
            }
        }

        public List<CItemBase> GetItemList(Item_Column column)
        {
            List<CItemBase> list = null;
            if (!m_Columns.TryGetValue(column, out list))
            {
                // This empty list is not stored, so adding to it does not create the column. When
                // the column exists, the stored list itself is returned, and changing it changes
                // this object.
                list = new List<CItemBase>();
            }
            return list;
        }

        /// <summary>
        /// 任一栏中第一个该物品ID的物品
        /// </summary>
        public CItemBase GetItemByType(uint itemType)
        {
            // Columns come in the dictionary's enumeration order, so which copy counts as first
            // across columns does not follow column number.
            foreach (List<CItemBase> list in m_Columns.Values)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].ItemType == itemType)
                    {
                        return list[i];
                    }
                }
            }
            return null;
        }

        public CItemBase GetItemByAllColumn(uint itemType)
        {
            return GetItemByType(itemType);
        }

        /// <summary>
        /// 所有栏中该物品ID的未过期物品总数
        /// </summary>
        public uint GetAllItemTotalCount(uint itemType)
        {
            uint total = 0;
            foreach (List<CItemBase> list in m_Columns.Values)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Expired stacks are left out. For example, stacks of 3 and 5 with the 5
                    // expired give 3.
                    if (list[i].ItemType == itemType && list[i].IsValid())
                    {
                        total += list[i].m_nCount;
                    }
                }
            }
            return total;
        }

        public CEquipItem GetCurrentEquip(ItemCloth_Type clothType)
        {
            CEquipItem equip = null;
            m_Equips.TryGetValue(clothType, out equip);
            return equip;
        }

        /// <summary>
        /// 所有未过期的坐骑
        /// </summary>
        public List<CItemBase> GetVehicleList()
        {
            List<CItemBase> vehicles = new List<CItemBase>();
            foreach (List<CItemBase> list in m_Columns.Values)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].IsVehicle() && list[i].IsValid())
                    {
                        vehicles.Add(list[i]);
                    }
                }
            }
            return vehicles;
        }

        /// <summary>
        /// 身上服饰的时尚值之和
        /// </summary>
        public uint GetEquipFashion()
        {
            uint fashion = 0;
            foreach (CEquipItem equip in m_Equips.Values)
            {
                // Each worn slot counts once, with its value read from the item table by item ID.
                fashion += (uint)ItemDataMgr.GetFashionValueById(equip.ItemType);
            }
            return fashion;
        }

        /// <summary>
        /// 列出的服饰是否都永久地穿在身上
        /// </summary>
        public bool HasEquipLastingCloth(List<uint> clothIDList)
        {
            // An empty list gives true. Each ID must match a worn item whose matune is Permanent,
            // so a timed copy of the same cloth makes the answer false.
            for (int i = 0; i < clothIDList.Count; i++)
            {
                bool found = false;
                foreach (CEquipItem equip in m_Equips.Values)
                {
                    if (equip.ItemType == clothIDList[i] && equip.m_nMatune == (int)CItemBase.MATUNE.Permanent)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 身上穿着的服饰，按部位
        /// </summary>
        public Dictionary<ItemCloth_Type, CEquipItem> Equips
        {
            get { return m_Equips; }
        }
    }
}
