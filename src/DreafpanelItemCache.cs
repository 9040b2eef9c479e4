/*
 * Shows a data list as pooled item views in a draggable panel. RefreshGrid or Init builds the item
 * cache from the serialized prefab. Each list entry then takes an item from the cache, which is
 * given the main controller with the grid, then its data object, then a refresh call. GoTo and
 * ResetPosition only move the panel. DragablePanelItemBase is the abstract type those items derive
 * from.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 拖动UIPanel + UISimpleGrid + ListItem
/// </summary>
public class DraggablePanelImp : MonoBehaviour
{
    [SerializeField]
    UISimpleGrid m_SimpleGrid;
    [SerializeField]
    UIDraggablePanel m_DraggablePanel;
    [SerializeField]
    DragablePanelItemBase m_ItemPrefab;
    [SerializeField]
    Vector3 m_Offset = Vector3.zero;

    IList m_InfoList;
    object m_MainCtrl;
    /// <summary>
    /// Created on the first RefreshGrid or Init with a non-null prefab and reset on later calls, so
    /// pooled items are reused rather than rebuilt.
    /// </summary>
    DragpanelItemCache<DragablePanelItemBase> m_ItemCache;

    public UISimpleGrid SimpleGrid
    {
        get { return m_SimpleGrid; }
    }

    public UIDraggablePanel DraggablePanel
    {
        get { return m_DraggablePanel; }
    }

    public void RefreshGrid(IList infoList, object mainCtrl)
    {
        m_InfoList = infoList;
        m_MainCtrl = mainCtrl;

        // When m_ItemPrefab is null nothing is built, though the list and controller are still
        // stored.
        if (m_ItemPrefab != null)
        {
            if (m_ItemCache == null)
            {
                m_ItemCache = new DragpanelItemCache<DragablePanelItemBase>(m_ItemPrefab.gameObject, m_SimpleGrid, m_Offset, m_DraggablePanel);
            }
            else
            {
                m_ItemCache.ResetCache();
            }

            OnInfoRefresh();

            if (m_DraggablePanel != null)
            {
                // After filling, the panel goes back to its start position, so a new list does not
                // open scrolled.
                m_DraggablePanel.ResetPosition();
            }
        }
    }

    public void GoTo(int index)
    {
        // Defaults to updating bounds and snapping back at once.
        GoTo(index, true, true);
    }

    public void GoTo(int index, bool updateBounds, bool instant)
    {
        if (m_DraggablePanel != null && m_SimpleGrid != null)
        {
            // The panel moves by the negative of the grid offset for index to bring that cell into
            // view. RestrictWithinBounds then pulls it back if the target lies past the content
            // edge.
            m_DraggablePanel.MoveRelative(-m_SimpleGrid.GetOffset(index), updateBounds);
            m_DraggablePanel.RestrictWithinBounds(instant);
        }
    }

    public void ResetPosition()
    {
        if (m_DraggablePanel != null)
        {
            m_DraggablePanel.ResetPosition();
        }
    }

    /// <summary>
    /// 初始化控制器参数
    /// </summary>
    public void Init(object mainCtrl)
    {
        m_MainCtrl = mainCtrl;
        if (m_ItemPrefab != null)
        {
            if (m_ItemCache == null)
            {
                m_ItemCache = new DragpanelItemCache<DragablePanelItemBase>(m_ItemPrefab.gameObject, m_SimpleGrid, m_Offset, m_DraggablePanel);
            }
            else
            {
                m_ItemCache.ResetCache();
            }
        }
    }

    /// <summary>
    /// 外部传入控件列表。
    /// </summary>
    public IEnumerator AddItemList(IList infoList)
    {
        // Needs m_ItemCache to exist, so Init or RefreshGrid must run first, and unlike them no
        // ResetCache is called here. All items are filled before the single yield, so the work
        // happens in the coroutine's first step. A null list ends it without yielding.
        if (infoList != null)
        {
            m_InfoList = infoList;
            DragablePanelItemBase itemBase = null;
            for (int i = 0; i < infoList.Count; i++)
            {
                itemBase = m_ItemCache.OccupyItem();
                if (itemBase == null)
                {
                    // An item the cache cannot supply is skipped, so the view can hold fewer items
                    // than the list has entries.
                    continue;
                }
                itemBase.SetItemCtrl(m_MainCtrl, m_SimpleGrid);
                itemBase.InitItem(infoList[i]);
                itemBase.RefreshItem();
            }
            yield return null;
        }
    }

    private void OnInfoRefresh()
    {
        if (m_InfoList != null)
        {
            // 刷新列表
            DragablePanelItemBase theItem = null;

            for (int i = 0; i < m_InfoList.Count; i++)
            {
                theItem = m_ItemCache.OccupyItem();
                if (theItem == null)
                {
                    continue;
                }
                theItem.SetItemCtrl(m_MainCtrl, m_SimpleGrid);
                theItem.InitItem(m_InfoList[i]);
                theItem.RefreshItem();
            }
        }
    }
}

/// <summary>
/// The host calls SetItemCtrl, then InitItem with one list entry, then RefreshItem.
/// </summary>
public abstract class DragablePanelItemBase : DragpanelItem, IUIItemRefresh
{
    #region IUIItem

    public abstract void RefreshItem();

    #endregion

    #region IUIItemInit

    /// <summary>
    /// Holds the entry given to InitItem for subclasses to read in RefreshItem.
    /// </summary>
    protected object m_ItemUIData = null;

    public abstract void SetItemCtrl(object ctrl, UISimpleGrid grid);

    public virtual void InitItem(object data)
    {
        m_ItemUIData = data;
    }
    #endregion
}
