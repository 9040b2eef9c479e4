using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class RestartTests : System.IDisposable
{
    TcpListener m_Listener;
    NetworkStream m_Server;
    GameObject m_Logic;

    // A dancer of a room on stage 3, connected to a listening "server", with the game's logic host.
    public RestartTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        m_Listener = new TcpListener(IPAddress.Loopback, 0);
        m_Listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port);
        m_Server = m_Listener.AcceptTcpClient().GetStream();

        m_Logic = new GameObject("GameStart");
        m_Logic.SetActive(false);           // its start-up is not run, only its scene services
        CommonLogicData.UnityLogic = m_Logic.AddComponent<GameStart>();

        RoomData.DestroyRoom();
        CommonLogicData.MainPlayerID = 5;
        RoomPlayer me = new RoomPlayer();
        me.RoleID = 5;
        me.RoleType = RoleRoomType.Dancer;
        RoomData.AddPlayerInfo(me);
        RoomData.ChoosedScene = 3;
    }

    public void Dispose()
    {
        NetworkMgr.Close();
        m_Listener.Stop();
        CommonLogicData.UnityLogic = null;
        RoomData.DestroyRoom();
        EngineLoop.Reset();
    }

    // The types of the messages the client has sent so far.
    List<GameMsgType> Sent()
    {
        List<GameMsgType> types = new List<GameMsgType>();
        Thread.Sleep(20);
        while (m_Server.DataAvailable)
        {
            int length = m_Server.ReadByte() | (m_Server.ReadByte() << 8);
            byte[] frame = new byte[length];
            for (int n = 0; n < length; )
            {
                n += m_Server.Read(frame, n, length - n);
            }
            types.Add((GameMsgType)(frame[0] | (frame[1] << 8)));
        }
        return types;
    }

    void ClickRestart()
    {
        GameObject button = new GameObject("restart");
        button.AddComponent<GlobUI_RestartCtrl>().SendMessage("RestartClickEvent");
        TestUtil.Frames(20);
    }

    [Fact]
    public void RestartRebuildsTheRoomOnItsStageAndStartsTheMatchAgain()
    {
        UIMgr.ShowUISync(UIFlag.ui_lobby);

        ClickRestart();

        Assert.Equal("Stage3", CSceneBehaviour.Current.name);
        Assert.IsType<RoomScene>(CSceneBehaviour.Current.CurScene);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_room));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_lobby));
        Assert.False(RoomData.IsCreatingRoom);
        Assert.Equal(new[] { GameMsgType.MSG_C2S_EndRoom, GameMsgType.MSG_C2S_QuitMarkAward, GameMsgType.MSG_C2S_StartRoom }, Sent());
    }

    [Fact]
    public void ARoomAlreadyQuitGoesBackToTheLobbyInsteadOfRestarting()
    {
        RoomData.HasQuit = true;

        ClickRestart();

        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_lobby));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_room));
        Assert.Null(RoomData.Me);
        Assert.Equal(new[] { GameMsgType.MSG_C2S_EndRoom }, Sent());
    }
}
