/*
 * Static pass-throughs to the item table. Every method hands its arguments unchanged to the
 * same-named method of StaticData.ItemDataMgr and returns that result. The class holds no state,
 * so its answers follow whatever that table has loaded at the moment of the call.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// The item table's lookups as the callers write them without StaticData: each asks the
    /// loaded table, StaticData.ItemDataMgr.
    /// </summary>
    public static class ItemDataMgr
    {
        public static CItemInfo GetByID(uint itemId)
        {
            return StaticData.ItemDataMgr.GetByID(itemId);
        }

        public static string GetItemName(uint itemId)
        {
            return StaticData.ItemDataMgr.GetItemName(itemId);
        }

        public static string GetItemNameAndCount(uint itemId, ushort count, int matune)
        {
            return StaticData.ItemDataMgr.GetItemNameAndCount(itemId, count, matune);
        }

        /// <summary>
        /// T is kept as the caller's own element type and forwarded as the generic argument, so a
        /// list of any IItemBriefInfo type can be passed in as it is.
        /// </summary>
        public static string[] GetItemsNameList<T>(IList<T> items) where T : IItemBriefInfo
        {
            return StaticData.ItemDataMgr.GetItemsNameList<T>(items);
        }

        public static CItemInfo GetByNumType(ItemNumerical_Type numType)
        {
            return StaticData.ItemDataMgr.GetByNumType(numType);
        }

        public static ChildPropInfo GetChildPropsInfo(uint itemId)
        {
            return StaticData.ItemDataMgr.GetChildPropsInfo(itemId);
        }

        public static uint GetFashionValueById(uint itemId)
        {
            return StaticData.ItemDataMgr.GetFashionValueById(itemId);
        }
    }
}
