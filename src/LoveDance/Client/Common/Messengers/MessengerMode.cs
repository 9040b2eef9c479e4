/*
 * Broadcast modes: DONT_REQUIRE_LISTENER is 0, and REQUIRE_LISTENER, the default MessengerInternal
 * uses, is 1.
 */
namespace LoveDance.Client.Common.Messengers
{
	/// <summary>
	/// 广播时是否要求有人监听
	/// </summary>
	public enum MessengerMode : byte
	{
		DONT_REQUIRE_LISTENER,
		REQUIRE_LISTENER,
	}
}
