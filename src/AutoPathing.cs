/*
 * Shows a label with the given text by activating its own GameObject, and hides it by deactivating
 * that object.
 */
using UnityEngine;

public class AutoPathing : MonoBehaviour
{
	[SerializeField]
	private UILabel m_ContentLabel;

	[SerializeField]
	private BoxCollider m_Blocking;

	public void SetContent(string des)
	{
		gameObject.SetActive(true);
		m_ContentLabel.text = des;
	}

	public void HideUIView()
	{
		gameObject.SetActive(false);
	}
}
