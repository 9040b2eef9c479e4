/*
 * Defines the daily sign-in messages: the info request, the sign-in request for a day, the
 * accumulated-reward claim, and the server's replies. Replies are decoded field by field from a
 * NetReadBuffer in the exact order the server writes them, so adding or reordering a field has to
 * change both sides. The info result nests helper records: each daily award is a SigninParam, and
 * accumulated rewards are lists of CheckInAccumulatedReward. Both helpers read a RewardItemElem in
 * the middle of their own fields. Incoming types expose a static CreateMsg factory that returns a
 * new instance.
 */
namespace LoveDance.Client.Network.SignIn
{
    using System.Collections.Generic;
    using LoveDance.Client.Common;

    /// <summary>
    /// One day's entry in the sign-in info result. m_SigninState and m_RewardType are not read by
    /// doDecode, so they keep their None defaults until other code sets them.
    /// </summary>
    public class SigninParam
    {
        public uint m_nDayId  = 0;
        public RewardItemElem m_Item = null;
        public uint m_nMoney = 0;
        public uint m_nBindCoin = 0;
        public uint m_nVipLevel = 0;
        public uint m_nVipRate = 0;

        public LoveDance.Client.Common.SigninState m_SigninState = LoveDance.Client.Common.SigninState.None;
        public LoveDance.Client.Common.SigninRewardType m_RewardType = LoveDance.Client.Common.SigninRewardType.None;

        /// <summary>
        /// Reads the day id, then the nested item, then four uints. The uints are read only after
        /// RewardItemElem has consumed its own bytes, so the item must be decoded in place at this
        /// point.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nDayId = DataIn.GetUInt();

            m_Item = new RewardItemElem();
            m_Item.doDecode(DataIn);

