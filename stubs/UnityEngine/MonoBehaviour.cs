// Stand-in for Unity's UnityEngine.MonoBehaviour: a script. Its messages (Awake, Start, Update...)
// are called by EngineLoop through reflection, as Unity calls them; it runs coroutines and Invokes.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Coroutines started here and pending Invoke calls are kept in lists on the script, and ending
	/// its life stops both, as destroying a script does in Unity.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Started;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal readonly List<KeyValuePair<string, float>> m_Invokes = new List<KeyValuePair<string, float>>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineLoop.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = EngineLoop.FindMethod(GetType(), methodName, value != null);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			IEnumerator routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { value } : null);
			return EngineLoop.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				if (c.m_Root == routine)
				{
					EngineLoop.StopCoroutine(c);
				}
			}
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null)
			{
				EngineLoop.StopCoroutine(routine);
			}
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				if (c.m_MethodName == methodName)
				{
					EngineLoop.StopCoroutine(c);
				}
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
			{
				EngineLoop.StopCoroutine(c);
			}
		}

		public void Invoke(string methodName, float time)
		{
			m_Invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}

		public void CancelInvoke()
		{
			m_Invokes.Clear();
		}

		internal override void EndLife()
		{
			StopAllCoroutines();
			CancelInvoke();
			base.EndLife();
		}
	}
}
