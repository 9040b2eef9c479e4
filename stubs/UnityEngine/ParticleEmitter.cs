// Stand-in for Unity's UnityEngine.ParticleEmitter (the old particle system): its settings only.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public float minSize = 0.1f;
		public float maxSize = 0.1f;
	}
}
