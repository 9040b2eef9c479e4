/*
 * Wraps the draggable grid that lists one tab's titles. Awake attaches the control and then the
 * panel, the order UITitleItem.OnCellCreate reads them in, and InitData replaces the rows.
 */
using LoveDance.Client.Common;
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Logic.Title;

public class UITitle_TitleList : MonoBehaviour
{
    [SerializeField]
    private UITitleCtrl m_Control;

    [SerializeField]
    private UIDraggablePanel m_DragPanel;

    [SerializeField]
    private UIDraggableGrid m_DragGrid;

    [SerializeField]
    private Vector3 m_ShiftOffset = Vector3.zero;

    #region ImpletementUnityFunc
    void Awake()
    {
        m_DragGrid.InitOffset(m_ShiftOffset);
        m_DragGrid.AttachData(m_Control);
        m_DragGrid.AttachData(m_DragPanel);
    }
    #endregion

    public void InitData(List<CTitleInfo> datas)
    {
        // Clears, refreshes and resets before adding, so old rows go away even when datas is null;
        // the refresh and reset repeat after adding to lay out the new rows.
        m_DragGrid.ClearData();
        m_DragGrid.RefreshGrid();
        m_DragPanel.ResetPosition();
        AddData(datas);
        m_DragGrid.RefreshGrid();
        m_DragPanel.ResetPosition();
    }
 
    private void AddData(List<CTitleInfo> datas)
    {
        if (datas != null)
        {
            for (int i = 0; i < datas.Count; ++i)
            {
                m_DragGrid.AddData(datas[i]);
            }
        }
    }
}
