/*
 * Carries the adventure feature's request and response pairs. Each C2S class names a request and,
 * where it needs one, writes a quest id, level, reward type or suit type as ints. Each S2C class
 * decodes the server's answer; the purchase and reward responses start with an int error code, and
 * several then carry the updated level and bonus points. Every encoder and decoder here returns
 * false when handed a null buffer and true otherwise, and none checks the error value itself. The
 * config response combines flags, a weekly end time, an activity info block and two lists read
 * through the buffer's GetList.
 */
using UnityEngine;
using System.Collections.Generic;

namespace LoveDance.Client.Network.Adventure
{
    //请求魔境列表信息
    public class GameMsg_C2S_Adventure_RequestConfig : GameMsgBase
    {
        /// <summary>
        /// Carries no fields of its own; the message type passed to the base constructor names the
        /// request.
        /// </summary>
        public GameMsg_C2S_Adventure_RequestConfig()
            : base(GameMsgType.MSG_C2S_Adventure_RequestConfig)
        {
        }
    }
    //返回魔境列表信息
    public class GameMsg_S2C_Adventure_RequestConfigRes : GameMsgBase
    {
        public bool m_bIsOpen;
        public bool m_bIsQuestOpen;
        public uint m_nWeeklyEndTime;
        /// <summary>
        /// Created up front so that doDecode fills this object in place. The two lists below are
        /// instead replaced by each decode.
        /// </summary>
        public AdventureActivityInfo m_AdventureActivityInfo = new AdventureActivityInfo();
        public List<AdventureQuestInfo> m_AdventureQuestInfos = new List<AdventureQuestInfo>();
        public List<AdventureRewardInfo> m_AdventureRewardtInfos = new List<AdventureRewardInfo>();

