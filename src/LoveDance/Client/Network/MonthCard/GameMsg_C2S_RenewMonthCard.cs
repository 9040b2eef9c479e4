
/*
 * Request to renew a month card; its doEncode writes no body fields and returns true.
 */
namespace LoveDance.Client.Network.MonthCard
{
    //续费月卡
    public class GameMsg_C2S_RenewMonthCard : GameMsgBase
    {

        public GameMsg_C2S_RenewMonthCard()
            : base(GameMsgType.MSG_C2S_RenewMonthCard)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
