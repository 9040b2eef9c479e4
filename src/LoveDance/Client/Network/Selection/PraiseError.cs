/*
 * Internal int-backed praise results, where zero means OK and the others are refusal reasons.
 */
namespace LoveDance.Client.Network.Selection
{
	internal enum PraiseError : int
	{
		ePraiseError_ok,
		ePraiseError_exist,
		ePraiseError_count
	}
}
