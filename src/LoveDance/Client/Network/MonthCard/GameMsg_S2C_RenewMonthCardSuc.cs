/*
 * Decodes the reply to a successful renewal, laid out like the purchase reply but without the gift
 * byte. It reads the state, start and end ints, a ushort count of RewardItemElem entries, then
 * bound currency and money ints.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.MonthCard
{
    //续费月卡成功
    public class GameMsg_S2C_RenewMonthCardSuc : GameMsgBase
    {
        public byte m_MonthCardState;
        public int m_StartTime;
        public int m_EndTime;
        public int m_nBindMBill;
        public int m_Money;
        public List<RewardItemElem> m_RewardList = new List<RewardItemElem>();

        public GameMsg_S2C_RenewMonthCardSuc()
            : base(GameMsgType.MSG_S2C_RenewMonthCardSuc)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_MonthCardState = DataIn.GetByte();
            m_StartTime = DataIn.GetInt();
            m_EndTime = DataIn.GetInt();
            // Here the count follows the end time directly; reading a gift byte before it would
            // shift every later field by one byte.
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
            return new GameMsg_S2C_RenewMonthCardSuc();
        }
    }
}
