
/*
 * Decodes the success reply to a month card reward claim, whose body is one byte stored in
 * m_GetGift; CreateMsg builds a new instance for each reply.
 */
namespace LoveDance.Client.Network.MonthCard
{
    //领取月卡成功
    public class GameMsg_S2C_GetMonthCardRewardsSuc : GameMsgBase
    {
        public byte m_GetGift;
        public GameMsg_S2C_GetMonthCardRewardsSuc()
            : base(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_GetGift = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetMonthCardRewardsSuc();
        }
    }
}
