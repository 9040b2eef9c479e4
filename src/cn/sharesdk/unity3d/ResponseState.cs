/*
 * Result states passed to the share and auth callbacks, running from Begin at zero to Cancel at
 * three.
 */
namespace cn.sharesdk.unity3d
{
	public enum ResponseState
	{
		Begin,
		Success,
		Fail,
		Cancel
	}
}
