// Stand-in for Unity's UnityEngine.AnimationEvent: what an animation event hands to the function
// it calls.
namespace UnityEngine
{
	public sealed class AnimationEvent
	{
	}
}
