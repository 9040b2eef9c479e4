using UnityEngine;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;

namespace LoveDance.Client.Logic.BusinessCard
{
    /// <summary>
    /// Card frames and head borders given as rewards, shown as the items of the item table they
    /// stand for.
    /// </summary>
    public static class BusinessCardData
    {
        /// <summary>
        /// The item a card frame or head border id stands for; null, with an error, for an id the
        /// item table lacks.
        /// </summary>
        public static CItemInfo CreateCardItemInfo(uint cardId)
        {
            CItemInfo itemInfo = ItemDataMgr.GetByID(cardId);
            if (itemInfo == null)
            {
                Debug.LogError("BusinessCardData.CreateCardItemInfo: no item for card " + cardId);
            }
            return itemInfo;
        }
    }
}
