/*
 * Decodes the reply to a successful month card purchase. It reads a card state byte, start and end
 * ints, a gift byte, and a ushort count of reward entries each decoded by RewardItemElem. Bound
 * currency and money ints come last. CreateMsg creates a fresh instance for each reply.
 */
using System.Collections.Generic;
using LoveDance;

namespace LoveDance.Client.Network.MonthCard
{
    //购买月卡成功
    public class GameMsg_S2C_DredgeMonthCardSuc : GameMsgBase
    {
        public byte m_MonthCardState;
        public int m_StartTime;
        public int m_EndTime;
        public byte m_GetGift;
        public int m_nBindMBill;
        public int m_Money;
        /// <summary>
        /// Filled only by appending in doDecode, so a reused instance keeps its earlier rewards.
        /// </summary>
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();

        public GameMsg_S2C_DredgeMonthCardSuc()
            :base(GameMsgType.MSG_S2C_DredgeMonthCardSuc)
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
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DredgeMonthCardSuc();
        }
    }
}
