/*
 * Kinds of show reward, numbered zero to three in declared order.
 */
namespace LoveDance.Client.Network.CatWalk
{
	public enum ETShowRewardType
	{
		ETShowRewardType_Join,
		ETShowRewardType_Fight,
		ETShowRewardType_Win,
		ETShowRewardType_Season
	}
}
