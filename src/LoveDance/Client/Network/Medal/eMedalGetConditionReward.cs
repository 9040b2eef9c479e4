/*
 * Byte results of claiming a medal condition reward, where zero is failure and one is success.
 */
namespace LoveDance.Client.Network.Medal
{
	public enum eMedalGetConditionReward : byte
	{
		eMedalGetConditionRewardFail,
		eMedalGetConditionRewardSuccess,
		emedalGetConditionRewardNull,
		eMedalGetConditionRewardAlreadyGet,
		eMedalGetConditionRewardVipTimeOut
	}
}
