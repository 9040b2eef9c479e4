/*
 * Splits a list of application entries into fixed-size pages and tracks a current page number that
 * starts at 1. Both SetPageItemsMaxNum and SetDataSource must run before pages are counted or
 * read, since those paths divide by the page size and read the list. The list is held by
 * reference, so later changes to it show up in the next count.
 */
using System.Collections.Generic;
using LoveDance.Client.Network.DanceGroup;

public class DividePagUseCases
{
    int m_CurPageNumber;

    int m_PageCount;

    int m_PageItemsMaxNum;

    List<ApplyMemberInfo> m_DataSource;

    public DividePagUseCases()
    {
        m_CurPageNumber = 1;
        m_PageCount = 0;
    }

    /// <summary>
    /// 当前页码
    /// </summary>
    public int CurPageNumber
    {
        get { return m_CurPageNumber; }
        set
        {
            m_CurPageNumber = value;
            // GetPageCount recounts here, so the clamp uses current data. Example: 10 entries at 4
            // per page make 3 pages, so setting 5 stores 3. With no entries the count is 0, and
            // the next check lifts it to 1.
            if (m_CurPageNumber > GetPageCount())
            {
                m_CurPageNumber = m_PageCount;
            }
            if (m_CurPageNumber < 1)
            {
                m_CurPageNumber = 1;
            }
        }
    }

    /// <summary>
    /// 界面总数
    /// </summary>
    public int PageCount
    {
        // Holds the value from the most recent GetPageCount call, not a fresh count.
        get { return m_PageCount; }
    }

    #region 对外的方法

    /// <summary>
    /// 设置数据格界面的最大数量
    /// </summary>
    public void SetPageItemsMaxNum(int pageItemsMaxNum)
    {
        m_PageItemsMaxNum = pageItemsMaxNum;
    }

    /// <summary>
    /// 将list数据集赋给管理类
    /// </summary>
    /// <param name="dataSource"></param>
    public void SetDataSource(List<ApplyMemberInfo> dataSource)
    {
        m_DataSource = dataSource;
    }

    /// <summary>
    /// 动态返回界面数
    /// </summary>
    /// <returns></returns>
    public int GetPageCount()
    {
        int totalItemsCount = m_DataSource.Count;
        // Ceiling division: 10 entries at 4 per page give 2 with remainder 2, so 3 pages; 8
        // entries give exactly 2.
        int pageCount = totalItemsCount / m_PageItemsMaxNum; //总界面数
        int residual = totalItemsCount % m_PageItemsMaxNum; //余数

        if (residual != 0)
        {
            pageCount++;
        }

        m_PageCount = pageCount;
        return m_PageCount;
    }

    /// <summary>
    /// 返回集合形式当前页数的数据
    /// </summary>
    /// <returns></returns>
    public List<ApplyMemberInfo> GetCurrentPageItems()
    {
        // Null, not an empty list, is returned when the current page has no entries.
        List<ApplyMemberInfo> currentPageItem = null;
        int curPageItemsCount = GetCurPageItemCount();//计算出当页的数据量
        if (curPageItemsCount != 0)
        {
            currentPageItem = new List<ApplyMemberInfo>();
            // Pages are 1-based, so page 3 at 4 per page starts at index 8.
            int idxBegin = m_PageItemsMaxNum * (m_CurPageNumber - 1);
            ListCopyTo(m_DataSource, currentPageItem, idxBegin, curPageItemsCount);
        }
        return currentPageItem;
    }
    #endregion 对外的方法

    #region 私有的方法

    /// <summary>
    /// 返回当前页的数据量
    /// </summary>
    /// <returns></returns>
    int GetCurPageItemCount()
    {
        int totalDataCount = m_DataSource.Count;
        int residualItemCount;
        // Only the last, partly filled page reaches past the list's end. At 4 per page, 10 entries
        // on page 3 give 12 > 10, so 10 % 4 = 2 entries. 8 entries on page 2 give 8, not greater,
        // so a full 4. The count holds only while the current page is within the page count.
        bool isEmptyPageIndex = (m_CurPageNumber * m_PageItemsMaxNum) > m_DataSource.Count;
        if (isEmptyPageIndex)
        {
            residualItemCount = (totalDataCount % m_PageItemsMaxNum);
        }
        else
        {
            residualItemCount = m_PageItemsMaxNum;
        }
        return residualItemCount;
    }

    void ListCopyTo(List<ApplyMemberInfo> sourceList, List<ApplyMemberInfo> aimList, int begin, int num)
    {
        for (int i = 0; i < num; i++)
        {
            int currentSourceIndex = begin + i;
            aimList.Add(sourceList[currentSourceIndex]);
        }
    }
    #endregion 私有的方法
}
