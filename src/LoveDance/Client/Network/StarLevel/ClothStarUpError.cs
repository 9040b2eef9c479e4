namespace LoveDance.Client.Network.StarLevel
{
	/// <summary>
	/// Result codes for the cloth star up request, with zero meaning OK.
	/// </summary>
	public enum ClothStarUpError
	{
		ClothStarUpError_ok,
		ClothStarUpError_nofind,
		ClothStarUpError_maxstar,
		ClothStarUpError_process
	}
}
