/*
 * Byte results of a unitary buy info request, with zero meaning success.
 */
namespace LoveDance.Client.Network.OneYuan
{
	public enum EUnitaryBuyInfoRes : byte
	{
		eUnitaryBuyInfoRes_Success,
		eUnitaryBuyInfoRes_End,
		eUnitaryBuyInfoRes_TypeError,
		eUnitaryBuyInfoRes_NotConfig
	}
}
