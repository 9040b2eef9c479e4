/*
 * Result codes for claiming the weekly adventure bonus, with zero meaning success.
 */
namespace LoveDance.Client.Network.Adventure
{
	public enum EAdventureGetWeeklyBonusError
	{
		eAdventureGetWeeklyBonusError_OK,
		eAdventureGetWeeklyBonusError_ActivityClosed,
		eAdventureGetWeeklyBonusError_HasReward
	}
}
