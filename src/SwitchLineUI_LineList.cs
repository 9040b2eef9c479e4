/*
 * Rebuilds the line rows from SwitchLineData. The item cache is created on first use and reset,
 * then asked for one row per server entry. Each row is wired to the controller and filled with its
 * info, and afterward the panel's scroll position is reset.
 */
using UnityEngine;
using LoveDance.Client.Network.SwitchLine;
using LoveDance.Client.Logic.SwitchLine;

/// <summary>
/// 自定义线路列表类
/// </summary>
public class SwitchLineUI_LineList : MonoBehaviour
{
    [SerializeField]
    SwitchLineUI_Controle m_Control;
    [SerializeField]
    UIDraggablePanel m_ParentPanel;
    [SerializeField]
    UISimpleGrid m_LineGrid;
    [SerializeField]
    GameObject m_Preb;
    private DragpanelItemCache<SwitchLineUI_LineItem> m_ItemCache;

    public void InitLineList()
    {
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<SwitchLineUI_LineItem>(m_Preb, m_LineGrid);
        }
        m_ItemCache.ResetCache();
        for (int i = 0; i < SwitchLineData.GetGameServerList().Count; i++)
        {
            // A null row is skipped, which leaves that server entry off the list.
            SwitchLineUI_LineItem sItem = m_ItemCache.OccupyItem();
            if (sItem != null)
            {
                sItem.m_EventReciv = m_Control;
                sItem.SetLineInfo(SwitchLineData.GetGameServerList()[i]);
            }
           
        }
        m_ParentPanel.ResetPosition();
    }
}
