/*
 * Byte results of inviting someone into a dance group: zero is success, and values one to eight
 * name why the invite was refused.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum EInviteDanceGroupMemberResult : byte
	{
		EInviteDanceGroupMemberResult_Success,
		EInviteDanceGroupMemberResult_Initializing,
		EInviteDanceGroupMemberResult_NoInGroup,
		EInviteDanceGroupMemberResult_NoAuthority,
		EInviteDanceGroupMemberResult_MaxCount,
		EInviteDanceGroupMemberResult_NotInSameLine,
		EInviteDanceGroupMemberResult_InviteeHasGroup,
		EInviteDanceGroupMemberResult_InBlackList,
		EInviteDanceGroupMemberResult_InCD
	}
}
