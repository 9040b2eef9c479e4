/*
 * Byte reasons a player leaves a ceremony room, numbered from zero upward.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum CeremonyQuitType : byte
	{
		ActiveQuit,
		KickOutRoom,
		DestroyRoom,
		QuitDanceGroup,
		KickOutDanceGroup,
		FriendFollow
	}
}
