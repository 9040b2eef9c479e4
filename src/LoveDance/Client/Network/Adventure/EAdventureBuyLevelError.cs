/*
 * Result codes for buying an adventure level, with zero meaning success.
 */
namespace LoveDance.Client.Network.Adventure
{
	public enum EAdventureBuyLevelError
	{
		eAdventureBuyLevelError_OK,
		eAdventureBuyLevelError_ActivityClosed,
		eAdventureBuyLevelError_NotEnoughMoney,
		eAdventureBuyLevelError_MaxLevel
	}
}
