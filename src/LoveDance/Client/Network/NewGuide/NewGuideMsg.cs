/*
 * Holds the beginner-guide messages: the client reports a guide id and step index, and the server
 * replies with guide progress, reward payouts and lists of function unlock states. Each server
 * message reads its fields from a NetReadBuffer in the exact order the server wrote them, with
 * lists sent as a ushort count followed by that many entries. Decoding fills public fields that
 * handlers read afterwards, and the static CreateMsg methods hand out an empty instance ready for
 * doDecode.
 */
using System.Collections.Generic;
using LoveDance.Client.Network;

namespace LoveDance.Client.Network.NewGuide
{
    /// <summary>
    /// C2S——玩家上报新手引导
    /// </summary>
    public class GameMsg_C2S_GuideStep : GameMsgBase
    {
        /// <summary>
        /// 引导ID
        /// </summary>
        public byte m_GuideID;
        /// <summary>
        /// 索引
        /// </summary>
        public byte m_nIndex;

        public GameMsg_C2S_GuideStep()
            : base(GameMsgType.MSG_C2S_GuideStep)
        {
        }

        /// <summary>
        /// Writes the guide id and then the step index, one byte each; the server reads them in
        /// this order, so swapping the lines would swap the values it sees.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_GuideID);
            DataOut.PutByte(m_nIndex);

            return true;
        }
    }

    /// <summary>
    /// S2C——服务器上报新手引导执行结果
	/// </summary>
    public class GameMsg_S2C_GuideStepRes : GameMsgBase
    {
        /// <summary>
        /// 是否引导结束
        /// </summary>
        public bool m_IsCompleteNewGuide;
        /// <summary>
        /// 当前引导ID
        /// </summary>
        public byte m_CurNewGuideID;
        /// <summary>
        /// 额外带上的参数
        /// </summary>
        public List<uint> m_ParamList;
        public GameMsg_S2C_GuideStepRes()
            : base(GameMsgType.MSG_S2C_GuideStepRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_IsCompleteNewGuide = DataIn.GetBool();
            m_CurNewGuideID = DataIn.GetByte();
            // A new list is made on every decode, so a reused message carries no parameters from
            // an earlier packet; a count of zero leaves it empty rather than null.
            m_ParamList = new List<uint>();
            ushort len = DataIn.GetUShort();
            uint param = 0;
            // The ushort count caps the list at 65535 parameters; with a count of 3 the loop reads
            // three uints and the list ends with three entries in wire order.
            for (int i = 0; i < len; i++)
            {
                param = DataIn.GetUInt();
                m_ParamList.Add(param);
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            GameMsg_S2C_GuideStepRes pMsg = new GameMsg_S2C_GuideStepRes();
            return pMsg;
        }
    }

    /// <summary>
    /// S2C——新手引导奖励通知
	/// </summary>
    public class GameMsg_S2C_GetGuideReward : GameMsgBase
    {
        /// <summary>
        /// 经验
        /// </summary>
        public uint m_Exp;
        /// <summary>
        /// 奖励
        /// </summary>
        public RewardItem m_Reward = new RewardItem();
        public GameMsg_S2C_GetGuideReward()
            : base(GameMsgType.MSG_S2C_GetGuideReward)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The reward block comes before the experience value on the wire, so the reward must
            // decode first or the uint would be read from the reward's bytes.
            m_Reward.doDecode(DataIn);
            m_Exp = DataIn.GetUInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            GameMsg_S2C_GetGuideReward pMsg = new GameMsg_S2C_GetGuideReward();
            return pMsg;
        }
    }

    /// <summary>
    /// S2C——新手引导玩法解锁数据同步
	/// </summary>
    public class GameMsg_S2C_AllUnlockFuncdata : GameMsgBase
    {
        /// <summary>
        /// 玩法信息列表
        /// </summary>
        public List<AllUnlockFuncInfo> m_FuncInfolist = new List<AllUnlockFuncInfo>();
        public GameMsg_S2C_AllUnlockFuncdata()
            : base(GameMsgType.MSG_S2C_AllUnlockFuncdata)
        {
        }

        /// <summary>
        /// Entries are appended to the list created with the field, so decoding the same instance
        /// twice would add the second packet's entries after the first's.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            AllUnlockFuncInfo pFuncInfo = null;

            ushort nFuncNum = DataIn.GetUShort();
            for (int i = 0; i < nFuncNum; i++)
            {
                pFuncInfo = new AllUnlockFuncInfo();
                pFuncInfo.DoDecode(DataIn);
                m_FuncInfolist.Add(pFuncInfo);
            }
            return true;
        }
        
        public static GameMsgBase CreateMsg()
        {
            GameMsg_S2C_AllUnlockFuncdata pMsg = new GameMsg_S2C_AllUnlockFuncdata();
            return pMsg;
        }
    }

    /// <summary>
    /// S2C——玩法解锁通知 废除
    /// </summary>
    public class GameMsg_S2C_ShowUnlockFunc : GameMsgBase
    {
        /// <summary>
        /// 即将要解锁的玩法
        /// </summary>
        public List<UnlockFuncInfo> m_NeedUnLockFunc = new List<UnlockFuncInfo>();
        public GameMsg_S2C_ShowUnlockFunc()
            : base(GameMsgType.MSG_S2C_ShowUnlockFunc)
        {
            
        }

        /// <summary>
        /// Same layout as the full unlock sync, but each entry carries a prefixed description
        /// string instead of a locked flag.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            UnlockFuncInfo pFuncInfo = null;

            ushort nFuncNum = DataIn.GetUShort();
            for (int i = 0; i < nFuncNum; i++)
            {
                pFuncInfo = new UnlockFuncInfo();
                pFuncInfo.DoDecode(DataIn);
                m_NeedUnLockFunc.Add(pFuncInfo);
            }
            return true;
        }
        
        public static GameMsgBase CreateMsg()
        {
            GameMsg_S2C_ShowUnlockFunc pMsg = new GameMsg_S2C_ShowUnlockFunc();
            return pMsg;
        }
    }

    public class LevelUnlockInfo
    {
        /// <summary>
        /// 等级对应的所有玩法类型
        /// </summary>
        public List<uint> m_FunctionID = new List<uint>();
        /// <summary>
        /// 等级对应的玩法所有说明
        /// </summary>
        public List<string> m_Describe = new List<string>();
    }

    public class UnlockFuncInfo
    {
        /// <summary>
        /// 玩法类型
        /// </summary>
        public uint m_FunctionType;
        /// <summary>
        /// 玩法类型对应的说明
        /// </summary>
        public string m_Description;

        public void DoDecode(NetReadBuffer DataIn)
        {
            m_FunctionType = DataIn.GetUInt();
            // The description is read with the buffer's prefixed-string reader, so its length
            // comes from the stream rather than a fixed size.
            m_Description = DataIn.GetPerfixString();
        }
    }

    public class AllUnlockFuncInfo
    {
        /// <summary>
        /// 玩法类型
        /// </summary>
        public uint m_FunctionType;
        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool m_IsLocked;
        
        /// <summary>
        /// Each entry is a function type as a uint followed by one bool for whether it is still
        /// locked.
        /// </summary>
        public void DoDecode(NetReadBuffer DataIn)
        {
            m_FunctionType = DataIn.GetUInt();
            m_IsLocked = DataIn.GetBool();
        }
    }
}
