/*
 * Defines client-server messages for a daily recharge and spend reward, a share-to-draw gift, and
 * a table of activity weights pushed by the server. The client-to-server classes override doEncode
 * to write their fields into a NetWriteBuffer. The server-to-client classes override doDecode to
 * read fields from a NetReadBuffer in a fixed order, and most of them offer a static CreateMsg
 * that returns an empty instance. ActivityWeight is a helper record that the weight-config message
 * decodes once per entry.
 */
using System.Diagnostics;
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Activity
{
    public class GameMsg_C2S_RequestGetDailyRechargeSpendReward : GameMsgBase
    {
        /// <summary>
        /// Written as a single 32-bit int and forms the whole payload of the request.
        /// </summary>
        public int m_nIndex;

        public GameMsg_C2S_RequestGetDailyRechargeSpendReward()
            : base(GameMsgType.MSG_C2S_GetDailyRechargeSpendReward)
        {
        }

        override public bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_nIndex);
            return true;
        }
    }

    public class GameMsg_S2C_GetDailyRechargeSpendRewardResult : GameMsgBase
    {
        public int m_nIndex;
        public int m_nError;

        public GameMsg_S2C_GetDailyRechargeSpendRewardResult()
            : base(GameMsgType.MSG_S2C_GetDailyRechargeSpendRewardResult)
        {
        }

        override public bool doDecode(NetReadBuffer DataIn)
        {
            // Fields are read in wire order, index first and then error code; reading them in the
            // other order would swap both values.
            this.m_nIndex = DataIn.GetInt();
            this.m_nError = DataIn.GetInt();
            return true;
        }


        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetDailyRechargeSpendRewardResult();
        }
    }


    public class GameMsg_S2C_SynDailyRechargeSpendRewardState : GameMsgBase
    {
        public bool m_bCanHave;

        public GameMsg_S2C_SynDailyRechargeSpendRewardState()
            : base(GameMsgType.MSG_S2C_SynDailyRechargeSpendRewardState)
        {
        }

        override public bool doDecode(NetReadBuffer DataIn)
        {
            // The whole payload is this one bool.
            m_bCanHave = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SynDailyRechargeSpendRewardState();
        }
    }

    #region 微信玩家召回活动
    /// <summary>
    /// 玩家分享抽取礼包
    /// </summary>
    public class GameMsg_C2S_PlayerReturnShare : GameMsgBase
    {
        public GameMsg_C2S_PlayerReturnShare()
            : base( GameMsgType.MSG_C2S_PlayerReturnShare )
        {
        }

        /// <summary>
        /// Writes nothing and still reports success, so the message carries no body beyond its
        /// type.
        /// </summary>
        override public bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }

    /// <summary>
    /// 玩家分享抽取礼包结果应答
    /// </summary>
    public class GameMsg_S2C_PlayerReturnShareResult : GameMsgBase
    {
        public byte m_nError;

        public GameMsg_S2C_PlayerReturnShareResult()
            : base(GameMsgType.MSG_S2C_PlayerReturnShareResult)
        {
        }

        override public bool doDecode(NetReadBuffer DataIn)
        {
            // The error arrives as a 32-bit int and is narrowed to a byte, which keeps only its
            // low 8 bits.
            m_nError = (byte)DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_PlayerReturnShareResult();
        }
    }
    #endregion

    /// <summary>
    /// 服务器同步活动权重表，权重计算之后有序的列表推送客户端（礼包里面）
    /// </summary>
    public class GameMsg_S2C_ActivityWeightConfig : GameMsgBase
    {
        public Dictionary<ActivityType, ActivityWeight> m_activityWeightConfig;
        public GameMsg_S2C_ActivityWeightConfig()
            : base(GameMsgType.MSG_S2C_ActivityWeightConfig)
        {
        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The dictionary is created only on the first decode, so a reused instance keeps the
            // entries from earlier decodes.
            if (m_activityWeightConfig == null)
            {
                m_activityWeightConfig = new Dictionary<ActivityType, ActivityWeight>();
            }
            // The entry count is an unsigned 16-bit prefix, so at most 65535 weight records
            // follow, each made of two ints.
            int length = DataIn.GetUShort();
            ActivityWeight weight = null;
            for (int i = 0; i < length; i++)
            {
                weight = new ActivityWeight();
                weight.doDecode(DataIn);
                // The int id is cut to its low byte before it becomes the key, so id 3 maps to
                // ActivityType 3. When two records share a key, the first one read is kept; later
                // ones are still consumed from the buffer so the following records stay aligned.
                if (!m_activityWeightConfig.ContainsKey((ActivityType) (byte) weight.m_activityID ))
                {
                    m_activityWeightConfig.Add((ActivityType)(byte)weight.m_activityID, weight);
                }
            }
            return true;
        }
    }
    /// <summary>
    /// One weight record, read as the activity id and then the weight, both 32-bit ints.
    /// </summary>
    public class ActivityWeight
    {
        public int m_activityID;
        public int m_activityWeight;
        public bool doDecode(NetReadBuffer DataIn)
        {
            m_activityID = DataIn.GetInt();
            m_activityWeight = DataIn.GetInt();
            return true;
        }
    }
}
