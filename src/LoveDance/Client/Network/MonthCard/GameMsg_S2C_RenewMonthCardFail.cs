
/*
 * Decodes the failure reply to a month card renewal, a body of one error type byte; CreateMsg
 * returns a new instance for each reply.
 */
namespace LoveDance.Client.Network.MonthCard
{
    //续费月卡 失败
    public class GameMsg_S2C_RenewMonthCardFail : GameMsgBase
    {
        public byte m_errorTypes;

        public GameMsg_S2C_RenewMonthCardFail()
            : base(GameMsgType.MSG_S2C_RenewMonthCardFail)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_errorTypes = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_RenewMonthCardFail();
        }
    }
}
