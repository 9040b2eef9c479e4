// Stand-in for Unity's UnityEngine.AnimationClip: a named clip with its length, frame rate, wrap
// mode and curves (nothing moves).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object
	{
		List<AnimationCurve> m_Curves = new List<AnimationCurve>();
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
			m_Curves.Add(curve);
			m_Length = Math.Max(m_Length, curve.lastKeyTime);
		}
	}
}
