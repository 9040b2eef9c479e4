/*
 * Fills the scrolling server list from pooled rows. Each call resets the pool and takes one row
 * per entry. It marks the row matching the chosen id, rebinds each row to its entry, and then
 * resets the panel's scroll position.
 */
using UnityEngine;
using System.Collections.Generic;

using LoveDance.Client.Common;
using LoveDance.Client.Logic;

public class ServerInfoList : MonoBehaviour
{
    [SerializeField]
    private UIDraggablePanel m_ParentPanel = null;
    [SerializeField]
    private UISimpleGrid m_ItemsGrid = null;
    [SerializeField]
    private GameObject m_Preb = null;
    [SerializeField]
    private ServerInfoCtrl m_Control;

    private DragpanelItemCache<ServerInfoItem> m_ItemCache;

    public void InitItemList(List<CParserServerInfo.ServerInfo> itemList, int chooseServerId)
    {
        // The cache is created on the first fill and reused afterwards.
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<ServerInfoItem>(m_Preb, m_ItemsGrid);
        }
        // Frees the rows from the previous fill so they can be occupied again.
        m_ItemCache.ResetCache();

        for (int i = 0; i < itemList.Count; i++)
        {
            ServerInfoItem item = m_ItemCache.OccupyItem();
            // Pooled rows keep their controller binding, so InitItem runs once per row.
            if (!item.HasInit())
            {
                item.InitItem(m_Control, m_ParentPanel);
            }
            // Only the row whose id equals chooseServerId shows the check mark.
            item.IsSelect = itemList[i].m_ServerId == chooseServerId ? true : false;
            if (item != null)
            {
                item.Init(itemList[i]);
            }
        }

        // Resets the scroll after all rows are placed, so the list opens at its start.
        m_ParentPanel.ResetPosition();
    }
}
