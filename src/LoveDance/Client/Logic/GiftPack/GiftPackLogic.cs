using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.AntiAddictionNew;
using LoveDance.Client.Network.GiftPack;
using LoveDance.Client.Logic.GrowMonthCard;

namespace LoveDance.Client.Logic.GiftPack
{
    /// <summary>
    /// The discount gift packs: asks the server for them and for a buy order, and hands the order
    /// to the platform's payment, as GrowMonthCardLogic does for its card. It also keeps the
    /// account's recharge limits the server syncs (GrowMonthCardData.m_SelfRechargeInfo), which
    /// the gift pack and grow month card purchases check before asking for an order.
    /// </summary>
    public class GiftPackLogic : BaseLogic
    {
        public GiftPackLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetDiscountGiftConfigResult, OnGetGiftPackInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BuyDiscountGiftOrderIdSuc, OnGetGiftPackOrderId);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncAdultRechargeRes, OnSyncAdultRecharge);
        }

        public static GiftPackLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new GiftPackLogic(netObserver);
        }

        //请求所有打折礼包
        public static void RequestGetGiftPackInfo()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_GetDiscountGiftConfig());
        }

        //请求购买打折礼包订单
        public static void RequestBuyGiftPackOrderId(int nIndex)
        {
            GameMsg_C2S_BuyDiscountGiftOrderId msg = new GameMsg_C2S_BuyDiscountGiftOrderId();
            msg.nIndex = nIndex;
            NetworkMgr.SendMsg(msg);
        }

        private void OnGetGiftPackInfo(GameMsgBase msg)
        {
            GameMsg_S2C_GetDiscountGiftConfigResult res = msg as GameMsg_S2C_GetDiscountGiftConfigResult;
            if (res != null)
            {
                GiftPackData.RefreshGiftPackInfo(res);
            }
        }

        /// <summary>
        /// Only an order without error goes to the platform's payment, with the pack's index and price.
        /// </summary>
        private void OnGetGiftPackOrderId(GameMsgBase msg)
        {
            GameMsg_S2C_BuyDiscountGiftOrderIdSuc res = msg as GameMsg_S2C_BuyDiscountGiftOrderIdSuc;
            if (res != null && res.m_nError == 0 && GiftPackData.m_CurGiftPackInfo != null)
            {
                string json = string.Format("\"m_nIndex\":\"{0}\",\"m_nOrderId\":\"{1}\",\"m_nAmount\":{2}",
                    GiftPackData.m_CurGiftPackInfo.nIndex.ToString(),
                    res.m_nOrderId,
                    GiftPackData.m_CurGiftPackInfo.nMoney);
                json = "{" + json + "}";
                Debug.Log("GiftPackLogic_OnGetGiftPackOrderId_str: " + json);
                PCommonLogic.CallPlatformMethod("BuyDiscountGiftOrderId", new string[] { json });
            }
        }

        private void OnSyncAdultRecharge(GameMsgBase msg)
        {
            GameMsg_S2C_AntiAddiction_SyncAdultRechargeRes res = msg as GameMsg_S2C_AntiAddiction_SyncAdultRechargeRes;
            if (res != null)
            {
                if (GrowMonthCardData.m_SelfRechargeInfo == null)
                {
                    GrowMonthCardData.m_SelfRechargeInfo = new AntiAddictionRechargeInfo();
                }
                GrowMonthCardData.m_SelfRechargeInfo.RefreshRechargeData(res);
            }
        }
    }
}
