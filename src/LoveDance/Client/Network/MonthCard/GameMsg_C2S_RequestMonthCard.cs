
/*
 * Request for the current month card data; doEncode writes no body fields and returns true.
 */
namespace LoveDance.Client.Network.MonthCard
{
    //请求月卡数据
    public class GameMsg_C2S_RequestMonthCard : GameMsgBase
    {

        public GameMsg_C2S_RequestMonthCard()
            : base(GameMsgType.MSG_C2S_RequestMonthCard)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
