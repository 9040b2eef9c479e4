// Stand-in for Unity's UnityEngine.GameObject: components, activation with the life cycle calls
// Unity makes, tag and layer, Find, and SendMessage by reflection.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		readonly Transform m_Transform;
		bool m_ActiveSelf = true;
		// A scene object lives (gets Awake, Update...); a prefab loaded by Resources does not.
		internal bool m_IsLive;
		public int layer;
		public string tag = "Untagged";

		public GameObject()
			: this("New Game Object")
		{
		}

		public GameObject(string name)
			: this(name, true)
		{
		}

		internal GameObject(string name, bool live)
		{
			this.name = name;
			m_Transform = new Transform();
			AttachQuiet(m_Transform);
			if (live)
			{
				m_IsLive = true;
				EngineLoop.Register(this);
			}
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!m_ActiveSelf)
				{
					return false;
				}
				Transform parent = m_Transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			m_ActiveSelf = value;
			RefreshLifeCycle();
		}

		internal void SetActiveSelfQuiet(bool value)
		{
			m_ActiveSelf = value;
		}

		// The shortcuts Unity gives to an object's parts.
		public Renderer renderer
		{
			get { return this.GetComponent<Renderer>(); }
		}

		public Camera camera
		{
			get { return this.GetComponent<Camera>(); }
		}

		public Animation animation
		{
			get { return this.GetComponent<Animation>(); }
		}

		/// <summary>A plain object with a mesh renderer and, but for a plane or quad, a collider.</summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>();
			// Unity gives each primitive a collider of its own shape: a sphere gets a
			// SphereCollider, a capsule a CapsuleCollider and a plane a MeshCollider. In this stub
			// every type but Plane gets a BoxCollider, and a plane gets none.
			if (type != PrimitiveType.Plane)
			{
				go.AddComponent<BoxCollider>();
			}
			return go;
		}

		// Life cycle ------------------------------------------------------------------------

		/// <summary>Makes a prefab copy a scene object: it and its children start living.</summary>
		internal void BecomeLive()
		{
			MarkLive();
			RefreshLifeCycle();
		}

		void MarkLive()
		{
			if (!m_IsLive)
			{
				m_IsLive = true;
				EngineLoop.Register(this);
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				child.gameObject.MarkLive();
			}
		}

		/// <summary>
		/// Brings this object and its children to the state their activation calls for: Awake when
		/// a component first lives on an active object, OnEnable/OnDisable as it becomes active and
		/// enabled or stops being so.
		/// </summary>
		internal void RefreshLifeCycle()
		{
			if (!m_IsLive || m_Destroyed)
			{
				return;
			}
			bool active = activeInHierarchy;
			foreach (Component c in m_Components.ToArray())
			{
				if (!c.m_Destroyed && c.gameObject == this)
				{
					c.RefreshLifeCycle(active);
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.gameObject.RefreshLifeCycle();
			}
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed)
			{
				return;
			}
			DisableTree();
			DestroyTree();
			if (m_Transform.parent != null)
			{
				m_Transform.parent.m_Children.Remove(m_Transform);
			}
		}

		void DisableTree()
		{
			foreach (Component c in m_Components.ToArray())
			{
				c.RefreshLifeCycle(false);
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.gameObject.DisableTree();
			}
		}

		void DestroyTree()
		{
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.gameObject.DestroyTree();
			}
			foreach (Component c in m_Components.ToArray())
			{
				c.EndLife();
			}
			m_Destroyed = true;
			EngineLoop.Unregister(this);
		}

		// Components ----------------------------------------------------------------------------

		internal void AttachQuiet(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(req.m_Type0) == null)
				{
					AddComponent(req.m_Type0);
				}
			}
			Component c = (Component)CreateBlank(componentType);
			AttachQuiet(c);
			if (m_IsLive)
			{
				c.RefreshLifeCycle(activeInHierarchy);
			}
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(string className)
		{
			return AddComponent(EngineLoop.FindType(className));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && c.GetType().Name == type)
				{
					return c;
				}
			}
			return null;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return Array.ConvertAll(GetComponents(typeof(T)), delegate(Component c) { return (T)c; });
		}

		public Component GetComponentInChildren(Type type)
		{
			Component[] all = GetComponentsInChildren(type, false);
			return all.Length > 0 ? all[0] : null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return (T)GetComponentInChildren(typeof(T));
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(type, includeInactive, found);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), delegate(Component c) { return (T)c; });
		}

		void CollectInChildren(Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			found.AddRange(GetComponents(type));
			foreach (Transform child in m_Transform.m_Children)
			{
				child.gameObject.CollectInChildren(type, includeInactive, found);
			}
		}

		/// <summary>
		/// This stub also searches inactive objects, while Unity's GetComponentInParent returns
		/// components only from active objects.
		/// </summary>
		public Component GetComponentInParent(Type type)
		{
			for (Transform t = m_Transform; t != null; t = t.parent)
			{
				Component c = t.gameObject.GetComponent(type);
				if (c != null)
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponentInParent<T>() where T : Component
		{
			return (T)GetComponentInParent(typeof(T));
		}

		// Messages ----------------------------------------------------------------------------

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>Calls the named method on each script of this object; true when one had it.</summary>
		bool Deliver(string methodName, object value)
		{
			if (m_Destroyed || !activeInHierarchy)
			{
				return false;
			}
			bool received = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_Destroyed)
				{
					received |= EngineLoop.CallMessage(c, methodName, value);
				}
			}
			return received;
		}

		// Searches ----------------------------------------------------------------------------

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject go in EngineLoop.LiveObjects())
				{
					if (go.transform.parent == null && go.name == rootName && go.activeInHierarchy)
					{
						if (slash < 0)
						{
							return go;
						}
						Transform t = go.transform.Find(path.Substring(slash + 1));
						if (t != null && t.gameObject.activeInHierarchy)
						{
							return t.gameObject;
						}
					}
				}
				return null;
			}
			foreach (GameObject go in EngineLoop.LiveObjects())
			{
				if (go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}
	}
}
