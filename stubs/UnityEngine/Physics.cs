// Stand-in for Unity's UnityEngine.Physics: there is no physics, so nothing collides.
namespace UnityEngine
{
	public static class Physics
	{
		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
		}
	}
}
