/*
 * Byte medal exchange result, where zero is failure and one is success.
 */
namespace LoveDance.Client.Network.Medal
{
	public enum eMedalExchangeRes : byte
	{
		eMedalExchangeFail,
		eMedalExchangeSuccess
	}
}
