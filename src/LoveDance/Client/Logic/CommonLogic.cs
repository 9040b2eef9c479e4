/*
 * Static helpers that answer questions about the main player in CommonLogicData.MainPlayer: sex,
 * item counts, items, money and vehicle. Each one reads MainPlayer afresh on every call. When the
 * player or the part it needs is missing, each falls back to None, 0, null or false, so they can
 * be called before the main player exists.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Network.Item;

namespace LoveDance.Client.Logic
{
    /// <summary>
    /// 常用的主角查询
    /// </summary>
    public static class CommonLogic
    {
        public static Sex_Type GetMainPlayerSexType()
        {
            return GetPlayerSexType(CommonLogicData.MainPlayer);
        }

        public static Sex_Type GetPlayerSexType(PlayerBase player)
        {
            // A missing player or missing attributes give Sex_Type.None instead of throwing.
            if (player == null || player.RoleAttr == null)
            {
                return Sex_Type.None;
            }
            return player.RoleAttr.SexType;
        }

        public static PlayerItem GetMainPlayerItem()
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            return player != null ? player.RoleItem : null;
        }

        /// <summary>
        /// 主角拥有该物品的总数
        /// </summary>
        public static uint GetAllItemTotalCount(uint itemType)
        {
            PlayerItem item = GetMainPlayerItem();
            // With no main player or no inventory the count is 0, so any check for a positive
            // amount fails.
            return item != null ? item.GetAllItemTotalCount(itemType) : 0;
        }

        /// <summary>
        /// 主角的物品是否够列表中每一项的数量
        /// </summary>
        public static bool CheckItemCountEnough<T>(System.Collections.Generic.List<T> itemList) where T : IItemBriefInfo
        {
            // Null entries are skipped and an empty list returns true; needing 5 of an item while
            // holding 3 returns false at that entry.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i] != null && GetAllItemTotalCount(itemList[i].ItemId) < itemList[i].Count)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 主角手上的钱：M币、金券和绑定M币；没有主角时为null
        /// </summary>
        public static LoveDance.Client.Logic.Mall.PayInfo GetMainPlayerPayInfo()
        {
            PlayerBase player = CommonLogicData.MainPlayer;
            if (player == null || player.RoleAttr == null)
            {
                return null;
            }
            // Builds a new PayInfo on each call from Pt, Money and PtBind, in that order.
            return new LoveDance.Client.Logic.Mall.PayInfo(player.RoleAttr.Pt, player.RoleAttr.Money, player.RoleAttr.PtBind);
        }

        public static CItemBase GetItemByType(uint itemType)
        {
            PlayerItem item = GetMainPlayerItem();
            return item != null ? item.GetItemByType(itemType) : null;
        }

        /// <summary>
        /// 角色是否骑着坐骑
        /// </summary>
        public static bool IsPlayerHasVehicle(PlayerBase player)
        {
            // Short-circuits, so a null player or a null style gives false.
            return player != null && player.RoleStyle != null && player.RoleStyle.HasVehicle;
        }
    }
}
