/*
 * Byte results of donating a gift to a dance group idol.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum EDanceGroupDonateGiftRes : byte
	{
		Success,
		NoDanceGroup,
		ItemNoEnough,
		DanceGroupNotExist,
		NotGroupMember,
		NoLeader,
		IdolNotExist,
		MaxHeartCount
	}
}
