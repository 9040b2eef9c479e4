
/*
 * Decodes the failure reply to a month card purchase, whose whole body is one error type byte;
 * CreateMsg returns a fresh instance for each reply.
 */
namespace LoveDance.Client.Network.MonthCard
{
    //购买月卡 失败
    public class GameMsg_S2C_DredgeMonthCardFail : GameMsgBase
    {
        public byte m_errorTypes;

        public GameMsg_S2C_DredgeMonthCardFail()
            : base(GameMsgType.MSG_S2C_DredgeMonthCardFail)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_errorTypes = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_DredgeMonthCardFail();
        }
    }
}
