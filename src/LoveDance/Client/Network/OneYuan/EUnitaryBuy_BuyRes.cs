/*
 * Byte results of a unitary buy purchase, with zero meaning success and the last value meaning too
 * little currency.
 */
namespace LoveDance.Client.Network.OneYuan
{
	public enum EUnitaryBuy_BuyRes : byte
	{
		eUnitaryBuy_BuyRes_Success,
		eUnitaryBuy_BuyRes_End,
		eUnitaryBuy_BuyRes_TypeError,
		eUnitaryBuy_BuyRes_NotConfig,
		eUnitaryBuy_BuyRes_LessCurrency
	}
}
