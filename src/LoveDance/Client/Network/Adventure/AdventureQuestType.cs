namespace LoveDance.Client.Network.Adventure
{
	/// <summary>
	/// Senior quests need a bought suit; sent as an int.
	/// </summary>
	public enum AdventureQuestType
	{
		Normal,
		Senior
	}
}
