/*
 * Drives the paged list of dance-group applications. It owns one DividePagUseCases, which every
 * DanceApplyUnit cell reads and moves through the public properties. The first ShowGrid call
 * builds the overlapped grid at the given page. Later calls resync the grid to the current data
 * and clamp the page into range. Cells start Loading as a coroutine to flash a spinner and an
 * input-blocking collider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Network.DanceGroup;
using LoveDance.Client.Common;

/// <summary>
/// 舞团申请界面的管理脚本
/// </summary>
public class DanceApplyGrid : MonoBehaviour
{
    [SerializeField]
    UIOverlappedGrid m_OverlappedGrid;

    [SerializeField]
    MyDanceGroupUI_Manage_Application m_DanceApplication;

    [SerializeField]
    int m_ItemCount;

    [SerializeField]
    float m_FlashTime = 0.2f;

    [SerializeField]
    UISprite m_LoadingAni;

    [SerializeField]
    BoxCollider m_LoadingBlock;

    /// <summary>
    /// Set by the first ShowGrid call so InitGrid runs only once; every later call takes the
    /// refresh path.
    /// </summary>
    bool hasInitGrid = false;

    /// <summary>
    /// Guards Loading: a run started while another is still waiting ends at once instead of
    /// stacking a second flash.
    /// </summary>
    bool m_Loading = false;

    DividePagUseCases m_DanceUseCases = new DividePagUseCases();

    public int ItemCount
    {
        get { return m_ItemCount; }
    }

    public MyDanceGroupUI_Manage_Application DanceApplication
    {
        get { return m_DanceApplication; }
    }

    public DividePagUseCases DanceUseCases
    {
        get { return m_DanceUseCases; }
    }

    void Awake()
    {
        // Page size is clamped to at least 1 because DividePagUseCases divides by it when counting
        // pages.
        if (m_ItemCount < 1)
        {
            m_ItemCount = 1;
        }
        m_DanceUseCases.SetPageItemsMaxNum(m_ItemCount);
    }

    #region 对外接口

    public IEnumerator Loading()
    {
        if (!m_Loading)
        {
            m_Loading = true;
            m_LoadingAni.gameObject.SetActive(true);
            m_LoadingBlock.gameObject.SetActive(true);
            yield return new WaitForSeconds(m_FlashTime);
            m_LoadingAni.gameObject.SetActive(false);
            m_LoadingBlock.gameObject.SetActive(false);
            m_Loading = false;
        }
    }

    /// <summary>
    /// 根据页码显示相应的更新舞团集合
    /// </summary>
    /// <param name="page"></param>
    public void ShowGrid(int page)
    {
        if (!hasInitGrid)
        {
            hasInitGrid = true;
            m_OverlappedGrid.InitGrid(page);
        }
        else
        {
            RefreshCurrentGrid();
        }
    }

    /// <summary>
    /// 返回当前页码
    /// </summary>
    /// <returns></returns>
    public int CurPageCount()
    {
        int curPag = m_DanceUseCases.CurPageNumber;
        return curPag;
    }

    /// <summary>
    /// 返回舞团集合的界面总数
    /// </summary>
    /// <returns></returns>
    public int PageCount()
    {
        int pagCount = m_DanceUseCases.PageCount;
        return pagCount;
    }

    #endregion 对外接口

    #region 私有方法

    /// <summary>
    /// 根据数据源的信息来刷新现有的集合界面
    /// </summary>
    void RefreshCurrentGrid()
    {
        int curPageNumber;
        // GetPageCount recounts from the data source and caches the result in PageCount, so
        // SetDataSource must have been called. Example: 7 entries at 3 per page give 3 pages. If
        // the current page is 3 and the list drops to 5 entries, the count is 2, page 2 is used,
        // and SyncCell gets index 1 of 2.
        int pageNumber = m_DanceUseCases.GetPageCount();
        int refPageNumber = m_DanceUseCases.CurPageNumber;
        if (pageNumber < refPageNumber)
        {
            curPageNumber = pageNumber;
        }
        else
        {
            curPageNumber = refPageNumber;
        }
        // With no entries the count is 0; raising it to 1 keeps the zero-based cell index at 0
        // rather than -1.
        if (curPageNumber == 0)
        {
            curPageNumber++;
        }
        m_OverlappedGrid.SyncCell(curPageNumber - 1, pageNumber);
        m_OverlappedGrid.RefreshCell();
    }
    #endregion 私有方法
}
