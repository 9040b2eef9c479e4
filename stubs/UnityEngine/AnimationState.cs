// Stand-in for Unity's UnityEngine.AnimationState: one clip of an Animation, whether it plays and
// where it is. Its time runs on with the engine's Time while it plays.
using System;

namespace UnityEngine
{
	// Serializable so that an Instantiate of its Animation copies it.
	[Serializable]
	public sealed class AnimationState
	{
		string m_Name;
		AnimationClip m_Clip;
		float m_Time;
		float m_Since;
		float m_Speed = 1f;
		bool m_Enabled;

		public WrapMode wrapMode;
		public int layer;
		public float weight;

		AnimationState()
		{
		}

		internal AnimationState(string name, AnimationClip clip)
		{
			m_Name = name;
			m_Clip = clip;
			wrapMode = clip.wrapMode;
		}

		public string name
		{
			get { return m_Name; }
		}

		public AnimationClip clip
		{
			get { return m_Clip; }
		}

		public float length
		{
			get { return clip.length; }
		}

		// Where the clip is, counting the time it has played since m_Since.
		float Raw
		{
			get { return m_Enabled ? m_Time + (Time.time - m_Since) * m_Speed : m_Time; }
		}

		// A clip that does not repeat or hold stops and rewinds once past its end, as in Unity.
		void Settle()
		{
			if (!m_Enabled || wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever)
			{
				return;
			}
			float t = Raw;
			if (m_Speed >= 0f ? t >= length : t <= 0f)
			{
				m_Enabled = false;
				m_Time = 0f;
			}
		}

		public float time
		{
			get
			{
				Settle();
				return Raw;
			}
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

		/// <summary>Whether it plays (a clip past its end has stopped).</summary>
		internal bool enabled
		{
			get
			{
				Settle();
				return m_Enabled;
			}
			set
			{
				time = time;
				m_Enabled = value;
			}
		}
	}
}
