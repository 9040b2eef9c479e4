/*
 * Byte results of supporting a dance group idol, with zero meaning success.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum EDanceGroupSupportIdolRes : byte
	{
		Success,
		NoDanceGroup,
		CurrencyNoEnough,
		DanceGroupNotExist,
		IdolNotExist,
		MaxHeartCount
	}
}
