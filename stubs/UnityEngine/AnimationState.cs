// Stand-in for Unity's UnityEngine.AnimationState: one clip of an Animation, whether it plays and
// where it is. Its time runs on with the engine's Time while it plays.
namespace UnityEngine
{
	public sealed class AnimationState
	{
		float m_Time;
		float m_Since;
		float m_Speed = 1f;
		bool m_Enabled;

		public readonly string name;
		public readonly AnimationClip clip;
		public WrapMode wrapMode;
		public int layer;
		public float weight;

		internal AnimationState(string name, AnimationClip clip)
		{
			this.name = name;
			this.clip = clip;
			wrapMode = clip.wrapMode;
		}

		public float length
		{
			get { return clip.length; }
		}

		public float time
		{
			get { return m_Enabled ? m_Time + (Time.time - m_Since) * m_Speed : m_Time; }
			set
			{
				m_Time = value;
				m_Since = Time.time;
			}
		}

		public float speed
		{
			get { return m_Speed; }
			set
			{
				time = time;
				m_Speed = value;
			}
		}

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal bool enabled
		{
			get { return m_Enabled; }
			set
			{
				time = time;
				m_Enabled = value;
			}
		}

		/// <summary>Playing and not past the end of a clip that does not repeat or hold.</summary>
		internal bool playing
		{
			get
			{
				if (!m_Enabled)
				{
					return false;
				}
				if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever)
				{
					return true;
				}
				float t = time;
				return m_Speed >= 0f ? t < length : t > 0f;
			}
		}
	}
}
