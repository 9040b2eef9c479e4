/*
 * Byte values telling whether a BigMama guide reward comes from completing or from skipping the
 * guide.
 */
namespace LoveDance.Client.Network.DanceGroup
{
	public enum BigMamaGuideRewardType : byte
	{
		CompleteGuide,
		SkipGuide
	}
}