        public GameMsg_S2C_Adventure_RequestConfigRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestConfigRes)
        {
        }
        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                // The read order is fixed: open flag, quest-open flag, weekly end time, activity
                // info, quest list, reward list. Any change on either side misaligns every later
                // field.
                m_bIsOpen = dataIn.GetBool();
                m_bIsQuestOpen = dataIn.GetBool();
                m_nWeeklyEndTime = dataIn.GetUInt();
                m_AdventureActivityInfo.DoDecode(dataIn);
                //这样确定是可以的，但是未来有可能数组很大，直接解析数组，会占用内存GetList
                m_AdventureQuestInfos = dataIn.GetList<AdventureQuestInfo>();
                //解析奖励任务数张表的完成状态
                m_AdventureRewardtInfos = dataIn.GetList<AdventureRewardInfo>();
                return true;
            }
            // A null buffer yields false and leaves every field as it was.
            return false;
        }
    }
    //请求魔境玩家基本信息
    public class GameMsg_C2S_Adventure_RequestPlayerInfo : GameMsgBase
    {
        public GameMsg_C2S_Adventure_RequestPlayerInfo()
            : base(GameMsgType.MSG_C2S_Adventure_RequestPlayerInfo)
        {
        }

    }
    //返回魔境玩家基本信息
    public class GameMsg_S2C_Adventure_RequestPlayerInfoRes : GameMsgBase
    {
        /// <summary>
        /// Decoded in place, so the same AdventurePlayerInfo object is refilled each time this
        /// message is decoded.
        /// </summary>
        public AdventurePlayerInfo m_nPlayerInfo = new AdventurePlayerInfo();
        public GameMsg_S2C_Adventure_RequestPlayerInfoRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestPlayerInfoRes)
        {
        }

        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                m_nPlayerInfo.doDecode(dataIn);
                return true;
            }
            return false;
        }
    }
    //请求玩家魔境任务信息
    public class GameMsg_C2S_Adventure_RequestQuestInfo : GameMsgBase
    {
        public GameMsg_C2S_Adventure_RequestQuestInfo()
           : base(GameMsgType.MSG_C2S_Adventure_RequestQuestInfo)
        {
        }
    }
    //返回玩家魔境任务信息
    public class GameMsg_S2C_Adventure_RequestQuestInfoRes : GameMsgBase
    {
        public List<RoleAdventureQuest> m_AdventureQuestInfos = new List<RoleAdventureQuest>();

        public GameMsg_S2C_Adventure_RequestQuestInfoRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestQuestInfoRes)
        {
        }
        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                // Replaces the list with the one GetList returns, so the initial empty list lasts
                // only until the first decode.
                m_AdventureQuestInfos = dataIn.GetList<RoleAdventureQuest>();
                return true;
            }
            return false;
        }
    }
    //请求玩家魔境奖励任务信息
    public class GameMsg_C2S_Adventure_RequestRewardInfo : GameMsgBase
    {
        public GameMsg_C2S_Adventure_RequestRewardInfo()
           : base(GameMsgType.MSG_C2S_Adventure_RequestRewardInfo)
        {
        }
    }
    //返回玩家魔境奖励任务信息
    public class GameMsg_S2C_Adventure_RequestRewardInfoRes : GameMsgBase
    {
        public List<RoleAdventureReward> m_AdventureRewardInfos = new List<RoleAdventureReward>();

        public GameMsg_S2C_Adventure_RequestRewardInfoRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestRewardInfoRes)
        {
        }

        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                //解析奖励任务数张表的完成状态
                m_AdventureRewardInfos = dataIn.GetList<RoleAdventureReward>();
                return true;
            }
            return false;
        }
    }
    //请求任务完成次数
    public class GameMsg_C2S_Adventure_RequestBuyQuestCount : GameMsgBase
    {
        /// <summary>
        /// The quest whose completion count is being bought, written as a 32-bit int.
        /// </summary>
        public int m_nQuestID;
        public GameMsg_C2S_Adventure_RequestBuyQuestCount()
            : base(GameMsgType.MSG_C2S_Adventure_RequestBuyQuestCount)
        {
        }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutInt(m_nQuestID);
                return true;
            }
            return false;
        }
    }
    //返回购买任务完成结果
    public class GameMsg_S2C_Adventure_RequestBuyQuestCountRes : GameMsgBase
    {
        public int m_nError;
        /// <summary>
        /// Null until the first decode; each decode allocates a fresh RoleAdventureQuest.
        /// </summary>
        public RoleAdventureQuest m_nQuestInfo;

        public GameMsg_S2C_Adventure_RequestBuyQuestCountRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestBuyQuestCountRes)
        {
        }
        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                m_nError = dataIn.GetInt();
                // The quest record is read right after the error code whatever its value, so the
                // server has to send the record even on failure for the buffer to stay aligned.
                m_nQuestInfo = new RoleAdventureQuest();
                m_nQuestInfo.doDecode(dataIn);
                return true;
            }
            return false;
        }
    }

    //请求购买等级
    public class GameMsg_C2S_Adventure_RequestBuyLevel : GameMsgBase
    {
        public GameMsg_C2S_Adventure_RequestBuyLevel()
           : base(GameMsgType.MSG_C2S_Adventure_RequestBuyLevel)
        {
        }
    }
    //返回购买等级结果
    public class GameMsg_S2C_Adventure_RequestBuyLevelRes : GameMsgBase
    {
        public int m_nError;
        public int m_nLevel;
        public int m_nBonusPoint;

        public GameMsg_S2C_Adventure_RequestBuyLevelRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestBuyLevelRes)
        {
        }
        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                // Three 32-bit ints in order: error, new level, bonus points.
                m_nError = dataIn.GetInt();
                m_nLevel = dataIn.GetInt();
                m_nBonusPoint = dataIn.GetInt();
                return true;
            }
            return false;
        }
    }
    //请求购买红钻玫瑰
    public class GameMsg_C2S_Adventure_RequestBuySuit : GameMsgBase
    {
        public SuitType m_nSuitType;

        public GameMsg_C2S_Adventure_RequestBuySuit()
                   : base(GameMsgType.MSG_C2S_Adventure_RequestBuySuit)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                // The suit type is sent as its underlying int value.
                DataOut.PutInt((int)m_nSuitType);
                return true;
            }
            return false;
        }
    }
    //返回购买高级周
    public class GameMsg_S2C_Adventure_RequestBuySuitRes : GameMsgBase
    {
        public int m_nError;
        public SuitType m_nSuitType;
        public int m_nLevel;
        public int m_nBonusPoint;
        public int m_nAddPoint;

        public GameMsg_S2C_Adventure_RequestBuySuitRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestBuySuitRes)
        {
        }
        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                // Five 32-bit ints in order: error, suit type, level, bonus points, added points.
                m_nError = dataIn.GetInt();
                // An int outside the named SuitType members still casts, giving an unnamed enum
                // value.
                m_nSuitType = (SuitType)dataIn.GetInt();
                m_nLevel = dataIn.GetInt();
                m_nBonusPoint = dataIn.GetInt();
                m_nAddPoint = dataIn.GetInt();
                return true;
            }
            return false;
        }
    }
    //请求获得任务奖励
    public class GameMsg_C2S_Adventure_RequestGetQuestReward : GameMsgBase
    {
        public int m_nQuestID;

        public GameMsg_C2S_Adventure_RequestGetQuestReward()
                                : base(GameMsgType.MSG_C2S_Adventure_RequestGetQuestReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutInt(m_nQuestID);
                return true;
            }
            return false;
        }
    }
    //返回任务经验奖励
    public class GameMsg_S2C_Adventure_RequestGetQuestRewardRes : GameMsgBase
    {
        public int m_nError;
        public int m_nLevel;
        public int m_nBonusPoint;
        public int m_nAddPoint;

        public GameMsg_S2C_Adventure_RequestGetQuestRewardRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestGetQuestRewardRes)
        {
        }
        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                // Same four-int layout as the weekly box response: error, level, bonus points,
                // added points.
                m_nError = dataIn.GetInt();
                m_nLevel = dataIn.GetInt();
                m_nBonusPoint = dataIn.GetInt();
                m_nAddPoint = dataIn.GetInt();
                return true;
            }
            return false;
        }
    }
    //请求获得每周宝箱
    public class GameMsg_C2S_RequestGetWeeklyBonusPointBox : GameMsgBase
    {
        public GameMsg_C2S_RequestGetWeeklyBonusPointBox()
            : base(GameMsgType.MSG_C2S_Adventure_RequestGetWeeklyBonusPointBox)
        {
        }
    }
    //返回获得每周宝箱结果
    public class GameMsg_S2C_RequestGetWeeklyBonusPointBoxRes : GameMsgBase
    {
        public int m_nError;
        public int m_nLevel;
        public int m_nBonusPoint;
        public int m_nAddPoint;

        public GameMsg_S2C_RequestGetWeeklyBonusPointBoxRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestGetWeeklyBonusPointBoxRes)
        {
        }
        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                // Same order as the quest reward response, so the two can share handling of level
                // and points.
                m_nError = dataIn.GetInt();
                m_nLevel = dataIn.GetInt();
                m_nBonusPoint = dataIn.GetInt();
                m_nAddPoint = dataIn.GetInt();
                return true;
            }
            return false;
        }
    }
    //请求奖励
    public class GameMsg_C2S_Adventure_RequestGetLevelReward : GameMsgBase
    {
        public int m_nLevel;
        public AdventureRewardType m_nRewardType;

        public GameMsg_C2S_Adventure_RequestGetLevelReward()
                          : base(GameMsgType.MSG_C2S_Adventure_RequestGetLevelReward)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                // Level and then reward type, both as 32-bit ints, in the order the server reads
                // them.
                DataOut.PutInt(m_nLevel);
                DataOut.PutInt((int)m_nRewardType);
                return true;
            }
            return false;
        }
    }
    //返回奖励
    public class GameMsg_S2C_Adventure_RequestGetlevelRewardRes : GameMsgBase
    {
        /// <summary>
        /// The only field this response decodes; the reward itself is not described in the message.
        /// </summary>
        public int m_nError;

        public GameMsg_S2C_Adventure_RequestGetlevelRewardRes()
            : base(GameMsgType.MSG_S2C_Adventure_RequestGetLevelRewardRes)
        {
        }
        public override bool doDecode(NetReadBuffer dataIn)
        {
            if (dataIn != null)
            {
                m_nError = dataIn.GetInt();
                return true;
            }
            return false;
        }
    }
}
