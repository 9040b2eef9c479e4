/*
 * Byte results of accepting a dance group member, where zero means success and the others name the
 * reason for refusal.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum EAcceptDanceGroupMemberResult : byte
	{
		EAcceptDanceGroupMemberResult_Success,
		EAcceptDanceGroupMemberResult_GroupNotExist,
		EAcceptDanceGroupMemberResult_MaxCount,
		EAcceptDanceGroupMemberResult_HasGroup
	}
}
