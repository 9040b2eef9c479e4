// Stand-in for Unity's UnityEngine.Component: a part of a GameObject, with the shortcuts Unity
// gives it to its object's parts and messages.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return m_GameObject.transform; }
		}

		public override string name
		{
			get { return m_GameObject != null ? m_GameObject.name : base.name; }
			set
			{
				if (m_GameObject != null)
				{
					m_GameObject.name = value;
				}
				else
				{
					base.name = value;
				}
			}
		}

		// The shortcuts Unity gives to an object's parts.
		public Renderer renderer
		{
			get { return m_GameObject.GetComponent<Renderer>(); }
		}

		public Collider collider
		{
			get { return m_GameObject.GetComponent<Collider>(); }
		}

		public Rigidbody rigidbody
		{
			get { return m_GameObject.GetComponent<Rigidbody>(); }
		}

		public Camera camera
		{
			get { return m_GameObject.GetComponent<Camera>(); }
		}

		public ParticleEmitter particleEmitter
		{
			get { return m_GameObject.GetComponent<ParticleEmitter>(); }
		}

		// Life cycle: Awake once, when the component first lives on an active object.
		internal virtual void RefreshLifeCycle(bool active)
		{
			if (active && !m_Awoken && m_GameObject.m_IsLive)
			{
				m_Awoken = true;
				if (this is MonoBehaviour)
				{
					EngineLoop.CallMessage(this, "Awake", null);
				}
			}
		}

		/// <summary>OnDestroy (for a component that woke) and the end of its life.</summary>
		internal virtual void EndLife()
		{
			if (m_Destroyed)
			{
				return;
			}
			if (m_Awoken && this is MonoBehaviour)
			{
				EngineLoop.CallMessage(this, "OnDestroy", null);
			}
			m_Destroyed = true;
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed)
			{
				return;
			}
			// In this stub, destroying a Transform destroys its whole object. Unity refuses to
			// destroy a Transform and logs an error instead.
			if (this is Transform)
			{
				m_GameObject.DestroyNow();
				return;
			}
			RefreshLifeCycle(false);
			EndLife();
			m_GameObject.m_Components.Remove(this);
		}

		public Component GetComponent(Type type)
		{
			return m_GameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return m_GameObject.GetComponent<T>();
		}

		public Component GetComponent(string type)
		{
			return m_GameObject.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return m_GameObject.GetComponents<T>();
		}

		public Component GetComponentInChildren(Type type)
		{
			return m_GameObject.GetComponentInChildren(type);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentInChildren<T>();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return m_GameObject.GetComponentsInChildren(type, false);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return m_GameObject.GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return m_GameObject.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>() where T : Component
		{
			return m_GameObject.GetComponentInParent<T>();
		}

		public void SendMessage(string methodName)
		{
			m_GameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			m_GameObject.SendMessage(methodName, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			m_GameObject.SendMessage(methodName, value, options);
		}
	}
}