            m_nMoney = DataIn.GetUInt();
            m_nBindCoin = DataIn.GetUInt();
            m_nVipLevel = DataIn.GetUInt();
            m_nVipRate = DataIn.GetUInt();
        }
    }

    // 获取签到信息
    public class GameMsg_C2S_GetCheckInfo : GameMsgBase
    {
        public GameMsg_C2S_GetCheckInfo() : base(GameMsgType.MSG_C2S_GetCheckInInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }

    // 签到请求
    public class GameMsg_C2S_Check : GameMsgBase
    {
        public uint m_nDayId;
        public GameMsg_C2S_Check() : base(GameMsgType.MSG_C2S_Check)
        {
            m_nDayId = 0;
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nDayId);
            return true;
        }
    }

    public class GameMsg_S2C_GetCheckInInfoResult : GameMsgBase
    {
        public string m_strHelp;
        public List<SigninParam> m_DailyAwards = new List<SigninParam>();
        public uint m_nNowTime;  // 当前时间
        public uint m_nDayID;     // 签到日
        public uint m_nCheckInTime;  // 签到时间
        public ushort m_nDays;// 本周已签到天数
        public int m_nRewardTurnToGet;  // 一轮
        /// <summary>
        /// Null until the first doDecode; it holds the ints that follow m_nRewardTurnToGet on the
        /// wire.
        /// </summary>
        public List<int> m_nRewardListToGet;
        // 累积奖励
        public List<List<CheckInAccumulatedReward>> m_accumulatedRewardConfig;

        public GameMsg_S2C_GetCheckInInfoResult() : base(GameMsgType.MSG_S2C_GetCheckInInfoResult)
        {
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCheckInInfoResult();
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // 签到帮助
            m_strHelp = DataIn.GetPerfixString();

            // 现在时间
            m_nNowTime = DataIn.GetUInt();

            // 签到日
            m_nDayID = DataIn.GetUInt();

            // 签到时间
            m_nCheckInTime = DataIn.GetUInt();


            // The wire order differs from the field declaration order: the reward turn and its
            // list come before the day count and the daily awards.
            m_nRewardTurnToGet = DataIn.GetInt();

            ushort listListToGetCount = 0;
            listListToGetCount = DataIn.GetUShort();
            // An existing list is reused and cleared rather than replaced, so any holder of this
            // reference sees only the newest server contents.
            if (m_nRewardListToGet == null)
            {
                m_nRewardListToGet = new List<int>();
            }
            else
            {
                m_nRewardListToGet.Clear();
            }

            for (int i = 0; i < listListToGetCount; i++)
            {
                m_nRewardListToGet.Add(DataIn.GetInt());
            }

            // 签到天数
            m_nDays = DataIn.GetUShort();
            // m_nDays also serves as the count of SigninParam records that follow. For example, 3
            // reads three records, each made of day id, item, money, bind coin, VIP level and VIP
            // rate.
            m_DailyAwards.Clear();
            for (int i = 0; i < m_nDays; ++i)
            {
                SigninParam nSignInParam = new SigninParam();
                nSignInParam.doDecode(DataIn);
                m_DailyAwards.Add(nSignInParam);
            }

            // 累积奖励
            if (m_accumulatedRewardConfig == null)
            {
                m_accumulatedRewardConfig = new List<List<CheckInAccumulatedReward>>();
            }
            else
            {
                m_accumulatedRewardConfig.Clear();
            }
            {
                // Two-level layout: first an outer 16-bit group count, then for each group its own
                // 16-bit count followed by that many rewards. For example, outer 2 with inner
                // counts 1 and 3 yields two lists holding one and three entries.
                ushort accListCount = 0;
                accListCount = DataIn.GetUShort();
                ushort itemCount = 0;

                // These are declared outside the loop but reassigned for each group, so every
                // outer entry gets its own list instance.
                List<CheckInAccumulatedReward> itemConfig = null;
                CheckInAccumulatedReward item = null;
                for (int i = 0; i < accListCount; ++i)
                {
                    itemCount = DataIn.GetUShort();
                    itemConfig = new List<CheckInAccumulatedReward>();
                    for (int j = 0; j < itemCount; ++j)
                    {
                        item = new CheckInAccumulatedReward();
                        item.doDecode(DataIn);
                        itemConfig.Add(item);
                    }

                    m_accumulatedRewardConfig.Add(itemConfig);
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Same leading layout as SigninParam up to the bind coin field, without the VIP level and
    /// rate.
    /// </summary>
    public class GameMsg_S2C_CheckInSuc : GameMsgBase
    {
        public uint m_nDayId;
        public RewardItemElem m_Item = null;
        public uint m_nMoney = 0;
        public uint m_nBindCoin = 0;

        public GameMsg_S2C_CheckInSuc() : base(GameMsgType.MSG_S2C_CheckInSuc)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nDayId = DataIn.GetUInt();

            m_Item = new RewardItemElem();
            m_Item.doDecode(DataIn);

            m_nMoney = DataIn.GetUInt();
            m_nBindCoin = DataIn.GetUInt();

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CheckInSuc();
        }
    }

    /// <summary>
    /// Element type of the nested accumulated-reward lists. It reads a signed day id followed by
    /// its reward item.
    /// </summary>
    public class CheckInAccumulatedReward
    {
        public int m_nDayID;
        public RewardItemElem m_item = null;
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nDayID = DataIn.GetInt();
            m_item = new RewardItemElem();
            m_item.doDecode(DataIn);
        }
    }

    public class GameMsg_S2C_CheckInFail : GameMsgBase
    {
        public uint m_ErrorId;
        public GameMsg_S2C_CheckInFail() : base(GameMsgType.MSG_S2C_CheckInFail)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_ErrorId = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CheckInFail();
        }
    }

    public class GameMsg_S2C_GetCheckInVipReissue : GameMsgBase
    {
        public GameMsg_S2C_GetCheckInVipReissue() : base(GameMsgType.MSG_S2C_GetCheckInVipReissue)
        {
        }

        /// <summary>
        /// Reads nothing; this reply has no fields.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCheckInVipReissue();
        }
    }

    public class GameMSG_C2S_GetAccumulateReward : GameMsgBase
    {
        public int m_nTurn;
        public int m_nDayID;

        /// <summary>
        /// The parameterless constructor leaves turn and day at 0, and the two-argument constructor
        /// sets both.
        /// </summary>
        public GameMSG_C2S_GetAccumulateReward() : base(GameMsgType.MSG_C2S_GetAccumulateReward)
        {

        }

        public GameMSG_C2S_GetAccumulateReward(int turn, int dayID) : base(GameMsgType.MSG_C2S_GetAccumulateReward)
        {
            m_nTurn = turn;
            m_nDayID = dayID;
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // Turn is written before the day id, and the server must read them in this order.
            DataOut.PutInt(m_nTurn);
            DataOut.PutInt(m_nDayID);

            return true;
        }
    }

    public class GameMSG_S2C_GetAccumulateRewardResult : GameMsgBase
    {
        public int m_nError;

        public GameMSG_S2C_GetAccumulateRewardResult() : base(GameMsgType.MSG_S2C_GetAccumulateRewardResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMSG_S2C_GetAccumulateRewardResult();
        }
    }
}
