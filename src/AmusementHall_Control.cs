/*
 * Runs the amusement hall window: each time it is shown it hides the create, password and find
 * panels and rebuilds the room list. The request methods send client-to-server messages, and the
 * replies come back through the four handlers registered in Start. A room-list reply is applied
 * only if a room unit has asked for it through RequestSearch. In that case a coroutine waits for
 * the list to be ready, lets the unit build its rooms over several frames, and then writes the
 * page label. Entering a room is a two-step exchange: a try-enter request, then, if the server
 * asks for a password, the password panel sends the real enter request.
 */
using System.Collections;

using UnityEngine;

using LoveDance.Client.Network;
using LoveDance.Client.Network.Amusement;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;

/// <summary>
/// 娱乐场控制
/// </summary>
public class AmusementHall_Control : UIWnd
{
    /// <summary>
    /// 房间列表
    /// </summary>
    [SerializeField]
    private AmusementHall_RoomList m_RoomList;

    /// <summary>
    /// 创建房间
    /// </summary>
    [SerializeField]
    private AmusementHall_Create m_RoomCreate;

    /// <summary>
    /// 房间密码
    /// </summary>
    [SerializeField]
    private AmusementHall_Password m_RoomPwd;

    /// <summary>
    /// 查询房间
    /// </summary>
    [SerializeField]
    private AmusementHall_Find m_FindRoom;

    /// <summary>
    /// 房间页码数
    /// </summary>
    [SerializeField]
    private UILabel m_Page;

    /// <summary>
    /// 左上角
    /// </summary>
    [SerializeField]
    private Transform m_TL;

    /// <summary>
    /// 右下角
    /// </summary>
    [SerializeField]
    private Transform m_BR;

    /// <summary>
    /// 房间列表是否已初始化
    /// </summary>
    private bool m_ListInit = false;
    /// <summary>
    /// 当前页显示数
    /// </summary>
    private int m_PageCount = 2;

    /// <summary>
    /// 请求房间控制
    /// </summary>
    private AmusementHall_RoomUnit m_RequestRoomUnit = null;

	/// <summary>
	/// Identifier this window reports to the UI system.
	/// </summary>
	public override UIFlag UIID
	{
		get { return UIFlag.ui_amusementhall; }
	}

	/// <summary>
	/// The sub-panels are closed on every show, so a reopened hall starts with only the room list
	/// visible.
	/// </summary>
	public override void OnShowWnd(WndData wndData)
	{
		base.OnShowWnd(wndData);
        // 关闭子窗口
        m_RoomCreate.gameObject.SetActive(false);
        m_RoomPwd.gameObject.SetActive(false);
        m_FindRoom.gameObject.SetActive(false);

        // Reset to 2 on every show and passed to the grid; it is not changed anywhere else in this
        // class.
        m_PageCount = 2;
        // 初始化列表
        m_RoomList.ReinitList(m_PageCount);
        // Set only after the grid is rebuilt. InitList coroutines wait on this flag, so a list
        // reply that arrives before the first show is held back rather than applied to an unbuilt
        // grid.
        m_ListInit = true;
	}

    public void ResetRoomList()
    {
        // Clears only the list's own flag; m_ListInit stays true, so pending InitList coroutines
        // are not held back by this.
        m_RoomList.HasInit = false;
    }

    /// <summary>
    /// 销毁搜索
    /// </summary>
    /// <param name="roomUnit"></param>
    public void DestorySearch(AmusementHall_RoomUnit roomUnit)
    {
        // With no requesting unit, OnSearchResponseNormal drops every list reply until
        // RequestSearch stores a new unit.
        m_RequestRoomUnit = null;
    }

    /// <summary>
    /// 请求服务器搜索房间信息
    /// </summary>
    public void RequestSearch(AmusementHall_RoomUnit roomUnit)
    {
        // Only the latest requester is kept, so a reply to an earlier request is applied to
        // whichever unit asked last.
        m_RequestRoomUnit = roomUnit;
        RequestServerRoomNormal(roomUnit.RoomPage, roomUnit.RoomCount);
    }

