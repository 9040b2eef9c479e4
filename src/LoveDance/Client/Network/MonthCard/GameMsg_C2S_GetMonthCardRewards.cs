
/*
 * Request to claim month card rewards; doEncode adds no body fields and returns true.
 */
namespace LoveDance.Client.Network.MonthCard
{
    public class GameMsg_C2S_GetMonthCardRewards : GameMsgBase
    {

        public GameMsg_C2S_GetMonthCardRewards()
            : base(GameMsgType.MSG_C2S_GetMonthCardRewards)
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }
}
