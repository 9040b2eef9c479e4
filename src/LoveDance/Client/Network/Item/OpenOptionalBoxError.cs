/*
 * Internal results of opening an optional box, with zero meaning OK.
 */
namespace LoveDance.Client.Network.Item
{
	internal enum OpenOptionalBoxError
	{
		eOpenOptionalBoxError_ok,
		eOpenOptionalBoxError_notfind,
		eOpenOptionalBoxError_limit,
		eOpenOptionalBoxError_config
	}
}
