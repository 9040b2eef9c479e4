using System.Collections.Generic;
using LoveDance.Client.Network.GiftPack;

namespace LoveDance.Client.Logic.GiftPack
{
    /// <summary>
    /// The discount gift packs of the last config reply, and the pack being bought.
    /// </summary>
    public class GiftPackData
    {
        public static List<MsgGiftPackInfo> m_GiftPackInfoList = new List<MsgGiftPackInfo>();

        /// <summary>
        /// Set by the pack's buy button; the open reply names and shows this pack.
        /// </summary>
        public static MsgGiftPackInfo m_CurGiftPackInfo = null;

        /// <summary>
        /// The config reply's result flag; before any reply nothing says the platform lacks the packs, so open.
        /// </summary>
        public static bool nIsDiscountGiftOpen = true;

        public static void RefreshGiftPackInfo(GameMsg_S2C_GetDiscountGiftConfigResult res)
        {
            nIsDiscountGiftOpen = res.m_bIsResult;
            m_GiftPackInfoList = res.m_GiftPackInfoList != null ? res.m_GiftPackInfoList : new List<MsgGiftPackInfo>();
        }
    }
}
