// Stand-in for Unity's UnityEngine.ParticleSystem: its settings and whether it plays (no particles
// are made).
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_Playing;

		public bool loop = true;
		public float startLifetime = 5f;
		public float startSize = 1f;

		public bool isPlaying
		{
			get { return m_Playing; }
		}

		public void Play()
		{
			m_Playing = true;
		}

		public void Stop()
		{
			m_Playing = false;
		}

		/// <summary>Removes the live particles; there are none here.</summary>
		public void Clear(bool withChildren)
		{
		}
	}
}
