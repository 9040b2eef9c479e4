
/*
 * Anti-addiction exchange with the server. The client sends age and identity data. The server
 * replies either with the adult flag, play status and work-time flag, or with the adult flag,
 * recharge amounts, age and monthly recharge cap. Every method returns false and does nothing when
 * handed a null buffer.
 */
namespace LoveDance.Client.Network.AntiAddictionNew
{
    public class GameMsg_C2S_AntiAddiction_SyncAdultNew : GameMsgBase
    {
        public string m_nAge;
        public int m_nPid;
        public bool m_bIsAge = true;
        public string m_strDeviceID;
        public GameMsg_C2S_AntiAddiction_SyncAdultNew() : base((int)GameMsgType.MSG_C2S_SyncAdultNew)
        {
        }

        /// <summary>
        /// Layout: m_nAge as a string, the m_bIsAge flag (true unless changed), the int pid, then
        /// the device id string.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if(DataOut != null)
            {
                DataOut.PutString(m_nAge);
                DataOut.PutBool(m_bIsAge);
                DataOut.PutInt(m_nPid);
                DataOut.PutString(m_strDeviceID);
                return true;
            }

            return false;
        }
    }

    public class GameMsg_S2C_AntiAddiction_SyncAdultNewRes : GameMsgBase
    {
        public bool m_bAdult; //1成年 0未成年
        public int  Status;   //0全时长玩1防沉迷
        public bool m_bWork;  //是否工作时间 0否1是
        public GameMsg_S2C_AntiAddiction_SyncAdultNewRes() : base((int)GameMsgType.MSG_S2C_SyncAdultNewRes)
        {
        }

        public override bool doDecode(NetReadBuffer dataIn)
        {
            if(dataIn != null)
            {
                // Reads the adult flag, the int status, then the work-time flag.
                m_bAdult = dataIn.GetBool();
                Status = dataIn.GetInt();
                m_bWork = dataIn.GetBool();
                return true;
            }

            return false;
        }
    }
    
    public class GameMsg_S2C_AntiAddiction_SyncAdultRechargeRes : GameMsgBase
    {
        public bool m_bAdult; //1成年 0未成年
        public int m_nSingleRecharge;    //当前充值额度 0单笔 1月累计
        public int m_nMonthlyRecharge;   //月累计充值额度
        public int m_nAge;   //年龄
        public int m_nMonthlyMaxRecharge;   //月累计额度上线
        
        public GameMsg_S2C_AntiAddiction_SyncAdultRechargeRes() : base((int)GameMsgType.MSG_S2C_SyncAdultRechargeRes)
        {
        }

        public override bool doDecode(NetReadBuffer dataIn)
        {
            if(dataIn != null)
            {
                // Layout: adult flag, then four ints in order: single recharge, monthly recharge,
                // age and monthly maximum.
                m_bAdult = dataIn.GetBool();
                m_nSingleRecharge = dataIn.GetInt();
                m_nMonthlyRecharge = dataIn.GetInt();
                m_nAge = dataIn.GetInt();
                m_nMonthlyMaxRecharge = dataIn.GetInt();
                return true;
            }

            return false;
        }
    }
}
