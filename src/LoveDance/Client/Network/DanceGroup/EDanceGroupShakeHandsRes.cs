/*
 * Byte results of a dance group shake-hands request, with zero meaning success.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum EDanceGroupShakeHandsRes : byte
	{
		Success,
		NoDanceGroup,
		DanceGroupNotExist,
		NotGroupMember,
		NoLeader,
		IdolNotExist,
		HeartNoEnough
	}
}
