/*
 * Shows one indicator widget per page and colors the current page differently, reusing pooled
 * copies of a template widget. A rebuild happens only when the total page count changes:
 * ResetCache hides every cached widget and zeroes the usage count, then Occupy runs once per page.
 * Occupy reactivates cached widgets in list order and clones the template under this transform
 * once the cache runs out. Every call then recolors the first totalPage widgets.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// 明星秀页码
/// </summary>
public class StarShowPage : MonoBehaviour, IUpdatePageHandler
{
    [SerializeField]
    private UIPivotGrid m_Grid;
    [SerializeField]
    private UIWidget m_PagePrefab;
    [SerializeField]
    private Color m_CurColor = Color.white;
    [SerializeField]
    private Color m_OtherColor = Color.white;
    private List<UIWidget> m_CacheList;
    /// <summary>
    /// Number of pooled widgets handed out since the last ResetCache; Occupy reuses
    /// m_CacheList[m_OccupyCount] next.
    /// </summary>
    private int m_OccupyCount;
    /// <summary>
    /// Starts at 0, so a first call reporting zero pages skips the rebuild.
    /// </summary>
    private int m_TotalPage;

    /// <summary>
    /// 页数回调
    /// </summary>
    /// <param name="curPage"></param>
    public void OnUpdatePage(int curPage, int totalPage)
    {
        if (totalPage != m_TotalPage)
        {
            this.ResetCache();
            for (int i = 0; i < totalPage; i++)
            {
                this.Occupy();
            }
            if (m_Grid != null)
            {
                m_Grid.Reposition();   
            }
            m_TotalPage = totalPage;
        }
        UIWidget curWidget = null;
        if (m_CacheList != null)
        {
            // Bounds the loop by the pool size in case fewer widgets exist than pages. Example:
            // totalPage 5 and curPage 2 color index 2 with m_CurColor and indices 0, 1, 3 and 4
            // with m_OtherColor.
            int iMax = totalPage < m_CacheList.Count ? totalPage : m_CacheList.Count;
            for (int i = 0; i < iMax; i++)
            {
                curWidget = m_CacheList[i];
                if (curWidget != null)
                {
                    curWidget.color = i == curPage ? m_CurColor : m_OtherColor;
                    if (!curWidget.isActiveAndEnabled)
                    {
                        UIUtils.SetActive(curWidget, true);
                    }
                }
            }
        }
    }

    public void ResetCache()
    {
        m_OccupyCount = 0;
        // count is always 0 here, so the loop hides every cached widget.
        int count = m_OccupyCount;
        if (m_CacheList != null)
        {
            for (int i = count; i < m_CacheList.Count; i++)
            {
                if (m_CacheList[i] != null)
                {
                    m_CacheList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    private UIWidget Occupy()
    {
        UIWidget curWidget = null;
        if (m_CacheList == null)
        {
            m_CacheList = new List<UIWidget>();
        }
        int count = m_CacheList.Count;
        // Cached widgets are reused in order before any new clone is made.
        if (m_OccupyCount < count)
        {
            curWidget = m_CacheList[m_OccupyCount];
            curWidget.gameObject.SetActive(true);
            m_OccupyCount++;
        }
        else if (m_PagePrefab != null)
        {
            // The clone starts at the template's world transform; AddItemToParent then reparents
            // it and copies the template's local values.
            GameObject item = GameObject.Instantiate(m_PagePrefab.gameObject, m_PagePrefab.transform.position, m_PagePrefab.transform.rotation) as GameObject;
            if (item != null)
            {
                curWidget = item.GetComponent<UIWidget>();
                if (curWidget != null)
                {
                    m_CacheList.Add(curWidget);
                    AddItemToParent(item);
                    m_OccupyCount++;
                    GlobalFunc.SetFont(curWidget.gameObject);
                }
                else
                {
                    // A clone without a UIWidget is destroyed and not counted, so Occupy returns
                    // null for it.
                    GameObject.Destroy(item);
                }
            }
        }
        else
        {
            Debug.LogError("StarShowPage.Occupy m_PagePrefab can not be null");
        }
        return curWidget;
    }

    private void AddItemToParent(GameObject go)
    {
        if (go != null)
        {
            // Assigning parent keeps the world transform, which is why the template's local scale,
            // position and rotation are copied afterward.
            go.transform.parent = this.transform;
            if (m_PagePrefab != null)
            {
                go.transform.localScale = m_PagePrefab.transform.localScale;
                go.transform.localPosition = m_PagePrefab.transform.localPosition;
                go.transform.localRotation = m_PagePrefab.transform.localRotation;
            }
        }
    }
}
