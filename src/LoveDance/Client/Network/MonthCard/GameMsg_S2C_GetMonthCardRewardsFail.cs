
/*
 * Decodes the failure reply to a month card reward claim, a single error type byte. CreateMsg
 * builds a new instance for each incoming reply.
 */
namespace LoveDance.Client.Network.MonthCard
{
    public class GameMsg_S2C_GetMonthCardRewardsFail : GameMsgBase
    {
        public byte m_errorTypes;

        public GameMsg_S2C_GetMonthCardRewardsFail()
            : base(GameMsgType.MSG_S2C_GetMonthCardRewardsFail)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_errorTypes = DataIn.GetByte();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetMonthCardRewardsFail();
        }
    }
}
