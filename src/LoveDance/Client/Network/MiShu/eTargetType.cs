/*
 * Internal byte target kinds, running from music at zero to school at eight.
 */
namespace LoveDance.Client.Network.MiShu
{
	internal enum eTargetType : byte
	{
		TARGET_MUSIC,
		TARGET_ITEMUSE,
		TARGET_ITEMCOLLECTION,
		TARGET_LEVEL,
		TARGET_HOTVALUE,
		TARGET_FRIENDCOUNT,
		TARGET_MARRIAGELEVEL,
		TARGET_GROUPLEVEL,
		TARGET_SCHOOL
	}
}
