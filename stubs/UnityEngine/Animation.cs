// Stand-in for Unity's UnityEngine.Animation: the clips added to it and which of them play (no
// pose is computed). Play and CrossFade start a clip and stop the others; a clip that does not
// repeat stops playing after its length.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		List<AnimationState> m_States = new List<AnimationState>();

		/// <summary>The default clip, played by Play().</summary>
		public AnimationClip clip;
		WrapMode m_WrapMode;

		/// <summary>Setting it sets the wrap mode of every clip of the animation.</summary>
		public WrapMode wrapMode
		{
			get { return m_WrapMode; }
			set
			{
				m_WrapMode = value;
				for (int i = 0; i < m_States.Count; i++)
				{
					m_States[i].wrapMode = value;
				}
			}
		}

		public AnimationState this[string name]
		{
			get
			{
				for (int i = 0; i < m_States.Count; i++)
				{
					if (m_States[i].name == name)
					{
						return m_States[i];
					}
				}
				// The default clip is one of the animation's clips, as in Unity.
				if (clip != null && clip.name == name)
				{
					return Add(clip, name);
				}
				return null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState old = this[newName];
			if (old != null)
			{
				m_States.Remove(old);
			}
			Add(clip, newName);
		}

		AnimationState Add(AnimationClip clip, string name)
		{
			AnimationState state = new AnimationState(name, clip);
			if (state.wrapMode == WrapMode.Default)
			{
				state.wrapMode = m_WrapMode;
			}
			m_States.Add(state);
			return state;
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState state = this[name];
			return state != null ? state.clip : null;
		}

		public void RemoveClip(AnimationClip clip)
		{
			m_States.RemoveAll(delegate(AnimationState s) { return s.clip == clip; });
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		/// <summary>Stops the other clips of its layer; the clip goes on from its time.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			for (int i = 0; i < m_States.Count; i++)
			{
				if (m_States[i] != state && m_States[i].layer == state.layer)
				{
					StopState(m_States[i]);
				}
			}
			state.enabled = true;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		/// <summary>No blending here: the clip starts at once, as Play would.</summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			Play(animation);
		}

		public void Stop()
		{
			for (int i = 0; i < m_States.Count; i++)
			{
				StopState(m_States[i]);
			}
		}

		public void Stop(string name)
		{
			AnimationState state = this[name];
			if (state != null)
			{
				StopState(state);
			}
		}

		static void StopState(AnimationState state)
		{
			state.enabled = false;
			state.time = 0f;
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			return state != null && state.enabled;
		}
	}
}
