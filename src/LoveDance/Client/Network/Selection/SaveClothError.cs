/*
 * Internal int-backed cloth save results, where zero means OK and the others are failure reasons.
 */
namespace LoveDance.Client.Network.Selection
{
	internal enum SaveClothError : int
	{
		eSaveClothError_ok,
		eSaveClothError_empty,
		eSaveClothError_time
	}
}
