// Stand-in for Unity's UnityEngine.Object: names, identity, destruction (== null once destroyed, as
// in Unity), Instantiate (copies a GameObject tree, pointing references inside it at the copies) and
// the object searches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Instantiate copies in two passes: CloneTree makes every object and blank component and maps
	/// each original to its copy, then the fields are copied, so references into the tree land on
	/// the copies; the clone goes live after both.
	/// </summary>
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (ReferenceEquals(o, null) && other != null)
			{
				return false;
			}
			return this == o;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		// Destruction -------------------------------------------------------------------------

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			EngineLoop.ScheduleDestroy(obj, Time.time + t);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DestroyImmediate(Object obj)
		{
			DestroyImmediate(obj, false);
		}

		/// <summary>
		/// allowDestroyingAssets is ignored and anything is destroyed here, while Unity refuses to
		/// destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj))
			{
				return;
			}
			obj.DestroyNow();
		}

		/// <summary>Ends the object's life: overridden by GameObject and Component.</summary>
		internal virtual void DestroyNow()
		{
			m_Destroyed = true;
		}

		// There is one scene here and no other is loaded, so nothing is unloaded.
		public static void DontDestroyOnLoad(Object target)
		{
		}

		// Searches ----------------------------------------------------------------------------

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineLoop.LiveObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsAssignableFrom(typeof(GameObject)))
				{
					found.Add(go);
				}
				foreach (Component c in go.m_Components)
				{
					if (type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			// An array of the asked type, as Unity gives it: callers cast it to that type's array.
			Object[] typed = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(typed);
			return typed;
		}

		// Instantiate ------------------------------------------------------------------------

		public static Object Instantiate(Object original)
		{
			if (IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if (srcComp != null)
			{
				srcGo = srcComp.gameObject;
			}
			if (srcGo == null)
			{
				// An asset (texture, material...): a shallow copy with the "(Clone)" name.
				Object copy = (Object)CreateBlank(original.GetType());
				CopySerializedFields(original, copy, new Dictionary<Object, Object>(), original.GetType());
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(srcGo, null, map, pairs);
			root.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				CopySerializedFields(p.Key, p.Value, map, typeof(Component));
			}
			root.BecomeLive();

			if (srcComp != null)
			{
				return map[srcComp];
			}
			return root;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : (copy is Component ? ((Component)copy).transform : null);
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject dst = new GameObject(src.name, false);
			dst.layer = src.layer;
			dst.tag = src.tag;
			dst.SetActiveSelfQuiet(src.activeSelf);
			map[src] = dst;
			map[src.transform] = dst.transform;
			pairs.Add(new KeyValuePair<Component, Component>(src.transform, dst.transform));
			if (parent != null)
			{
				dst.transform.SetParentQuiet(parent);
			}
			foreach (Component c in src.m_Components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component copy = (Component)CreateBlank(c.GetType());
				dst.AttachQuiet(copy);
				map[c] = copy;
				pairs.Add(new KeyValuePair<Component, Component>(c, copy));
			}
			foreach (Transform child in src.transform.m_Children)
			{
				CloneTree(child.gameObject, dst.transform, map, pairs);
			}
			return dst;
		}

		internal static object CreateBlank(Type type)
		{
			return Activator.CreateInstance(type, true);
		}

		/// <summary>What Unity serializes: public or [SerializeField] instance fields, not [NonSerialized].</summary>
		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
			{
				return false;
			}
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type, Type stopAt)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// The stand-ins' own state (widget text, tween values...) is copied whole, as a
					// prefab would hold it; the game's fields only where Unity serializes them.
					if (engine ? !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized : IsSerialized(f))
					{
						yield return f;
					}
				}
				if (t == stopAt)
				{
					yield break;
				}
			}
		}

		static void CopySerializedFields(object src, object dst, Dictionary<Object, Object> map, Type stopAt)
		{
			foreach (FieldInfo f in SerializedFields(src.GetType(), stopAt))
			{
				// The object's identity, its place in the tree and its life stay the copy's own.
				if (f.DeclaringType == typeof(Object) || f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(MonoBehaviour)
					|| (f.DeclaringType == typeof(Transform) && f.Name == "m_Parent"))
				{
					continue;
				}
				object value = CopyValue(f.GetValue(src), map);
				if (value != s_Skip)
				{
					f.SetValue(dst, value);
				}
			}
		}

		// Marks a value Unity would not serialize: the copy keeps what its constructor gave it.
		static readonly object s_Skip = new object();

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			// A null field stays null in the copy, while Unity's serializer, which keeps no null
			// for a field of a serializable class, gives its clone a new instance.
			if (value == null)
			{
				return null;
			}
			Object o = value as Object;
			if (o != null)
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Type type = value.GetType();
			if (value is Delegate)
			{
				return s_Skip;
			}
			if (type.IsPrimitive || type.IsEnum || value is string)
			{
				return value;
			}
			if (type.IsArray)
			{
				Array a = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object v = CopyValue(a.GetValue(i), map);
					copy.SetValue(v == s_Skip ? null : v, i);
				}
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					object v = CopyValue(item, map);
					list.Add(v == s_Skip ? null : v);
				}
				return list;
			}
			// Every struct is copied whole here; Unity copies only its own structs and
			// [Serializable] ones, leaving other struct fields as the clone's constructor made
			// them.
			if (type.IsValueType)
			{
				return value;
			}
			if (!type.IsSerializable)
			{
				return s_Skip;
			}
			object inner = CreateBlank(type);
			CopySerializedFields(value, inner, map, typeof(object));
			return inner;
		}
	}
}
