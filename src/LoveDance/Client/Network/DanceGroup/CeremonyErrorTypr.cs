/*
 * Byte-sized result codes for dance group ceremony operations, where zero is OK and each later
 * member counts up by one in declared order.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum CeremonyErrorTypr : byte
	{
		/// <summary>
		/// Inserting or reordering members shifts the numeric code of every later member.
		/// </summary>
		ECeremonyErrType_OK,
		ECeremonyErrType_RightNotEnough,
		ECeremonyErrType_ResNotEnough,
		ECeremonyErrType_NotMember,
		ECeremonyErrType_OnApply,
		ECeremonyErrType_Running,
		ECeremonyErrType_Internal,
		ECeremonyErrType_NotOpen,
		ECeremonyErrType_StateErr,
		ECeremonyErrType_NotMengxin,
		ECeremonyErrType_SequenceRedumplicate,
		ECeremonyErrType_SequenceError,
		ECeremonyErrType_NotNewMan,
		ECeremonyErrType_NoNewMan,
		ECeremonyErrType_NotInRoom,
		ECeremonyErrType_SequenceErr,
		ECeremonyErrType_InOtherRoom,
		ECeremonyErrType_NoApplicant,
		EceremonyErrType_CreatorIsKicked,
		ECeremonyErrType_GroupDismissed
	}
}
