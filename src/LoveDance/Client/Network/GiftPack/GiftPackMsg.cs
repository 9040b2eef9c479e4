/*
 * Handles the discount gift pack messages: a request and result for the full pack list, an order
 * request by pack index with its order ID reply, and an open-pack result. MsgGiftPackInfo
 * describes one pack. It decodes its plain fields, parses two reward text strings into currency
 * and item lists through CommonFunc, and then merges them into a single m_RewardList. The list
 * result reads a success flag and then the packs through DataIn.GetList, with MsgGiftPackInfo as
 * the element type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.GiftPack
{
    /// <summary>
    /// Implements IDoDecode and serves as the element type for GetList below; m_RewardList stays
    /// null until doDecode has run InitRewardList.
    /// </summary>
    public class MsgGiftPackInfo : IDoDecode
    {
        public int nIndex = 0;
        public string strName;
        public int nMoney = 0;
        public int Num = 0;
        public int nColourType = 0;
        public string strBeginTime;
        public string strEndTime;
        public List<NumericalInfoImpl> m_listCurrencyReward;
        public List<RewardItemElem> m_listItemReward;
        public int nTemp = 0;
        public List<object> m_RewardList;

        public MsgGiftPackInfo()
        {

        }
        public void doDecode(NetReadBuffer DataIn)
        {
            nIndex = DataIn.GetInt();
            strName = DataIn.GetPerfixString();
            nMoney = DataIn.GetInt();
            Num = DataIn.GetInt();
            nColourType = DataIn.GetInt();
            strBeginTime = DataIn.GetPerfixString();
            strEndTime = DataIn.GetPerfixString();
            // Rewards arrive as text rather than as structured records. The currency string is
            // parsed by CommonFunc.GetNumericalInfoList, the item string by GetItemList, and both
            // raw strings are written to the Unity log.
            String Currency = DataIn.GetPerfixString();
            UnityEngine.Debug.Log("m_listCurrencyReward: " + Currency);
            m_listCurrencyReward = CommonFunc.GetNumericalInfoList(Currency);
            Currency = DataIn.GetPerfixString();
            UnityEngine.Debug.Log("m_listItemReward: " + Currency);
            m_listItemReward = CommonFunc.GetItemList(Currency);
            // nTemp is the last field of a pack, so it must be read after both reward strings.
            nTemp = DataIn.GetInt();

            InitRewardList();
        }

        /// <summary>
        /// Builds m_RewardList with all item rewards first and all currency rewards after, treating
        /// a null list as empty. With 2 items and 1 currency entry, the result is item0, item1,
        /// currency0.
        /// </summary>
        void InitRewardList()
        {
            m_RewardList = new List<object>();
            for (int i = 0, iMax = (m_listItemReward != null ? m_listItemReward.Count : 0); i < iMax; ++i)
            {
                m_RewardList.Add(m_listItemReward[i]);
            }
            for (int i = 0, iMax = (m_listCurrencyReward != null ? m_listCurrencyReward.Count : 0); i < iMax; ++i)
            {
                m_RewardList.Add(m_listCurrencyReward[i]);
            }
        }
    }

    public class GameMsg_C2S_GetDiscountGiftConfig : GameMsgBase
    {
        //请求所有打折礼包
        public GameMsg_C2S_GetDiscountGiftConfig()
            : base(GameMsgType.MSG_C2S_GetDiscountGiftConfig)
        {

        }

    }

    public class GameMsg_S2C_GetDiscountGiftConfigResult : GameMsgBase
    {
        //请求所有打折礼包返回
        public bool m_bIsResult;
        public List<MsgGiftPackInfo> m_GiftPackInfoList;

        public GameMsg_S2C_GetDiscountGiftConfigResult()
            : base(GameMsgType.MSG_S2C_GetDiscountGiftConfigResult)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bIsResult = DataIn.GetBool();
            // GetList decodes the packs as MsgGiftPackInfo elements from the bytes that follow the
            // bool flag.
            m_GiftPackInfoList = DataIn.GetList<MsgGiftPackInfo>();
            return true;
        }
    }

    public class GameMsg_C2S_BuyDiscountGiftOrderId : GameMsgBase
    {
        //请求购买超低折扣礼包
        public int nIndex; //nIndex 打折礼包 索引编号
        public GameMsg_C2S_BuyDiscountGiftOrderId()
            : base(GameMsgType.MSG_C2S_BuyDiscountGiftOrderId)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(nIndex);
            return true;
        }
    }

    public class GameMsg_S2C_BuyDiscountGiftOrderIdSuc : GameMsgBase
    {
        //请求购买超低折扣礼包返回
        public int m_nError; //nError = 0 表示 请求 订单 成功 
        public string m_nOrderId;//nOrderId 表示 订单 条形 码

        public GameMsg_S2C_BuyDiscountGiftOrderIdSuc()
            : base(GameMsgType.MSG_S2C_BuyDiscountGiftOrderIdSuc)
        {

        }
        /// <summary>
        /// Decodes the int error code and then the length-prefixed order string.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetInt();
            m_nOrderId = DataIn.GetPerfixString();
            return true;
        }
    }

    public class GameMsg_S2C_OpenDiscountGiftSuc : GameMsgBase
    {
        //领取超低折扣礼包
        public bool m_bResult;

        public GameMsg_S2C_OpenDiscountGiftSuc()
            : base(GameMsgType.MSG_S2C_OpenDiscountGiftSuc)
        {
        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bResult = DataIn.GetBool();
            return true;
        }
    }
}
