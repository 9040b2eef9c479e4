/*
 * Result codes for claiming an adventure level reward, where zero means success.
 */
namespace LoveDance.Client.Network.Adventure
{
	public enum EAdventureGetLevelRewardError
	{
		eAdventureGetLevelRewardError_OK,
		eAdventureGetLevelRewardError_ActivityClosed,
		eAdventureGetLevelRewardError_NotEnoughLevel,
		eAdventureGetLevelRewardError_HasReward
	}
}
