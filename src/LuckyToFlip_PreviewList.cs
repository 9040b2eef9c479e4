/*
 * Holds serialized references for a draggable preview list. Its Unity callbacks and OnCreated have
 * empty bodies.
 */
using UnityEngine;

public class LuckyToFlip_PreviewList : MonoBehaviour
{
  [SerializeField]
  UIDraggablePanel m_DragPanel;
  [SerializeField]
  UISimpleGrid m_DragGrid;
  [SerializeField]
  GameObject m_Prefab;
  [SerializeField]
  Vector3 m_ShiftOffset = Vector3.zero;

  void OnCreated()
  {
  }

	void Start()
  {
	}
	
	void Update()
  {
	}
}
