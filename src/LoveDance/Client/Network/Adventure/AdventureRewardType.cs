namespace LoveDance.Client.Network.Adventure
{
	/// <summary>
	/// Which half of a level reward is claimed; sent as an int.
	/// </summary>
	public enum AdventureRewardType
	{
		Normal,
		Senior
	}
}
