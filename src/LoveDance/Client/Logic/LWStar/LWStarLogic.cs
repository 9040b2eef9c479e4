/*
 * Registers two server replies and writes them into LWStarData's static fields. A successful medal
 * claim marks today's medal as taken, and a charm sync sets the charm level. Both handlers ignore
 * a message of another type.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.LWStar;

namespace LoveDance.Client.Logic.LWStar
{
    public class LWStarLogic : BaseLogic
    {
        public LWStarLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_GetMedalRes, OnGetMedalRes);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_SyncCharmInfoRes, OnSyncCharmInfoRes);
        }

        public static LWStarLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new LWStarLogic(netObserver);
        }

        //领取勋章成功：今日已领取
        private void OnGetMedalRes(GameMsgBase msg)
        {
            GameMsg_S2C_LWStar_GetMedalRes res = msg as GameMsg_S2C_LWStar_GetMedalRes;
            // A failed claim leaves IsGainMedal as it was, and nothing here sets it back to false.
            if (res != null && res.Error == ErrorCode.Success)
            {
                LWStarData.IsGainMedal = true;
            }
        }

        //同步魅力：魅力等级
        private void OnSyncCharmInfoRes(GameMsgBase msg)
        {
            GameMsg_S2C_LWStar_SyncCharmInfoRes res = msg as GameMsg_S2C_LWStar_SyncCharmInfoRes;
            if (res != null)
            {
                // The synced level overwrites the old one with no range check.
                LWStarData.CharmLevel = res.m_nCharmLevel;
            }
        }
    }
}
