/*
 * Reasons that entering the show backroom fails, numbered from zero in declared order.
 */
namespace LoveDance.Client.Network.CatWalk
{
	public enum ETShowEnterBackroomFail
	{
		ETShowEnterBackroomFail_NotSignedUp,
		ETShowEnterBackroomFail_NotRightStage,
		ETShowEnterBackroomFail_IsInRoom,
		ETShowEnterBackroomFail_NoRoom
	}
}
