/*
 * Keeps grow month card state in static fields and routes server replies for the card into that
 * state. GrowMonthCardLogic registers its handlers with the NetMsgObserver in RegistNetMessage.
 * The info reply copies every field into GrowMonthCardData, while open and reward successes only
 * send a new info request, so fresh data arrives through that same path. Failures store their
 * error code in GrowMonthCardData.m_errorTypes. When the server returns an order id, the handler
 * builds a JSON payload from the cached card type and price and passes it to the platform, so
 * those values stay at their defaults until an info reply has been handled.
 */
using System;
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.GrowMonthCard;

namespace LoveDance.Client.Logic.GrowMonthCard
{
    /// <summary>
    /// Shared static snapshot of the last info reply; the handlers and the panel read and write it
    /// directly, so there is a single copy for the whole process.
    /// </summary>
    public class GrowMonthCardData
    {
        public static int m_nCardType;//月卡类型
        public static UInt32 nOpenDays;//月卡购买天数
        public static int nOpenMBillReward;//月卡购买消耗奖励
        public static int nOpenVIPBillReward;//购买消耗点券
        public static int nEveryDayMBillReward;//每日领取银卡奖励
        public static int nEveryDayVIPBillReward;//每日领取钻石奖励
        public static int nPrice = 0;//成长月卡价格
        public static string strDesc;//月卡描述
        public static bool isbBuy;//是否购买
        public static int nDay;//从购买日开始记录这个月卡用几天了
        public static bool isToDayGetReward;//今日奖励是否领取
        public static int nMaxBuyNum;//月卡购买最大次数
        public static int nUseBuyNum;//已购买次数
        public static bool nIsGrowMonthCardOpen;//成长月卡活动开关
        public static byte m_errorTypes = 0;   //错误码

        public static AntiAddictionRechargeInfo m_SelfRechargeInfo = null;
        //拟暂时将账户信息利用静态变量给GrowMonthCard主面板使用

        public static bool IsShow()
        {
            bool flag = false;
            if (isbBuy && !isToDayGetReward)
            {
                flag = true;
            }
            return flag;

        }

        public static void ClearMonthCardCache()
        {
        }

        /// <summary>
        /// Overwrites every cached card field from the reply, including the open switch;
        /// m_errorTypes and m_SelfRechargeInfo keep their values.
        /// </summary>
        public static void RefreshGrowMonthCardInfo(GameMsg_S2C_GetGrowMonthCardInfoResult res)
        {   
            nPrice = res.nPrice;//成长月卡价格
            m_nCardType = res.m_nCardtype;//成长月卡类型
            nOpenDays = res.nOpenDays;
            nOpenMBillReward = res.nOpenMBillReward;
            nOpenVIPBillReward = res.nOpenVIPBillReward;
            nEveryDayMBillReward = res.nEveryDayMBillReward;
            nEveryDayVIPBillReward = res.nEveryDayVIPBillReward;
            strDesc = res.strDesc;
            isbBuy = res.isbBuy;
            nDay = res.nDay;
            isToDayGetReward = res.isToDayGetReward;
            nMaxBuyNum = res.nMaxBuyNum;
            nUseBuyNum = res.nUseBuyNum;
            nIsGrowMonthCardOpen = res.nIsGrowMonthCardOpen;//成长月卡活动开关
        }
        
    }

    public class GrowMonthCardLogic : BaseLogic
    {
        public GrowMonthCardLogic(NetMsgObserver netObserver)
          : base(netObserver)
        { }

