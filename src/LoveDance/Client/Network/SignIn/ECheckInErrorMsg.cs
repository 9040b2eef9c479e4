/*
 * Byte check-in results: zero is success, and values one to five are failure reasons.
 */
namespace LoveDance.Client.Network.SignIn
{
	public enum ECheckInErrorMsg : byte
	{
		ECheckInErrorMsg_Success,
		ECheckInErrorMsg_ConfigError,
		ECheckInErrorMsg_HaveCheckIn,
		ECheckInErrorMsg_DayIndexError,
		ECheckInErrorMsg_HasReward,
		ECheckInErrorMsg_NotDayEnough
	}
}
