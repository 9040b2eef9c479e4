/*
 * Byte states of the BigMama activity: not open, in progress, or succeeded.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum BigMamaState : byte
	{
		NotOpen,
		InProgress,
		Success
	}
}
