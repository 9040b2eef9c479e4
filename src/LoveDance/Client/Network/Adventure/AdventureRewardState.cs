namespace LoveDance.Client.Network.Adventure
{
	/// <summary>
	/// State of one level reward as the server sends it (an int).
	/// </summary>
	public enum AdventureRewardState
	{
		NotReach,
		NeedGet,
		AlreadyGet
	}
}
