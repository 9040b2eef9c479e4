/*
 * Byte states a medal can be in, numbered from zero in declared order.
 */
namespace LoveDance.Client.Network.Medal
{
	public enum MedalState : byte
	{
		MedalState_Underway,
		MedalState_Activite,
		MedalState_Invalid,
		MedalState_Show
	}
}
