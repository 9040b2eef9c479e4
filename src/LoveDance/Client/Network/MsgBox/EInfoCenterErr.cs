/*
 * Byte info center results: zero is OK, and one means a missing ID.
 */
namespace LoveDance.Client.Network.MsgBox
{
	public enum EInfoCenterErr : byte
	{
		EInfoCenter_OK,
		EInfoCenter_MissID
	}
}
