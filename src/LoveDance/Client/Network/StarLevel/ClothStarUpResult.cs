namespace LoveDance.Client.Network.StarLevel
{
	/// <summary>
	/// Outcomes of a cloth star up attempt: normal, critical, or fail.
	/// </summary>
	public enum ClothStarUpResult
	{
		ClothStarUpResult_Normal,
		ClothStarUpResult_Critical,
		ClothStarUpResult_Fail
	}
}
