/*
 * Wraps the draggable grid that lists child titles. Awake sets the grid offset and attaches the
 * controller and then the drag panel; ChildTitleItem reads them by index in that order. InitData
 * clears and redraws the grid, adds each title and redraws again. It resets the panel position
 * after each redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data.Title;

public class ChildTitleList : MonoBehaviour
{
    [SerializeField]
    private ChildTitleCtrl m_Control;

    [SerializeField]
    private UIDraggablePanel m_DragPanel;

    [SerializeField]
    private UIDraggableGrid m_DragGrid;

    [SerializeField]
    private Vector3 m_ShiftOffset = Vector3.zero;


    void Awake()
    {
        m_DragGrid.InitOffset(m_ShiftOffset);
        m_DragGrid.AttachData(m_Control);
        m_DragGrid.AttachData(m_DragPanel);
    }
    public void InitData(List<CChildTitleInfo> datas)
    {
        m_DragGrid.ClearData();
        m_DragGrid.RefreshGrid();
        m_DragPanel.ResetPosition();

        _AddData(datas);

        m_DragGrid.RefreshGrid();
        m_DragPanel.ResetPosition();
    }

    private void _AddData(List<CChildTitleInfo> datas)
    {
        if (datas!=null)
        {
            for (int i = 0; i < datas.Count;i++ )
            {
                m_DragGrid.AddData(datas[i]);
            }
        }
    }
}
