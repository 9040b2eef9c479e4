/*
 * Each frame, shows one object and hides another depending on whether this object's world position
 * lies inside a rectangle. The rectangle is given by top-left and bottom-right corners set through
 * InitItem.
 */
using UnityEngine;

public class DragablePanelItemShow : MonoBehaviour 
{
	[SerializeField] private GameObject m_ShowGameObject;
	[SerializeField] private GameObject m_HideGameObject;

	private Transform m_Trans;
	
	private Vector3 m_ShowTL = Vector3.zero;
	private Vector3 m_ShowBR = Vector3.zero;
	
	public Transform TransShowGameObject
	{
		get { return (m_ShowGameObject == null) ? null : m_ShowGameObject.transform; }
	}

	public GameObject ShowGameObject
	{
		set { m_ShowGameObject = value; }
	}
	
	public void InitItem(Vector3 showTL, Vector3 showBR)
	{
		m_Trans = transform;
		m_ShowTL = showTL;
		m_ShowBR = showBR;
	}

	public void InitItem(Transform dockTL, Transform dockBR)
	{
		m_Trans = transform;
		if (dockTL != null)
			m_ShowTL = dockTL.position;
		if (dockBR != null)
			m_ShowBR = dockBR.position;
	}

	/// <summary>
	/// 每帧执行
	/// </summary>
	private void Update () 
	{
		if (m_ShowGameObject == null)
			return;

		// Nothing happens until InitItem has set m_Trans.
		if (m_Trans == null)
			return;

		// The bounds are inclusive, and y increases upward. For example, with TL (0,10) and BR
		// (10,0), a position of (5,5) shows the object and (11,5) hides it.
		if ((m_Trans.position.x >= m_ShowTL.x) && (m_Trans.position.x <= m_ShowBR.x) && 
		    (m_Trans.position.y >= m_ShowBR.y) && (m_Trans.position.y <= m_ShowTL.y))
		{
			m_ShowGameObject.SetActive(true);
			if (m_HideGameObject != null)
				m_HideGameObject.SetActive(false);
		}
		else
		{
			m_ShowGameObject.SetActive(false);
			if (m_HideGameObject != null)
				m_HideGameObject.SetActive(true);
		}
	}
}
