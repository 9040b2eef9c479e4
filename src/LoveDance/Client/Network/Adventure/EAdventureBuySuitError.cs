/*
 * Result codes for buying an adventure suit, with zero meaning success.
 */
namespace LoveDance.Client.Network.Adventure
{
	public enum EAdventureBuySuitError
	{
		eAdventureBuySuitError_OK,
		eAdventureBuySuitError_ActivityClosed,
		eAdventureBuySuitError_NotEnoughMoney,
		eAdventureBuySuitError_HasSuit
	}
}
