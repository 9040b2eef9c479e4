using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Logic
{
    /// <summary>
    /// Picks the clothes of the bag for one ItemBagFilter page: CLOTH takes every cloth the main
    /// player's sex may wear, the other pages only the clothes of their part.
    /// </summary>
    public class CItemBagFilter
    {
        /// <summary>
        /// The bag columns the clothes of a page lie in.
        /// </summary>
        public List<Item_Column> GetFilterColumns(ItemBagFilter filter)
        {
            List<Item_Column> columns = new List<Item_Column>();
            columns.Add(Item_Column.ItemBagColumn_ClothCapsule);
            return columns;
        }

        public bool CheckFilter(ItemBagFilter filter, CItemInfo itemInfo)
        {
            if (itemInfo == null || !itemInfo.IsCloth())
            {
                return false;
            }
            if (itemInfo.m_SexNeed != Sex_Type.None && itemInfo.m_SexNeed != CommonLogic.GetMainPlayerSexType())
            {
                return false;
            }

            ItemCloth_Type pos = (ItemCloth_Type)itemInfo.GetClothPos();
            switch (filter)
            {
                case ItemBagFilter.HAIR:
                    return pos == ItemCloth_Type.ItemCloth_Type_Hair;
                case ItemBagFilter.JACKET:
                    return pos == ItemCloth_Type.ItemCloth_Type_Body || pos == ItemCloth_Type.ItemCloth_Type_Suit;
                case ItemBagFilter.PANT:
                    return pos == ItemCloth_Type.ItemCloth_Type_Leg;
                case ItemBagFilter.SHOES:
                    return pos == ItemCloth_Type.ItemCloth_Type_Feet;
                default:
                    return true;
            }
        }
    }
}
