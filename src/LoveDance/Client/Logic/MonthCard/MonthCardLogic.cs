/*
 * Registers handlers for month card server replies and turns each reply into an update of
 * MonthCardData. The info reply replaces the daily fields. Open and renew successes send a new
 * info request and also write the opening values from their own message, while each failure stores
 * its error byte through UpdataError. A reward success only triggers a refresh.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MonthCard;
using LoveDance.Client.Logic;

namespace LoveDance.Client.Logic.MonthCard
{
    public class MonthCardLogic : BaseLogic
    {
        public MonthCardLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            // Each reply type gets its own handler, with a success and a failure handler for
            // opening, renewing and reward collection.
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestMonthCardRes, OnGetMonthCardInfo);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DredgeMonthCardSuc, OnDredgeMonthCardSuc);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DredgeMonthCardFail, OnDredgeMonthCardFail);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RenewMonthCardSuc, OnRenewMonthCardSuc);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RenewMonthCardFail, OnRenewMonthCardFail);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc, OnGetMonthCardRewardsSuc);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetMonthCardRewardsFail, OnGetMonthCardRewardsFail);

        }

        public static MonthCardLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MonthCardLogic(netObserver);
        }

        /// <summary>
        /// Sends the request and returns at once; the answer comes back as
        /// MSG_S2C_RequestMonthCardRes and is handled by OnGetMonthCardInfo.
        /// </summary>
        public static void RequestGetMonthCardInfo()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_RequestMonthCard());
        }

        //月卡信息
        private void OnGetMonthCardInfo(GameMsgBase msg)
        {
            GameMsg_S2C_RequestMonthCardRes res = msg as GameMsg_S2C_RequestMonthCardRes;
            if (res != null)
            {
                MonthCardData.RefreshMonthCardInfo(res); 
            }
        }

        //开通成长月卡
        private void OnDredgeMonthCardSuc(GameMsgBase msg)
        {
            GameMsg_S2C_DredgeMonthCardSuc res = msg as GameMsg_S2C_DredgeMonthCardSuc;
            if (res != null)
            {
                // The request goes out before the local update, but RefreshMonthCardInfo never
                // writes the dredge fields, so the values set by UpdateDredgeMonthCard survive in
                // whichever order the two run.
                RequestGetMonthCardInfo();
                MonthCardData.UpdateDredgeMonthCard(res);
            }
        }

        //开通成长月卡失败
        private void OnDredgeMonthCardFail(GameMsgBase msg)
        {
            GameMsg_S2C_DredgeMonthCardFail res = msg as GameMsg_S2C_DredgeMonthCardFail;
            if (res != null)
            {
                // Only the error byte is stored; the card state is left as it was.
                MonthCardData.UpdataError(res.m_errorTypes);
            }
        }

        //续费
        private void OnRenewMonthCardSuc(GameMsgBase msg)
        {
            GameMsg_S2C_RenewMonthCardSuc res = msg as GameMsg_S2C_RenewMonthCardSuc;
            if (res != null)
            {
                RequestGetMonthCardInfo();
                // Same order as when opening; the renew update leaves m_GetGift at its previous
                // value.
                MonthCardData.UpdateRenewMonthCard(res);
            }
        }

        //续费失败
        private void OnRenewMonthCardFail(GameMsgBase msg)
        {
            GameMsg_S2C_RenewMonthCardFail res = msg as GameMsg_S2C_RenewMonthCardFail;
            if (res != null)
            {
                MonthCardData.UpdataError(res.m_errorTypes);
            }
        }

        //领取成长月卡奖励
        private void OnGetMonthCardRewardsSuc(GameMsgBase msg)
        {
            GameMsg_S2C_GetMonthCardRewardsSuc res = msg as GameMsg_S2C_GetMonthCardRewardsSuc;
            if (res != null)
            {
                // No data from this message is used; m_GetGift changes only when the refreshed
                // info arrives.
                RequestGetMonthCardInfo();
            }
        }

        //领取成长月卡奖励失败
        private void OnGetMonthCardRewardsFail(GameMsgBase msg)
        {
            GameMsg_S2C_GetMonthCardRewardsFail res = msg as GameMsg_S2C_GetMonthCardRewardsFail;
            if (res != null)
            {
                MonthCardData.UpdataError(res.m_errorTypes);
            }
        }

    }

    

}
