// Stand-in for Unity's UnityEngine.BoxCollider: a box (centre and size in local space).
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}
}
