/*
 * Messages for the cat treasure shake game. The client asks for the game's state and requests
 * shakes. The server replies with rules, shake counts, recent lucky players, bound-currency shake
 * costs, shake results, refresh broadcasts and free-shake flags. Helper classes decode the
 * repeated records inside these replies from the shared buffer, in sequence.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.CatTreasure
{
    public class LuckyPlayerInfo
    {
        public byte m_CoinType;
        public uint m_CoinNumber;
        /// <summary>
        /// Payout multiplier, read as one byte after the coin amount.
        /// </summary>
        public byte m_Multiple;

        /// <summary>
        /// Starts as an empty string and is the first field a decode reads.
        /// </summary>
        public string m_PlayerName = string.Empty;

        public LuckyPlayerInfo()
        {

        }

        /// <summary>
        /// 解码数据
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            //玩家姓名
            m_PlayerName = DataIn.GetPerfixString();
            //游戏币类型
            m_CoinType = DataIn.GetByte();
            //游戏币数量
            m_CoinNumber = DataIn.GetUInt();
            //倍率
            m_Multiple = DataIn.GetByte();
        }
    }

    /// <summary>
    ///  结算的奖励
    /// </summary>
    public class TraesureEndInfo
    {
        public byte m_TreasureType;
        public uint m_GetMoney;
        public byte m_Multiple; 

        public TraesureEndInfo()
        {

        }

        /// <summary>
        /// 解码数据
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            // Layout: treasure type, money gained, multiplier.
            m_TreasureType = DataIn.GetByte();
            m_GetMoney = DataIn.GetUInt();
            m_Multiple = DataIn.GetByte();
        }
    }

    /// <summary>
    ///   消费绑定币的摇一摇配置信息
    /// </summary>
    public class ExpendMBConfig
    {
        /// <summary>
        /// The shake-count range this cost applies to, with the minimum read before the maximum.
        /// </summary>
        public ushort m_MinTimes;
        public ushort m_MaxTimes;
        public uint   m_UseMB;
        
        public ExpendMBConfig()
        {
            
        }
        
        /// <summary>
        /// 解码数据
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            // Layout: min times, max times, bound-currency cost.
            m_MinTimes = DataIn.GetUShort();
            m_MaxTimes = DataIn.GetUShort();
            //消费绑定币
            m_UseMB = DataIn.GetUInt();
        }
    }

    /// <summary>
    /// 请求猫抓娃娃信息
    /// </summary>
    public class GameMsg_C2S_GetCatTreasureInfo : GameMsgBase
    {
        public byte m_TreasureType;
        //构造函数
        public GameMsg_C2S_GetCatTreasureInfo() : base((int)GameMsgType.MSG_C2S_GetCatTreasureInfo)
        {
        }

        /// <summary>
        /// 编码数据
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // Sends only the treasure type to query.
            DataOut.PutByte(m_TreasureType);
            return true;
        }
    }

    /// <summary>
    /// 获取猫抓娃娃信息成功
    /// </summary>
    public class GameMsg_S2C_GetCatTreasureInfoSuc : GameMsgBase
    {
        //构造函数
        public GameMsg_S2C_GetCatTreasureInfoSuc() : base((int)GameMsgType.MSG_S2C_GetCatTreasureInfoSuc)
        {
        }
        public ushort m_RockTimes;
        public ushort m_MaxRockTimes;
        public bool m_IsFree;
        public List<LuckyPlayerInfo> m_LackyList;
        public Dictionary<uint, ExpendMBConfig> m_ExpendMBDic;
        /// <summary>
        /// Starts as an empty string until a decode runs.
        /// </summary>
        public string                 m_Rules = string.Empty;
        /// <summary>
        /// 解码数据
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            //规则
            m_Rules = DataIn.GetPerfixString();
            // 当前可摇的次数
            m_RockTimes = DataIn.GetUShort();
            //最大领奖次数
            m_MaxRockTimes = DataIn.GetUShort();
            //是否可免费摇
            m_IsFree = DataIn.GetBool();
            // A ushort count of lucky-player records follows the free flag.
            ushort count = DataIn.GetUShort();
            if (count > 0)
            {
                // The list is created only when the count is above zero, so it stays null after a
                // decode with no entries.
                m_LackyList = new List<LuckyPlayerInfo>();
                for (int index = 0; index < count; index++)
                {
                    var playerInfo = new LuckyPlayerInfo();
                    playerInfo.doDecode(DataIn);
                    m_LackyList.Add(playerInfo);
                }
            }
            // A second ushort count, this time for the cost table.
            count = DataIn.GetUShort();
            if (count > 0)
            {
                m_ExpendMBDic = new Dictionary<uint, ExpendMBConfig>();
                uint key = 0;
                for (int index = 0; index < count; index++)
                {
                    // Each entry is a uint key followed by an ExpendMBConfig record.
                    key = DataIn.GetUInt();
                    ExpendMBConfig config = new ExpendMBConfig();
                    config.doDecode(DataIn);
                    // Add throws if the server sends the same key twice. As with the lucky list,
                    // the dictionary stays null when the count is zero.
                    m_ExpendMBDic.Add(key, config);
                }
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetCatTreasureInfoSuc();
        }
    }

    /// <summary>
    /// 请求摇一摇次数
    /// </summary>
    public class GameMsg_C2S_RequestTreasureTimes : GameMsgBase
    {
        public byte m_TreasureType;
        public byte m_ShakeType;
        //构造函数
        public GameMsg_C2S_RequestTreasureTimes() : base((int)GameMsgType.MSG_C2S_RequestTreasureTimes)
        {

        }

        /// <summary>
        /// 编码数据
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // Treasure type first, then shake type.
            DataOut.PutByte(m_TreasureType);
            DataOut.PutByte(m_ShakeType);
            return true;
        }
    }

    /// <summary>
    /// 摇一摇宝藏开出结果
    /// </summary>
    public class GameMsg_S2C_RequestTreasureTimesSuc : GameMsgBase
    {
        public byte m_TreasureType;
        public byte m_ReslutType;
        public ushort m_RockTimes;
        public List<TraesureEndInfo> m_EndRewardList;
        public RewardItem m_SpecialReward;

        //构造函数
        public GameMsg_S2C_RequestTreasureTimesSuc()
            : base((int)GameMsgType.MSG_S2C_RequestTreasureTimesSuc)
        {
            
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_TreasureType = DataIn.GetByte();
            m_ReslutType = DataIn.GetByte();
            m_RockTimes = DataIn.GetUShort();
            // The reward list is only created when its count is above zero, and it stays null
            // otherwise.
            ushort count = DataIn.GetUShort();
            if (count > 0)
            {
                m_EndRewardList = new List<TraesureEndInfo>();
                for (int index = 0; index < count; index++)
                {
                    TraesureEndInfo info = new TraesureEndInfo();
                    info.doDecode(DataIn);
                    m_EndRewardList.Add(info);
                }
            }
            // The special reward is always decoded after the list, even when the list is empty.
            m_SpecialReward = new RewardItem();
            m_SpecialReward.doDecode(DataIn);
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestTreasureTimesSuc();
        }
    }

    // 绑定币摇奖刷新信息广播
    public class GameMsg_S2C_BindMBTreasureStart : GameMsgBase
    {
        public byte m_StartType;
        public int m_nLastTime;  //开启周期时间
        public int m_nStartTime; //宝藏开启时间
        public int m_nEndTime;   //宝藏结束时间
        public int m_nNowTime;   //当前的时间
        public GameMsg_S2C_BindMBTreasureStart() : base((int)GameMsgType.MSG_S2C_BindMBTreasureStart) 
        {
            
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Layout: start type byte, then four ints: last time, start time, end time, now time.
            m_StartType = DataIn.GetByte();
            m_nLastTime = DataIn.GetInt();
            m_nStartTime = DataIn.GetInt();
            m_nEndTime = DataIn.GetInt();
            m_nNowTime = DataIn.GetInt();
            return true;
        }
        
        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_BindMBTreasureStart();
        }
    }

    /// <summary>
    /// 下次免费摇
    /// </summary>
    public class GameMsg_S2C_FreeCallRefresh : GameMsgBase
    {
        public bool m_MoneyIsFree;
        public bool m_BindMBIsFree;

        //构造函数
        public GameMsg_S2C_FreeCallRefresh() : base((int)GameMsgType.MSG_S2C_FreeCallRefresh)
        {
        }

        /// <summary>
        /// 解码数据
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Money free flag first, then bound-currency free flag.
            m_MoneyIsFree = DataIn.GetBool();
            m_BindMBIsFree = DataIn.GetBool();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FreeCallRefresh();
        }
    }
}
