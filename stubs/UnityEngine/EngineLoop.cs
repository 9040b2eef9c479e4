// The engine stand-in's frame loop (Unity's player loop): RunFrame runs one frame as Unity would —
// Start before a script's first Update, FixedUpdate once per fixed step the frame's time covers,
// Update, due Invokes, coroutines, LateUpdate, end-of-frame
// coroutines, then the destroys that are due. Messages are found by reflection, private ones too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static float s_FixedTime;

		internal static void Register(GameObject go)
		{
			s_Objects.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			// by reference: a destroyed object equals any other destroyed one, as null does
			int index = s_Objects.FindIndex(delegate(GameObject o) { return ReferenceEquals(o, go); });
			if (index >= 0)
			{
				s_Objects.RemoveAt(index);
			}
		}

		internal static GameObject[] LiveObjects()
		{
			return s_Objects.ToArray();
		}

		internal static void ScheduleDestroy(Object obj, float time)
		{
			s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, time));
		}

		/// <summary>Runs one frame of the game.</summary>
		public static void RunFrame()
		{
			Time.s_FrameCount++;
			Time.s_Time += Time.deltaTime;
			Time.s_RealTime += Time.FrameStep;

			foreach (MonoBehaviour b in Scripts())
			{
				if (Runs(b) && !b.m_Started)
				{
					b.m_Started = true;
					CallMessage(b, "Start", null);
				}
			}
			while (Time.fixedDeltaTime > 0f && s_FixedTime + Time.fixedDeltaTime <= Time.s_Time)
			{
				s_FixedTime += Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Scripts())
				{
					if (Runs(b) && b.m_Started)
					{
						CallMessage(b, "FixedUpdate", null);
					}
				}
			}
			foreach (MonoBehaviour b in Scripts())
			{
				if (Runs(b) && b.m_Started)
				{
					CallMessage(b, "Update", null);
				}
			}
			foreach (MonoBehaviour b in Scripts())
			{
				RunInvokes(b);
			}
			foreach (MonoBehaviour b in Scripts())
			{
				foreach (Coroutine c in b.m_Coroutines.ToArray())
				{
					if (!c.m_Done && !c.m_WaitEndOfFrame && Time.s_FrameCount >= c.m_ResumeFrame && Time.s_Time >= c.m_WaitUntil
						&& (c.m_WaitFor == null || c.m_WaitFor.m_Done))
					{
						c.m_WaitFor = null;
						Step(c);
					}
				}
			}
			foreach (MonoBehaviour b in Scripts())
			{
				if (Runs(b) && b.m_Started)
				{
					CallMessage(b, "LateUpdate", null);
				}
			}
			foreach (MonoBehaviour b in Scripts())
			{
				foreach (Coroutine c in b.m_Coroutines.ToArray())
				{
					if (!c.m_Done && c.m_WaitEndOfFrame)
					{
						c.m_WaitEndOfFrame = false;
						Step(c);
					}
				}
			}
			// In this stub, due destroys are carried out after the end-of-frame coroutines. Unity
			// carries them out before rendering, so before those coroutines resume.
			foreach (KeyValuePair<Object, float> p in s_PendingDestroy.ToArray())
			{
				if (p.Value <= Time.s_Time + 0.0001f)
				{
					s_PendingDestroy.Remove(p);
					if (p.Key)
					{
						p.Key.DestroyNow();
					}
				}
			}
		}

		/// <summary>Destroys every object at once: a clean scene for the next run.</summary>
		public static void Reset()
		{
			foreach (GameObject go in LiveObjects())
			{
				if (go && go.transform.parent == null)
				{
					go.DestroyNow();
				}
			}
			s_PendingDestroy.Clear();
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				foreach (Component c in go.m_Components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null)
					{
						all.Add(b);
					}
				}
			}
			return all;
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.m_Destroyed && b.m_Awoken && b.m_Enabled && b.gameObject.activeInHierarchy;
		}

		static void RunInvokes(MonoBehaviour b)
		{
			if (b.m_Destroyed || !b.gameObject.activeInHierarchy)
			{
				return;
			}
			foreach (KeyValuePair<string, float> p in b.m_Invokes.ToArray())
			{
				if (p.Value <= Time.s_Time + 0.0001f && b.m_Invokes.Remove(p))
				{
					CallMessage(b, p.Key, null);
				}
			}
		}

		// Reflection --------------------------------------------------------------------------

		internal static Type FindType(string name)
		{
			Type found;
			if (s_Types.TryGetValue(name, out found))
			{
				return found;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name, false);
				if (t != null)
				{
					found = t;
					break;
				}
				if (found == null)
				{
					try
					{
						foreach (Type ty in a.GetTypes())
						{
							if (ty.Name == name)
							{
								found = ty;
							}
						}
					}
					catch (ReflectionTypeLoadException)
					{
					}
				}
			}
			s_Types[name] = found;
			return found;
		}

		/// <summary>The method a message of this name reaches: the most derived, of any visibility.</summary>
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			MethodInfo found;
			if (s_Methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo other = null;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.GetParameters().Length > 1 || m.IsGenericMethodDefinition)
					{
						continue;
					}
					if ((m.GetParameters().Length == 1) == withArg)
					{
						found = m;
						break;
					}
					other = m;
				}
				if (found == null)
				{
					found = other;
				}
			}
			s_Methods[key] = found;
			return found;
		}

		/// <summary>Calls the named message on a script; false when it has no such method.</summary>
		internal static bool CallMessage(Component target, string name, object value)
		{
			MethodInfo m = FindMethod(target.GetType(), name, value != null);
			if (m != null && value != null && m.GetParameters().Length == 1 && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
			{
				// as Unity: a method whose parameter cannot take the value is not called with it; one
				// without parameters is
				MethodInfo plain = FindMethod(target.GetType(), name, false);
				m = plain != null && plain.GetParameters().Length == 0 ? plain : null;
			}
			if (m == null)
			{
				return false;
			}
			object[] args = null;
			if (m.GetParameters().Length == 1)
			{
				Type pt = m.GetParameters()[0].ParameterType;
				args = new object[] { value ?? (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
			}
			object result;
			try
			{
				result = m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ReportException(e.InnerException, target, name);
				return true;
			}
			IEnumerator routine = result as IEnumerator;
			MonoBehaviour b = target as MonoBehaviour;
			if (routine != null && b != null)
			{
				StartCoroutine(b, routine, name);
			}
			return true;
		}

		// Unity logs what a script throws and goes on.
		static void ReportException(Exception e, Component target, string where)
		{
			Debug.LogError(target.GetType().Name + "." + where + ": " + e);
		}

		// Coroutines -------------------------------------------------------------------------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Root = routine;
			c.m_MethodName = methodName;
			if (routine == null)
			{
				c.m_Done = true;
				return c;
			}
			c.m_Stack.Add(routine);
			owner.m_Coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutine(Coroutine c)
		{
			c.m_Done = true;
			c.m_Stack.Clear();
			if (c.m_Owner != null)
			{
				c.m_Owner.m_Coroutines.Remove(c);
			}
		}

		/// <summary>Runs a coroutine up to its next yield, into nested enumerators as they come.</summary>
		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				if (c.m_Stack.Count == 0)
				{
					StopCoroutine(c);
					return;
				}
				IEnumerator top = c.m_Stack[c.m_Stack.Count - 1];
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					ReportException(e, c.m_Owner, c.m_MethodName ?? "coroutine");
					StopCoroutine(c);
					return;
				}
				if (c.m_Done)
				{
					return;
				}
				if (!moved)
				{
					c.m_Stack.RemoveAt(c.m_Stack.Count - 1);
					continue;
				}
				object yielded = top.Current;
				c.m_ResumeFrame = Time.s_FrameCount + 1;
				if (yielded is WaitForSeconds)
				{
					c.m_WaitUntil = Time.s_Time + ((WaitForSeconds)yielded).m_Seconds;
					return;
				}
				if (yielded is WaitForEndOfFrame)
				{
					c.m_WaitEndOfFrame = true;
					return;
				}
				if (yielded is Coroutine)
				{
					c.m_WaitFor = (Coroutine)yielded;
					return;
				}
				if (yielded is IEnumerator)
				{
					c.m_Stack.Add((IEnumerator)yielded);
					continue;
				}
				return;
			}
		}
	}
}
