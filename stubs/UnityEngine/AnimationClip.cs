// Stand-in for Unity's UnityEngine.AnimationClip: a named clip with its length, frame rate and wrap
// mode (nothing moves, so its curves only set its length).
using System;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		float m_Length;

		public WrapMode wrapMode;
		public float frameRate = 60f;

		/// <summary>Seconds: the time of the last key of its curves.</summary>
		public float length
		{
			get { return m_Length; }
		}

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			m_Length = Math.Max(m_Length, curve.lastKeyTime);
		}
	}
}