        /// <summary>
        /// Calls the base registration first, then maps six server message types to handlers and
        /// adds one platform callback through PCommonLogic.
        /// </summary>
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BuyGrowMonthCardOrderIdSuc, OnGetGrowMonthCardOrderId);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetGrowMonthCardInfoResult, OnGetGrowMonthCardInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenGrowMonthCardSuc, OnOpenGrowMonthCardSuc); 
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_OpenGrowMonthCardFail, OnOpenGrowMonthCardFail);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetGrowMonthCardRewardSuc, OnGetGrowMonthCardRewardsSuc);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetGrowMonthCardRewardFail, OnGetGrowMonthCardRewardsFail);
            PCommonLogic.RegisterMessageCallback(OnChargeGrowMonthCardSuc);

        }
        public static GrowMonthCardLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new GrowMonthCardLogic(netObserver);
        }
        //客户端请求创建一个“成长月卡”订单
        private void OnGetGrowMonthCardOrderId(GameMsgBase msg)
        {
            // The as cast yields null for any other message type, so such a message is ignored; a
            // reply with a non-zero m_nError is ignored as well.
            GameMsg_S2C_BuyGrowMonthCardOrderIdSuc res = msg as GameMsg_S2C_BuyGrowMonthCardOrderIdSuc;
            if (res != null && res.m_nError == 0)
            {
                // Card type and order id are quoted as strings while the amount is a bare number;
                // card type 2, order id 123 and price 30 give
                // {"m_nCardType":"2","m_nOrderId":"123","m_nAmount":30} once wrapped in braces.
                string json2 = string.Format(
                    "\"m_nCardType\":\"{0}\",\"m_nOrderId\":\"{1}\",\"m_nAmount\":{2}",
                    GrowMonthCardData.m_nCardType.ToString(),
                    res.m_nOrderId,
                    GrowMonthCardData.nPrice);
                json2 = "{" + json2 + "}";
                Debug.Log("GrowMonthCardLogic_OnGetGrowMonthCardOrderId_str: " + json2);
                PCommonLogic.CallPlatformMethod("BuyGrowMonthCardOrderId", new string[] { json2 });
            }
        }
        //接收到充值信息
        private void OnChargeGrowMonthCardSuc(string str)
        {
            // Only logs; card data changes only through the server messages handled in this class.
            Debug.Log("收到平台回调，安卓支付成功");
        }
        //客户端请求“成长月卡”信息
        public static void RequestGetGrowMonthCardInfo()
        {
            // Sends and returns at once; the answer is handled by OnGetGrowMonthCardInfo after
            // RegistNetMessage has run.
            NetworkMgr.SendMsg(new GameMsg_C2S_GetGrowMonthCardInfo());
        }
        private void OnGetGrowMonthCardInfo(GameMsgBase msg)
        {
            GameMsg_S2C_GetGrowMonthCardInfoResult res = msg as GameMsg_S2C_GetGrowMonthCardInfoResult;
            if (res != null)
            {
                GrowMonthCardData.RefreshGrowMonthCardInfo(res);
            }
        }
        //开通月卡回复
        private void OnOpenGrowMonthCardSuc(GameMsgBase msg)
        {
            GameMsg_S2C_OpenGrowMonthCardSuc res = msg as GameMsg_S2C_OpenGrowMonthCardSuc;
            if (res != null)
            {
                RequestGetGrowMonthCardInfo();//重新获取成长月卡信息
                Debug.Log("GrowMonthCardLogic_OnOpenGrowMonthCardSuc");
            }
        }
        private void OnOpenGrowMonthCardFail(GameMsgBase msg)
        {
            GameMsg_S2C_OpenGrowMonthCardFail res = msg as GameMsg_S2C_OpenGrowMonthCardFail;
            if (res != null)
            {
                // Stores the code as a byte in the single shared slot, which a later open or
                // reward failure overwrites.
                GrowMonthCardData.m_errorTypes = (byte)res.m_nError;
                Debug.Log("GrowMonthCardLogic_OnOpenGrowMonthCardFail_Error: " + res.m_nError);
            }
        }
        //领取每日奖励
        private void OnGetGrowMonthCardRewardsSuc(GameMsgBase msg)
        {
            GameMsg_S2C_GetGrowMonthCardRewardSuc res = msg as GameMsg_S2C_GetGrowMonthCardRewardSuc;
            if (res != null)
            {
                // Same refresh as after opening, so isToDayGetReward, and with it IsShow, change
                // only once the info reply has been handled.
                RequestGetGrowMonthCardInfo();
                Debug.Log("GrowMonthCardLogic_OnGetGrowMonthCardRewardsSuc");
            }
        }
        private void OnGetGrowMonthCardRewardsFail(GameMsgBase msg)
        {
            GameMsg_S2C_GetGrowMonthCardRewardFail res = msg as GameMsg_S2C_GetGrowMonthCardRewardFail;
            if (res != null)
            {
                GrowMonthCardData.m_errorTypes = (byte)res.m_nError;
                Debug.Log("GrowMonthCardLogic_OnGetGrowMonthCardRewardsFail_Error: " + res.m_nError);
            }
        }
        
    }
}
