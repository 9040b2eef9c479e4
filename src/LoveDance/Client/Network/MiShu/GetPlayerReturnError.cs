/*
 * Internal result codes for getting a player return, with zero meaning OK.
 */
namespace LoveDance.Client.Network.MiShu
{
	internal enum GetPlayerReturnError
	{
		eGetPlayerReturnError_ok,
		eGetPlayerReturnError_time,
		eGetPlayerReturnError_error,
		eGetPlayerReturnError_get
	}
}