    /// <summary>
    /// 请求服务器刷新数据
    /// </summary>
    public void RequestServerRoomNormal(int page, int count)
    {
        // Only the page goes into the message, narrowed to ushort, so values above 65535 wrap.
        NetworkMgr.SendMsg(new GameMsg_C2S_RequestAmusementRoomList()
        {
            m_RequestPage = (ushort)page
        });
    }

    /// <summary>
    /// 请求创建房间
    /// </summary>
    /// <param name="scene"></param>
    /// <param name="title"></param>
    /// <param name="name"></param>
    /// <param name="password"></param>
    public void RequestCreateRoom(int scene, byte title, string name, string password)
    {
        // A password containing Chinese characters is rejected here with a tip and nothing is
        // sent.
        if (CommonFunc.HasChinese(password))
        {
            string msg = SystemTips.GetTipsContent("Login_RegChinesePwd");
            TipsBoxMgr.ShowOKTipsBox(msg);
            return ;
        }

        // The scene id is narrowed to byte for the message.
        NetworkMgr.SendMsg(new GameMsg_C2S_RequestCreateAmusementRoom()
        {
            m_SceneID = (byte)scene,
            m_TitleID = title,
            m_RoomName = name,
            m_Password = password,
            
        });
    }

    /// <summary>
    /// 请求进入房间，先判断是否有密码
    /// </summary>
    public void RequestTryEnterRoomNormal(uint roomId)
    {
        // The server may reply with a password request (OnRequestPwd) or a failure
        // (OnEnterRoomFailNormal); both are handled in this class.
        NetworkMgr.SendMsg(new GameMsg_C2S_TryEnterAmusementRoom() { m_RoomId = roomId });
    }

    /// <summary>
    /// 请求进入房间，如果需要密码，输入后发送这个请求
    /// </summary>
    /// <param name="roomId"></param>
    /// <param name="pwd"></param>
    public void RequestEnterRoom(uint roomId, string pwd)
    {
        // This is the second step, sent from the password panel after the server has asked for a
        // password.
        NetworkMgr.SendMsg(new GameMsg_C2S_RequestEnterAmusementRoom() { m_RoomId = roomId, m_RoomPwd = pwd });
    }

	private void Start()
	{
        // The handlers are registered in Start, so they are in place before any of the request
        // methods can be clicked.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetAmuseRoomListRes, OnSearchResponseNormal);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_CreateAmuseRoomFail, OnCreateFail);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AmuseRoomRequirePwd, OnRequestPwd);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_EnterAmuseRoomFail, OnEnterRoomFailNormal);
	}

    /// <summary>
    /// 创建按钮
    /// </summary>
    private void OnClickCreateBtn()
    {
        // Sends an analytics event name, then opens the create panel.
        GlobalFunc.SendUmengEventName("shikong_zt_create");   
        // The panel is activated before InitCreate so its reset runs on an active object.
        m_RoomCreate.gameObject.SetActive(true);
        m_RoomCreate.InitCreate();
    }

    /// <summary>
    /// 查询按钮(通过id进入房间)
    /// </summary>
    private void OnClickFindBtn()
    {
        GlobalFunc.SendUmengEventName("shikong_zt_finding"); 
        m_FindRoom.gameObject.SetActive(true);
        m_FindRoom.InitFind();
    }

    private void OnClickRefreshBtn()
    {
        // Asks the grid to refresh its cells; the list's own 30-second countdown ends in the same
        // call.
        m_RoomList.RefreshCurrent();
    }

    private void OnClickHelpBtn()
    {
    }

    private void OnClickBackBtn()
    {
        UIMgr.CloseUI(this);
    }

    private void OnClickRoom(GameObject go)
    {
        // The clicked object comes from a button message; a null object or one without a room item
        // is ignored.
        if (go != null)
        {
            AmusementHall_RoomItem room = go.GetComponent<AmusementHall_RoomItem>();
            if (room != null)
            {
                // Uses the id stored by the item's UpdateRoom; a cleared item holds 0.
                RequestTryEnterRoomNormal(room.m_nRoomID);
            }
        }
    }

