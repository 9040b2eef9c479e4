// Stand-in for Unity's UnityEngine.CapsuleCollider: a capsule-shaped collider.
namespace UnityEngine
{
	public class CapsuleCollider : Collider
	{
	}
}
