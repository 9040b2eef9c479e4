/*
 * Byte result of setting which medal is shown: zero fails and one succeeds.
 */
namespace LoveDance.Client.Network.Medal
{
	public enum eSetMedalShowRes : byte
	{
		eSetMedalShowFail,
		eSetMedalShowSuccess
	}
}
