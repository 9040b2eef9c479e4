namespace LoveDance.Client.Network.VIP
{
	/// <summary>
	/// Byte VIP reward states, numbered zero to two in declared order.
	/// </summary>
	public enum UCVIPRewardStatus : byte
	{
		CantReward,
		CanReward,
		HaveReward
	}
}
