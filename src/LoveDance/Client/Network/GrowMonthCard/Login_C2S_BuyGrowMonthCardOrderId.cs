
/*
 * Defines the grow month card messages exchanged with the server. They cover a request for an
 * order id and its reply, and an open request carrying card type, order id, device string and
 * amount, with success and failure replies. They also cover an info request with its
 * fourteen-field reply, and a reward claim with success and failure replies. Each server reply
 * fills its public fields in doDecode by reading the buffer in a fixed order, so the fields must
 * be read in exactly the order the server writes them.
 */
namespace LoveDance.Client.Network.GrowMonthCard
{
    //购买成长月卡
    public class GameMsg_C2S_BuyGrowMonthCardOrderId : GameMsgBase
    {

        public GameMsg_C2S_BuyGrowMonthCardOrderId()
            : base(GameMsgType.MSG_C2S_BuyGrowMonthCardOrderId)
        {

        }
    }

    //返回购买信息
    public class GameMsg_S2C_BuyGrowMonthCardOrderIdSuc : GameMsgBase
    {
        public int m_nError;
        public string m_nOrderId;

        public GameMsg_S2C_BuyGrowMonthCardOrderIdSuc()
            : base(GameMsgType.MSG_S2C_BuyGrowMonthCardOrderIdSuc)
        {

        }

        /// <summary>
        /// Reads an int error code, then the order id through GetPerfixString; both reads happen
        /// whatever the error value is, so the server must always send both.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetInt();
            m_nOrderId = DataIn.GetPerfixString();
            return true;
        }
    }

    /// <summary>
    /// 向服务器发送，购买完成
    /// </summary>
    public class GameMsg_C2S_OpenGrowMonthCard : GameMsgBase
    {
        //月卡类型
        public int m_nCardType;
        //返回的订单号
        public int m_nOrderId;
        //平台商店编号
        public string m_nStrDeviceID;
        //购买价格
        public int m_nAmount;

        public GameMsg_C2S_OpenGrowMonthCard()
            : base(GameMsgType.MSG_C2S_OpenGrowMonthCard)
        {

        }

        /// <summary>
        /// Writes card type, order id, device string and amount in that order; the server reads
        /// them by position, so reordering these calls or changing the field types changes the wire
        /// layout.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_nCardType);
            DataOut.PutInt(m_nOrderId);
            DataOut.PutString(m_nStrDeviceID);
            DataOut.PutInt(m_nAmount);
            return true;
        }
    }

    /// <summary>
    /// 服务器确认，购买完成
    /// </summary>
    public class GameMsg_S2C_OpenGrowMonthCardSuc : GameMsgBase
    {
        //购买成功，刷新UI
        public bool m_bResult;

        public GameMsg_S2C_OpenGrowMonthCardSuc()
            :base(GameMsgType.MSG_S2C_OpenGrowMonthCardSuc)
        {

        }

        /// <summary>
        /// Reads a single bool, which is the whole body of this reply.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bResult = DataIn.GetBool();
            return true;
        }
    }

    /// <summary>
    /// 购买失败
    /// </summary>
    public class GameMsg_S2C_OpenGrowMonthCardFail : GameMsgBase
    {
        //错误编号
        public int m_nError;

        public GameMsg_S2C_OpenGrowMonthCardFail()
            : base(GameMsgType.MSG_S2C_OpenGrowMonthCardFail)
        {

        }

        /// <summary>
        /// Reads one int error code, the only field in this failure body.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetInt();
            return true;
        }
    }

    /// <summary>
    /// 发送请求，获取购卡信息
    /// </summary>
    public class GameMsg_C2S_GetGrowMonthCardInfo : GameMsgBase
    {

        public GameMsg_C2S_GetGrowMonthCardInfo()
            : base(GameMsgType.MSG_C2S_GetGrowMonthCardInfo)
        {

        }
    }

    /// <summary>
    /// 返回，购卡信息
    /// </summary>
    public class GameMsg_S2C_GetGrowMonthCardInfoResult : GameMsgBase
    {
        public int nPrice;
        public int m_nCardtype;
        public uint nOpenDays;
        public int nOpenMBillReward;
        public int nOpenVIPBillReward;
        public int nEveryDayMBillReward;
        public int nEveryDayVIPBillReward;
        public string strDesc;
        public bool isbBuy;
        public int nDay;
        public bool isToDayGetReward;
        public int nMaxBuyNum;
        public int nUseBuyNum;
        public bool nIsGrowMonthCardOpen;

        public GameMsg_S2C_GetGrowMonthCardInfoResult()
            :base(GameMsgType.MSG_S2C_GetGrowMonthCardInfoResult)
        {

        }

        /// <summary>
        /// Reads fourteen values in a fixed order. nOpenDays is read as an unsigned int while the
        /// other numbers are signed. strDesc sits between the reward amounts and the purchase
        /// flags, so the bools and ints after it line up only if the string is read correctly.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            nPrice = DataIn.GetInt();
            m_nCardtype = DataIn.GetInt();
            nOpenDays = DataIn.GetUInt();
            nOpenMBillReward = DataIn.GetInt();
            nOpenVIPBillReward = DataIn.GetInt();
            nEveryDayMBillReward = DataIn.GetInt();
            nEveryDayVIPBillReward = DataIn.GetInt();
            strDesc = DataIn.GetPerfixString();
            isbBuy = DataIn.GetBool();
            nDay = DataIn.GetInt();
            isToDayGetReward = DataIn.GetBool();
            nMaxBuyNum=DataIn.GetInt();
            nUseBuyNum=DataIn.GetInt();
            nIsGrowMonthCardOpen=DataIn.GetBool();
            return true;
        }
    }

    /// <summary>
    /// 发送请求，领取购卡奖励
    /// </summary>
    public class GameMsg_C2S_GetGrowMonthCardReward : GameMsgBase
    {
        public GameMsg_C2S_GetGrowMonthCardReward()
            : base(GameMsgType.MSG_C2S_GetGrowMonthCardReward)
        {

        }
    }

    /// <summary>
    /// 回应可以领取
    /// </summary>
    public class GameMsg_S2C_GetGrowMonthCardRewardSuc : GameMsgBase
    {
        /// <summary>
        /// Set from the single bool that makes up the success body.
        /// </summary>
        public bool m_bIsReward;

        public GameMsg_S2C_GetGrowMonthCardRewardSuc()
            : base(GameMsgType.MSG_S2C_GetGrowMonthCardRewardSuc)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_bIsReward = DataIn.GetBool();
            return true;
        }
    }

    /// <summary>
    /// 回应不可以领取
    /// </summary>
    public class GameMsg_S2C_GetGrowMonthCardRewardFail : GameMsgBase
    {
        public int m_nError;

        public GameMsg_S2C_GetGrowMonthCardRewardFail()
            : base(GameMsgType.MSG_S2C_GetGrowMonthCardRewardFail)
        {

        }

        /// <summary>
        /// Reads the int error code that is the only field in this failure reply.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetInt();
            return true;
        }
    }
}
