/*
 * Byte states of a BigMama reward: none, has reward, or already taken.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum BigMamaRewardState : byte
	{
		None,
		HasReward,
		AlreadyGet
	}
}