    /// <summary>
    /// 搜索房间返回
    /// </summary>
    /// <param name="msg"></param>
    private void OnSearchResponseNormal(GameMsgBase msg)
    {
        // If no unit has requested a list, the reply is discarded.
        if (m_RequestRoomUnit != null)
        {
            GameMsg_S2C_RequestAmusementRoomListRes processedMsg = msg as GameMsg_S2C_RequestAmusementRoomListRes;
            if (processedMsg != null)
            {
                // Each accepted reply starts its own coroutine.
                StartCoroutine(InitList(processedMsg.m_nCurPage, processedMsg.m_nTotalCount, processedMsg.m_RoomInfoList));
            }
        }
    }

    /// <summary>
    /// 创建失败
    /// </summary>
    /// <param name="msg"></param>
    private void OnCreateFail(GameMsgBase msg)
    {
        GameMsg_S2C_RequestCreateAmusementRoomFail processedMsg = msg as GameMsg_S2C_RequestCreateAmusementRoomFail;
        if (processedMsg != null)
        {
            string msgContent = SystemTips.GetTipsContent(processedMsg.m_strError);
            TipsBoxMgr.ShowOKTipsBox(msgContent);
        }
    }

    /// <summary>
    /// 要求密码
    /// </summary>
    /// <param name="msg"></param>
    private void OnRequestPwd(GameMsgBase msg)
    {
        GameMsg_S2C_RequestAmusementRoomPwd processedMsg = msg as GameMsg_S2C_RequestAmusementRoomPwd;
        if (processedMsg != null)
        {
            m_RoomPwd.gameObject.SetActive(true);
            m_RoomPwd.InitPwd(processedMsg.m_RoomId);
        }
    }

    /// <summary>
    /// 进入房间错误
    /// </summary>
    /// <param name="msg"></param>
    private void OnEnterRoomFailNormal(GameMsgBase msg)
    {
        GameMsg_S2C_EnterAmusementRoomFail processedMsg = msg as GameMsg_S2C_EnterAmusementRoomFail;
        if (processedMsg != null)
        {
            string msgContent = SystemTips.GetTipsContent (processedMsg.m_strError);
            TipsBoxMgr.ShowOKTipsBox (msgContent);
        }
    }

    /// <summary>
    /// 初始化房间信息
    /// </summary>
    private IEnumerator InitList(ushort page, ushort totle, System.Collections.Generic.List<AmusementRoomBrief> roomList)
    {
        // Polls once per frame until OnShowWnd has rebuilt the list.
        while (!m_ListInit)
            yield return null;

        // The window corners are handed to the unit as clip bounds; a missing corner becomes
        // Vector3.zero.
        m_RequestRoomUnit.TL = m_TL != null ? m_TL.position : Vector3.zero;
        m_RequestRoomUnit.BR = m_BR != null ? m_BR.position : Vector3.zero;
        // 初始化当前页显示
        IEnumerator itor = m_RequestRoomUnit.InitRooms(page, totle, roomList);
        while (itor.MoveNext())
            yield return null;

        // 显示页数
        int totalCount = (int)totle;
        int curPageCount = m_RequestRoomUnit.RoomCount;
        // Ceiling division: 5 rooms at 2 per page gives 5 % 2 = 1, so 2 + 1 = 3 pages; 4 rooms
        // gives exactly 2.
        int totalPage = totalCount % curPageCount == 0 ? totalCount / curPageCount : totalCount / curPageCount + 1;
        // An empty result gives 0 pages; it is raised to 1 so the label reads page 1 of 1.
        if (totalPage == 0)
            totalPage++;
        // The server page is zero-based, so 1 is added for display; the first format argument is
        // an empty string.
        m_Page.text = SystemTips.GetTipsContent("Lobby_Page", new string[] { string.Empty, (page + 1).ToString(), totalPage.ToString() });
    }
}
