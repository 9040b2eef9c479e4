using LoveDance.Client.Common;

/// <summary>
/// The lobby window in its plainest form: which lobby it shows (the normal rooms or the lantern
/// rooms), as the window that opens it asks, and the instance the other windows reach it by.
/// </summary>
public class LobbyUI_Ctrl : UIWnd
{
    public static LobbyUI_Ctrl lobbycontrol = null;

    private LobbyRoomType m_CurLobbyType = LobbyRoomType.NormalRoom;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_lobby; }
    }

    public LobbyRoomType CurLobbyType
    {
        get { return m_CurLobbyType; }
        set { m_CurLobbyType = value; }
    }

    protected override void Awake()
    {
        base.Awake();
        lobbycontrol = this;
    }

    /// <summary>
    /// A jump opens the lobby with the room type to show; opened without one it keeps its lobby.
    /// </summary>
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        if (wndData != null && wndData.ExData is LobbyRoomType)
        {
            m_CurLobbyType = (LobbyRoomType)wndData.ExData;
        }
    }

    /// <summary>
    /// 点了一个房间：请求进入它
    /// </summary>
    public void RequestTryEnterRoom(uint roomID)
    {
        // No message type of the first commit asks to enter a dance room of the lobby.
        UnityEngine.Debug.LogWarning("LobbyUI_Ctrl.RequestTryEnterRoom: no message enters room " + roomID);
    }
}
