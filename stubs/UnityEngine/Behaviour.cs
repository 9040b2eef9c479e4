// Stand-in for Unity's UnityEngine.Behaviour: a component that can be enabled and disabled, with
// OnEnable/OnDisable as it becomes active and enabled or stops being so.
using System;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		[NonSerialized]
		internal bool m_OnEnableCalled;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				if (m_GameObject != null && !m_Destroyed)
				{
					RefreshLifeCycle(m_GameObject.activeInHierarchy);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; }
		}

		internal override void RefreshLifeCycle(bool active)
		{
			base.RefreshLifeCycle(active);
			if (m_Destroyed || m_GameObject == null || !m_GameObject.m_IsLive)
			{
				return;
			}
			bool shouldRun = active && m_Enabled;
			if (shouldRun && !m_OnEnableCalled)
			{
				m_OnEnableCalled = true;
				if (this is MonoBehaviour)
				{
					EngineLoop.CallMessage(this, "OnEnable", null);
				}
			}
			else if (!shouldRun && m_OnEnableCalled)
			{
				m_OnEnableCalled = false;
				if (this is MonoBehaviour)
				{
					EngineLoop.CallMessage(this, "OnDisable", null);
				}
			}
			if (!active && this is MonoBehaviour)
			{
				// Unity stops an object's coroutines when the object goes inactive.
				((MonoBehaviour)this).StopAllCoroutines();
			}
		}
	}
}
