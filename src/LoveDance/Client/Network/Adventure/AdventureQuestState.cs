namespace LoveDance.Client.Network.Adventure
{
	/// <summary>
	/// Quest state as the server sends it (an int).
	/// </summary>
	public enum AdventureQuestState
	{
		None,
		Accepted,
		Completed,
		HasReward
	}
}
