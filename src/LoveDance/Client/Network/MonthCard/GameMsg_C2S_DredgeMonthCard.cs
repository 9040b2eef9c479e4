
/*
 * Request to buy a month card; doEncode writes no body fields and returns true.
 */
namespace LoveDance.Client.Network.MonthCard
{
    //购买月卡
    public class GameMsg_C2S_DredgeMonthCard : GameMsgBase
    {

        public GameMsg_C2S_DredgeMonthCard()
            : base(GameMsgType.MSG_C2S_DredgeMonthCard)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
