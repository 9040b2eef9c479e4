/*
 * Read-only contract that exposes three unsigned price values for a payable entry.
 */
namespace LoveDance.Client.Network.Mall
{
	public interface IPayInfo
	{
		uint PriceM { get; }

		uint PriceG { get; }

		uint PriceMbind { get; }
	}
}
