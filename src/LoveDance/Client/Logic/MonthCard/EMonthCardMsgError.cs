/*
 * Byte result codes for the month card, fixed by hand from success at 0 up to 5.
 */
namespace LoveDance.Client.Logic.MonthCard
{
    public enum EMonthCardMsgError : byte
    {
        EMonthCardMsgError_Success		= 0,
        EMonthCardMsgError_ConfigNot	= 1,
        EMonthCardMsgError_HaveOpen		= 2,
        EMonthCardMsgError_NotOpen		= 3,
        EMonthCardMsgError_MCoinNotEnough		= 4,
        EMonthCardMsgError_HaveGetReward		= 5,
    }
}
