/*
 * Byte result codes for the grow month card, fixed by hand, with success at 0.
 */
namespace LoveDance.Client.Logic.GrowMonthCard
{
    public enum EGrowMonthCardMsgError : byte
    {
        EGrowMonthCardMsgError_Success		= 0,
        EGrowMonthCardMsgError_ConfigNot	= 1,
        EGrowMonthCardMsgError_isTodayReward	= 2,
        EGrowMonthCardMsgError_NotOpen		= 3,
    }
}
