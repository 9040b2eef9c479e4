// Stand-in for NGUI's UIDragPanelContents: marks an object whose drags scroll a draggable panel.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	/// <summary>With no panel given, the draggable panel it sits under.</summary>
	void Start()
	{
		if (draggablePanel == null) draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
	}
}
