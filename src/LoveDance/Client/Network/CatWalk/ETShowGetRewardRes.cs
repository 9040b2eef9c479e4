/*
 * Byte-sized results of claiming a show reward, with zero meaning success.
 */
namespace LoveDance.Client.Network.CatWalk
{
	public enum ETShowGetRewardRes : byte
	{
		ETShowGetRewardRes_Success,
		ETShowGetRewardRes_RewardNotFound,
		ETShowGetRewardRes_RewardNotBegin,
		ETShowGetRewardRes_RewardExpired
	}
}
