/*
 * Keeps CatTreasureData in step with the server. RequestTreasureInfo sends the type stored in
 * CatTreasureData.TreasureType, and the answer's free flag is written to that same type's field,
 * so TreasureType must not change between request and answer. Two other handlers overwrite both
 * free flags together and decide whether the bind-coin treasure is open.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.CatTreasure;

namespace LoveDance.Client.Logic.CatTreasure
{
    public class CatTreasureLogic : BaseLogic
    {
        public CatTreasureLogic(NetMsgObserver netObserver)
            : base(netObserver)
        { }

        //注册网络处理
        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc, OnGetTreasureInfoSuc);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_FreeCallRefresh, OnFreeCallRefresh);
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_BindMBTreasureStart, OnBindMBTreasureStart);
        }

        public static CatTreasureLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new CatTreasureLogic(netObserver);
        }

        /// <summary>
        /// Asks for the info of the treasure CatTreasureData.TreasureType names.
        /// </summary>
        public static void RequestTreasureInfo()
        {
            GameMsg_C2S_GetCatTreasureInfo msg = new GameMsg_C2S_GetCatTreasureInfo();
            msg.m_TreasureType = (byte)CatTreasureData.TreasureType;
            NetworkMgr.SendMsg(msg);
        }

        //宝藏信息：是否可免费摇属于请求的宝藏
        private void OnGetTreasureInfoSuc(GameMsgBase msg)
        {
            GameMsg_S2C_GetCatTreasureInfoSuc res = msg as GameMsg_S2C_GetCatTreasureInfoSuc;
            if (res != null)
            {
                // Any TreasureType value other than BindMBTreasure has its answer written to the
                // money flag.
                if (CatTreasureData.TreasureType == CatTreasureType.BindMBTreasure)
                {
                    CatTreasureData.m_BindMBIsFree = res.m_IsFree;
                }
                else
                {
                    CatTreasureData.m_MoneyIsFree = res.m_IsFree;
                }
            }
        }

        //下次免费摇
        private void OnFreeCallRefresh(GameMsgBase msg)
        {
            GameMsg_S2C_FreeCallRefresh res = msg as GameMsg_S2C_FreeCallRefresh;
            if (res != null)
            {
                // Both flags come from the server together, whichever treasure was asked for last.
                CatTreasureData.m_MoneyIsFree = res.m_MoneyIsFree;
                CatTreasureData.m_BindMBIsFree = res.m_BindMBIsFree;
            }
        }

        //绑定币宝藏开启：当前时间在开启与结束时间之间
        private void OnBindMBTreasureStart(GameMsgBase msg)
        {
            GameMsg_S2C_BindMBTreasureStart res = msg as GameMsg_S2C_BindMBTreasureStart;
            if (res != null)
            {
                // Open while start <= now < end, using the server's time rather than the client
                // clock. For example, with start 100 and end 200, now 100 opens it and now 200
                // closes it.
                CatTreasureData.IsOpenBindMB = res.m_nNowTime >= res.m_nStartTime && res.m_nNowTime < res.m_nEndTime;
            }
        }
    }
}
