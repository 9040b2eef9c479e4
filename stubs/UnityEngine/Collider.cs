// Stand-in for Unity's UnityEngine.Collider: whether it is on (there is no physics).
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}
}
