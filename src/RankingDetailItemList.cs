/*
 * Holds one page of ranking detail rows as a cell of a UIOverlappedGrid, and asks the detail
 * control for that page's data when the page is selected. OnCellCreate finds the RankingDetailGrid
 * at or above the parent grid and builds PageSize rows from its prefab; these rows stay hidden
 * until UpdateItems fills them. mCellIndex doubles as the current page number. OnCellShow sets it
 * to the shown cell, UpdateItems replaces it with the page the data belongs to, and OnCellSelect
 * requests data only when the selected index equals it. After filling the rows, UpdateItems passes
 * the page and the total page count to the parent grid and the page label.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Logic.Rank;
using LoveDance.Client.Network.Ranking;

/// <summary>
/// 排行榜详细列表的一页：按RankingDetailGrid的条目Prefab和每页条数建好条目，选中时向详细界面请求这一页
/// </summary>
public class RankingDetailItemList : UIOverlappedCell
{
    [SerializeField]
    private UISimpleGrid m_SimpleGrid;

    /// <summary>
    /// There is one slot per row of a page, PageSize long. A slot stays null when the prefab
    /// instance lacked a RankingDetailItem.
    /// </summary>
    private RankingDetailItem[] m_DetailItemArr;

    /// <summary>
    /// The total page count from the last UpdateItems. It is zero after creation and after the cell
    /// is hidden.
    /// </summary>
    private ushort m_nDetailPageCount;

    private RankingDetailGrid m_DetailGrid;

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        // The cell starts at page 0 with no page count. OnCellShow or UpdateItems sets the real
        // index later.
        this.mCellIndex = 0;
        this.m_nDetailPageCount = 0;
        this.mParentGrid = parent;

        // GetComponentInParent also checks the parent grid itself, so the RankingDetailGrid may
        // sit on the grid or on any ancestor.
        m_DetailGrid = parent.GetComponentInParent<RankingDetailGrid>();
        if (m_DetailGrid != null)
        {
            CreateItems();
        }
        else
        {
            Debug.LogError("RankingDetailItemList's parent don't have component RankingDetailGrid");
        }
    }

    /// <summary>
    /// 选中这一页时请求它的数据：全服排行榜走PostMgr，其余向游戏服务器请求
    /// </summary>
    public override void OnCellSelect(int nCellIndex)
    {
        // A request is made only when the selected index is the page this cell holds. Otherwise
        // only an error is logged.
        if (mCellIndex == nCellIndex)
        {
            if (m_DetailGrid.DetailControl != null)
            {
                if (RankingData.IsGlobalRanking)
                {
                    // The cell index is cast to ushort and used as the page number.
                    m_DetailGrid.DetailControl.RequestGlobalRankingDetailDatas((ushort)nCellIndex);
                }
                else
                {
                    m_DetailGrid.DetailControl.RequestRankingDetailDatas((ushort)nCellIndex);
                }
            }
            else
            {
                Debug.LogError("RankingDetailGrid.DetailControl is null.");
            }
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }

    public override void OnCellRefresh(int nCellIndex)
    {
    }

    public override void OnCellShow(int nCellIndex)
    {
        mCellIndex = nCellIndex;
        // Old rows are hidden and cleared until the data for the new page arrives.
        HideAll();
    }

    public override void OnCellHide()
    {
        mCellIndex = 0;
        m_nDetailPageCount = 0;
        HideAll();
    }

    /// <summary>
    /// 更新当前页的数据
    /// </summary>
    public void UpdateItems(List<CRankingDataInfo> infos, ushort totalPage, ushort curPage)
    {
        // Every row is hidden and cleared first, so rows past infos.Count stay off. With 10 rows
        // and 7 infos, rows 7 to 9 remain hidden.
        HideAll();

        m_nDetailPageCount = totalPage;
        // The page number from the data replaces the cell index, and that value is what the grid
        // and the page label receive below.
        mCellIndex = curPage;
        if (infos != null)
        {
            if (m_DetailItemArr != null)
            {
                // At most as many infos as there are rows are shown; any extra infos are ignored.
                int num = (infos.Count < m_DetailItemArr.Length) ? infos.Count : m_DetailItemArr.Length;
                RankingDetailItem item = null;
                for (int i = 0; i < num; i++)
                {
                    item = m_DetailItemArr[i];
                    item.gameObject.SetActive(true);
                    item.InitDatas(infos[i], m_DetailGrid.DetailControl);
                }
            }
        }
        else
        {
            Debug.LogError("Function UpdateItems's parameter is null.");
        }
        if (mParentGrid != null)
        {
            // Passes the current page and the total page count to the parent grid.
            mParentGrid.SyncCell(mCellIndex, totalPage);
        }
        if (m_DetailGrid != null)
        {
            m_DetailGrid.UpdatePageLabel(mCellIndex, m_nDetailPageCount);
        }
    }

    /// <summary>
    /// 更新后选中第showIndex条，显示它的人物模型
    /// </summary>
    public void UpdateItems(List<CRankingDataInfo> infos, ushort totalPage, ushort curPage, int showIndex)
    {
        // Callers pass a non-null infos, since the check below reads its Count.
        UpdateItems(infos, totalPage, curPage);
        if (infos.Count > 0 && m_DetailItemArr != null)
        {
            // An index outside the rows, or a row left empty because infos was shorter, gets no
            // click and only logs an error. For example, showIndex 3 with 2 infos hits the row
            // that HideAll cleared.
            RankingDetailItem itemObj = (showIndex >= 0 && showIndex < m_DetailItemArr.Length) ? m_DetailItemArr[showIndex] : null;
            if (itemObj != null && itemObj.CurDataInfo != null)
            {
                // This acts as a click on the row, so the player's model is shown or, for a global
                // ranking, first requested.
                itemObj.OnClickRankingDetail();
            }
            else
            {
                Debug.LogError("Init player model falied. m_DetailItemArr.Length=" + m_DetailItemArr.Length + ", showIndex=" + showIndex);
            }
        }
    }

    /// <summary>
    /// 按RankingDetailGrid当前的条目Prefab、每页条数和间距建这一页的条目（原有的条目先去掉）
    /// </summary>
    public void CreateItems()
    {
        // Old rows are detached first, because Destroy only takes effect at the end of the frame,
        // while the new rows are added during this one.
        if (m_DetailItemArr != null)
        {
            for (int i = 0; i < m_DetailItemArr.Length; i++)
            {
                if (m_DetailItemArr[i] != null)
                {
                    m_DetailItemArr[i].transform.parent = null;
                    Destroy(m_DetailItemArr[i].gameObject);
                }
            }
            m_DetailItemArr = null;
        }

        GameObject itemPrefab = m_DetailGrid.DetailItemPrefab;
        if (itemPrefab != null)
        {
            // The array is sized from PageSize even when some instances fail, and those slots stay
            // null.
            m_DetailItemArr = new RankingDetailItem[m_DetailGrid.PageSize];
            GameObject cloneObj = null;
            RankingDetailItem item = null;
            for (int i = 0; i < m_DetailItemArr.Length; i++)
            {
                cloneObj = Instantiate(itemPrefab, itemPrefab.transform.position, itemPrefab.transform.rotation) as GameObject;
                item = cloneObj.GetComponent<RankingDetailItem>();
                if (item != null)
                {
                    if (m_SimpleGrid != null)
                    {
                        m_SimpleGrid.AddItemToGrid(cloneObj, m_DetailGrid.ItemOffset * Vector3.up);
                    }
                    else
                    {
                        Debug.LogWarning("Lost the reference of UISimpleGrid.");
                    }
                    // The row is stored even when there is no grid to lay it out.
                    m_DetailItemArr[i] = item;
                    // New rows start hidden; UpdateItems shows only the rows it fills.
                    item.gameObject.SetActive(false);
                }
                else
                {
                    Debug.LogWarning("Can't find RankingDetailItem component in the instance of prefab.");
                    Destroy(cloneObj);
                }
            }
        }
        else
        {
            Debug.LogWarning("itemPrefab is null, you may lose the reference in RankingDetailItemList.");
        }
    }

    private void HideAll()
    {
        // Hides and clears each existing row, so a hidden row never keeps a stale entry or
        // control, and null slots are skipped.
        if (m_DetailItemArr != null)
        {
            for (int i = 0; i < m_DetailItemArr.Length; i++)
            {
                if (m_DetailItemArr[i] != null)
                {
                    m_DetailItemArr[i].gameObject.SetActive(false);
                    m_DetailItemArr[i].ClearItemDatas();
                }
            }
        }
    }
}
