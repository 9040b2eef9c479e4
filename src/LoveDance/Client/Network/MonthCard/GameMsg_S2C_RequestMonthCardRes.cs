/*
 * Decodes the month card data reply. It uses the purchase-reply layout of state, times, gift byte,
 * reward entries, bound currency and money, followed by a rule text string and three more ints.
 * Fields hold string.Empty or zero until doDecode runs, and CreateMsg returns a new instance for
 * each reply.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MonthCard
{
    //请求的月卡的回应
    public class GameMsg_S2C_RequestMonthCardRes : GameMsgBase
    {
        public byte m_MonthCardState;
        public int m_StartTime;
        public int m_EndTime;
        public byte m_GetGift;
        public int m_nBindMBill;
        public int m_Money;
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();
        public string m_RuleText = string.Empty;
        public int m_OpenUseMB = 0;
        public int m_AfterOpenGain = 0;
        public int m_Now = 0;

        public GameMsg_S2C_RequestMonthCardRes()
            : base(GameMsgType.MSG_S2C_RequestMonthCardRes)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_MonthCardState = DataIn.GetByte();
            m_StartTime = DataIn.GetInt();
            m_EndTime = DataIn.GetInt();
            m_GetGift = DataIn.GetByte();
            ushort nCount = DataIn.GetUShort();

            for (int i = 0; i < nCount; ++i)
            {
                RewardItemElem pElem = new RewardItemElem();
                pElem.doDecode(DataIn);
                m_RewardList.Add(pElem);
            }
	        
            m_nBindMBill = DataIn.GetInt();
            m_Money = DataIn.GetInt();
            // The rule text is read after money and before the three trailing ints, so all four
            // values depend on the reward entries having been consumed exactly.
            m_RuleText = DataIn.GetPerfixString();
            m_OpenUseMB = DataIn.GetInt();
            m_AfterOpenGain = DataIn.GetInt();
            m_Now = DataIn.GetInt();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RequestMonthCardRes();
        }
    }
}
