namespace LoveDance.Client.Network.StarLevel
{
	/// <summary>
	/// Result codes for the cloth star down request, with zero meaning OK.
	/// </summary>
	public enum ClothStarDownError
	{
		ClothStarUpError_ok,
		ClothStarUpError_nofind,
		ClothStarUpError_level,
		ClothStarUpError_notEnough
	}
}
