/*
 * Byte info message kinds; MAX comes after the two real kinds and equals two.
 */
namespace LoveDance.Client.Network.MsgBox
{
	public enum MsgInfoType : byte
	{
		News,
		Sns,
		MAX
	}
}
