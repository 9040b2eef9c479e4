/*
 * Decides which mall categories a good falls in. The child list always starts with ChildAll, then
 * adds one slot chosen by props or by cloth part. Dress-up and vehicle are asked of the item
 * directly. For every other category, IsOfType falls back to the child list.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Network.Mall;

namespace LoveDance.Client.Logic.Mall
{
    /// <summary>
    /// 商品属于哪些分类
    /// </summary>
    public static class GoodsCategory
    {
        /// <summary>
        /// 儿童商店中的分类：都在全部中，另按儿童服饰的部位或道具分
        /// </summary>
        public static List<GoodsType> GetChildTypeList(MallGood good)
        {
            List<GoodsType> types = new List<GoodsType>();
            // A good without item info belongs to no category, so the list comes back empty.
            if (good == null || good.m_ItemInfo == null)
            {
                return types;
            }
            CItemInfo info = good.m_ItemInfo;
            types.Add(GoodsType.ChildAll);
            // Props are checked before cloth, so an item passing both checks lands only in
            // Child_Props. An item passing neither gets ChildAll alone.
            if (info.IsChildProps())
            {
                types.Add(GoodsType.Child_Props);
            }
            else if (info.IsChildCloth())
            {
                ChildItemType part = (ChildItemType)info.GetChildType();
                if (part == ChildItemType.ItemType_Hair)
                {
                    types.Add(GoodsType.Child_Hair);
                }
                else if (part == ChildItemType.ItemType_Face)
                {
                    types.Add(GoodsType.Child_Face);
                }
                else
                {
                    // Every cloth part other than hair and face goes under Child_Cloths.
                    types.Add(GoodsType.Child_Cloths);
                }
            }
            return types;
        }

        /// <summary>
        /// 商品是否属于这个分类
        /// </summary>
        public static bool IsOfType(MallGood good, GoodsType type)
        {
            if (good == null || good.m_ItemInfo == null)
            {
                return false;
            }
            switch (type)
            {
                case GoodsType.Type_DressUp:
                    return good.m_ItemInfo.IsCloth();
                case GoodsType.VEHICLE:
                    return good.m_ItemInfo.IsVehicle();
            }
            // Example: asking for Child_Hair on a child hair item builds [ChildAll, Child_Hair]
            // and returns true. Any good with item info, even a non-child one, holds ChildAll.
            return GetChildTypeList(good).Contains(type);
        }
    }
}
