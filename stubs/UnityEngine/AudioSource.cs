// Stand-in for Unity's UnityEngine.AudioSource: its clip and settings (no sound is played).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;

		public void Play()
		{
		}

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void Stop()
		{
		}
	}
}
