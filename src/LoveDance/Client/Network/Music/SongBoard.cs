/*
 * Byte song board kinds, from None at zero up to Max at four.
 */
namespace LoveDance.Client.Network.Music
{
	public enum SongBoard : byte
	{
		None,
		Old,
		Hot,
		New,
		Max
	}
}
