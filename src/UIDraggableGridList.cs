/*
 * Wires a draggable grid to its panel and extra behaviours at Awake, applying the serialized
 * offset first, and fills the grid with mall goods on demand.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDraggableGridList : MonoBehaviour 
{
    [SerializeField]
    private List<MonoBehaviour> m_AttachMonoList;
    [SerializeField]
    private UIDraggablePanel    m_DragPanel;
    [SerializeField]
    private UIDraggableGrid     m_DragGrid;
    [SerializeField]
    private Vector3             m_Shifting = Vector3.zero;

    void Awake()
    {
        m_DragGrid.InitOffset(m_Shifting);
        m_DragGrid.AttachData(m_DragPanel);
        for (int i = 0; i < m_AttachMonoList.Count; i++)
        {
            m_DragGrid.AttachData(m_AttachMonoList[i]);
        }
    }

    /// <summary>
    /// Clears and refreshes the grid and resets the panel scroll before adding each good, then
    /// refreshes again to lay out the new data.
    /// </summary>
    public void InitGoods(List<LoveDance.Client.Network.Mall.MallGood> giftList)
    {
        m_DragGrid.ClearData();
        m_DragGrid.RefreshGrid();
        m_DragPanel.ResetPosition();

        for (int i = 0; i < giftList.Count; i++)
        {
            m_DragGrid.AddData(giftList[i]);
        }

        m_DragGrid.RefreshGrid();
    }

    public void RefreshState()
    {
        m_DragGrid.RefreshGrid();
    }
}
