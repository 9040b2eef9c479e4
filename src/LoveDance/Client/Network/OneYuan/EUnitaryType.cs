/*
 * Byte unitary buy types, with zero standing for none.
 */
namespace LoveDance.Client.Network.OneYuan
{
	public enum EUnitaryType : byte
	{
		eUnitaryType_None,
		eUnitaryType_One,
		eUnitaryType_Three
	}
}
