// Stand-in for Unity's UnityEngine.Rigidbody: a body's settings and velocities keep their values;
// there is no physics, so forces move nothing.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode)
		{
		}
	}
}
