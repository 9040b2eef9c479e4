// Stand-in for Unity's coroutine yield instructions (UnityEngine): what a coroutine may yield,
// read by the engine stand-in's coroutine runner in EngineLoop.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>A yield that waits while keepWaiting is true (polled once a frame).</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public void Reset()
		{
		}
	}

	/// <summary>A running coroutine: a stack of enumerators, the innermost on top.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Root;
		internal string m_MethodName;
		internal System.Collections.Generic.List<IEnumerator> m_Stack = new System.Collections.Generic.List<IEnumerator>();
		internal bool m_Done;
		internal float m_WaitUntil = -1f;
		internal int m_ResumeFrame;
		internal bool m_WaitEndOfFrame;
		internal Coroutine m_WaitFor;
	}
}
