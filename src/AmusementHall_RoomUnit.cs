/*
 * Serves as one page cell of an overlapped grid of room pages. OnCellShow records the page index.
 * OnCellSelect and OnCellRefresh check that index, mark the list as loading and ask the control
 * for that page's rooms. When the rooms arrive, the InitRooms coroutine clears loading, fills up
 * to m_nRoomCount cards, adopts the server's page number and syncs the grid's page count.
 * OnCellHide resets the page, releases the cards and asks the control to drop this cell's search.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Network.Amusement;

/// <summary>
/// 娱乐场房间列表的一页：房间布局的格子轮流显示页，选中一页时向控制请求这一页的房间，
/// 服务器返回后由控制调用InitRooms显示房间卡片
/// </summary>
public class AmusementHall_RoomUnit : UIOverlappedCell
{
    /// <summary>
    /// 房间卡片的布局
    /// </summary>
    [SerializeField]
    private UISimpleGrid m_RoomGrid;

    /// <summary>
    /// 房间卡片预设
    /// </summary>
    [SerializeField]
    private GameObject m_RoomPrefab;

    /// <summary>
    /// 每页房间数
    /// </summary>
    [SerializeField]
    private int m_nRoomCount = 6;

    [SerializeField]
    private Vector3 m_VectShifting = Vector3.zero;

    /// <summary>
    /// Both references are found among the parents on create and may be null; every use checks for
    /// that.
    /// </summary>
    private AmusementHall_Control m_Control;

    private AmusementHall_RoomList m_RoomList;

    private DragpanelItemCache<AmusementHall_RoomItem> m_ItemCache;

    /// <summary>
    /// 左上角位置信息
    /// </summary>
    public Vector3 TL
    {
        get;
        set;
    }

    /// <summary>
    /// 右下角位置信息
    /// </summary>
    public Vector3 BR
    {
        get;
        set;
    }

    /// <summary>
    /// 当前页码（从0开始）
    /// </summary>
    public int RoomPage
    {
        get { return mCellIndex; }
    }

    /// <summary>
    /// 每页房间数
    /// </summary>
    public int RoomCount
    {
        get { return m_nRoomCount; }
    }

    public override void OnCellCreate(UIOverlappedGrid parent, int nCellIndex)
    {
        mParentGrid = parent;
        // Starts at page 0 whatever index is passed; OnCellShow sets the real page.
        mCellIndex = 0;
        m_Control = NGUITools.FindInParents<AmusementHall_Control>(gameObject);
        m_RoomList = NGUITools.FindInParents<AmusementHall_RoomList>(gameObject);
    }

    public override void OnCellSelect(int nCellIndex)
    {
        // A request is sent only if the index matches the page last shown or adopted; otherwise an
        // error is logged and nothing is asked.
        if (mCellIndex == nCellIndex)
        {
            RequestRooms();
        }
        else
        {
            Debug.LogError("Overlapped cell select error!");
        }
    }

    public override void OnCellRefresh(int nCellIndex)
    {
        if (mCellIndex == nCellIndex)
        {
            RequestRooms();
        }
        else
        {
            Debug.LogError("Overlapped cell refresh error!");
        }
    }

    public override void OnCellShow(int nCellIndex)
    {
        // This only records the page; no rooms are requested until the cell is selected or
        // refreshed.
        mCellIndex = nCellIndex;
    }

    public override void OnCellHide()
    {
        // Hiding returns the cell to page 0 with no cards, so a later show starts empty.
        mCellIndex = 0;
        HideAllRooms();
        if (m_Control != null)
        {
            m_Control.DestorySearch(this);
        }
    }

    /// <summary>
    /// 显示服务器返回的一页房间，并告诉布局当前页和总页数
    /// </summary>
    public IEnumerator InitRooms(ushort page, ushort totalCount, List<AmusementRoomBrief> roomList)
    {
        if (m_RoomList != null)
        {
            // Loading is cleared as soon as the answer arrives, before any card is built.
            m_RoomList.Loading = false;
        }
        if (m_ItemCache == null)
        {
            m_ItemCache = new DragpanelItemCache<AmusementHall_RoomItem>(m_RoomPrefab, m_RoomGrid, m_VectShifting);
        }
        HideAllRooms();

        // At most m_nRoomCount cards are shown; a null list shows none but still syncs the page
        // below.
        int showCount = roomList == null ? 0 : Mathf.Min(m_nRoomCount, roomList.Count);
        for (int i = 0; i < showCount; i++)
        {
            AmusementHall_RoomItem roomItem = m_ItemCache.OccupyItem();
            if (roomItem != null)
            {
                roomItem.SetButtonTarget(m_Control);
                roomItem.TL = TL;
                roomItem.BR = BR;
                // Each card's UpdateRoom enumerator is stepped here, and this coroutine yields
                // once per step, so building the cards spreads over frames.
                IEnumerator itor = roomItem.UpdateRoom(roomList[i], -1);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        // The page number from the server replaces the cell's index, so later select and refresh
        // checks compare against it.
        mCellIndex = page;
        // Rounds the page count up, e.g. 13 rooms at 6 per page give 2 + 1 = 3 pages, 12 give 2,
        // and 0 give 0.
        int totalPage = (totalCount % m_nRoomCount == 0) ? (totalCount / m_nRoomCount) : (totalCount / m_nRoomCount + 1);
        if (mParentGrid != null)
        {
            mParentGrid.SyncCell(page, totalPage);
            mParentGrid.SetScrollActive();
        }
    }

    private void RequestRooms()
    {
        if (m_RoomList != null)
        {
            m_RoomList.Loading = true;
        }
        if (m_Control != null)
        {
            m_Control.RequestSearch(this);
        }
    }

    private void HideAllRooms()
    {
        if (m_ItemCache != null)
        {
            m_ItemCache.ResetCache();
        }
    }

    private void Awake()
    {
        // 每页至少一个房间，页数的除法不会除以零
        if (m_nRoomCount < 1)
        {
            m_nRoomCount = 1;
        }
    }
}
