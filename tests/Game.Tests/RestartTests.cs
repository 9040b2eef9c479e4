/*
 * Checks the restart button after a room match, and a pick item's star display. The constructor
 * connects the client to a loopback listener and installs an inactive GameStart as
 * CommonLogicData.UnityLogic. It then seats main player 5 as a dancer in a room on scene 3, and
 * Dispose undoes it. Sent reads back the client's length-prefixed frames and returns their types
 * in the order sent, so a test can compare the exact message sequence. The star test feeds one
 * star level through StarLevelLogic and then checks the item's sprites.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.StarLevel;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;
using UnityEngine;
using Xunit;

public class RestartTests : System.IDisposable
{
    /// <summary>
    /// The listener and the accepted stream belong to one test instance. The stream is where Sent
    /// reads the client's messages.
    /// </summary>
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
        // AcceptTcpClient takes the connection Connect made, so this stream receives whatever the
        // client sends.
        m_Server = m_Listener.AcceptTcpClient().GetStream();

        m_Logic = new GameObject("GameStart");
        m_Logic.SetActive(false);           // its start-up is not run, only its scene services
        CommonLogicData.UnityLogic = m_Logic.AddComponent<GameStart>();

        RoomData.DestroyRoom();
        // MainPlayerID matches the RoleID 5 of the room player added below, which is how that
        // player is the main player.
        CommonLogicData.MainPlayerID = 5;
        RoomPlayer me = new RoomPlayer();
        me.RoleID = 5;
        me.RoleType = RoleRoomType.Dancer;
        RoomData.AddPlayerInfo(me);
        // Scene 3 is what the restart later shows as the scene named "Stage3".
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
        // Waits briefly so sent bytes reach the stream, because the loop stops as soon as nothing
        // is available.
        Thread.Sleep(20);
        while (m_Server.DataAvailable)
        {
            // A two-byte length is read low byte first. For example, bytes 6 then 0 give a frame
            // of 6 bytes.
            int length = m_Server.ReadByte() | (m_Server.ReadByte() << 8);
            byte[] frame = new byte[length];
            // Read can return fewer bytes than asked, so it loops until the whole frame is in.
            for (int n = 0; n < length; )
            {
                n += m_Server.Read(frame, n, length - n);
            }
            // The frame's first two bytes are the message type, again low byte first.
            types.Add((GameMsgType)(frame[0] | (frame[1] << 8)));
        }
        return types;
    }

    /// <summary>
    /// Sends RestartClickEvent to a new restart control, then runs 20 frames so the scene switch
    /// and window changes can finish.
    /// </summary>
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
        // A restart ends the room, quits the mark award and starts the room again, in that order
        // and nothing else.
        Assert.Equal(new[] { GameMsgType.MSG_C2S_EndRoom, GameMsgType.MSG_C2S_QuitMarkAward, GameMsgType.MSG_C2S_StartRoom }, Sent());
    }

    [Fact]
    public void ARoomAlreadyQuitGoesBackToTheLobbyInsteadOfRestarting()
    {
        // With the room already quit, the restart only ends the room and returns to the lobby,
        // clearing RoomData.Me.
        RoomData.HasQuit = true;

        ClickRestart();

        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_lobby));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_room));
        Assert.Null(RoomData.Me);
        Assert.Equal(new[] { GameMsgType.MSG_C2S_EndRoom }, Sent());
    }

    [Fact]
    public void APickedItemShowsTheStarsTheServerSentAndIsMarkedOnOnceClicked()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_GetAllStarLevelInfo);
        frame.PutUShort(1);
        frame.PutUInt(10002);               // the White Shirt: no fusion yet, star level 7
        frame.PutUInt(0);
        frame.PutByte(7);
        NetMsgObserver observer = new NetMsgObserver();
        StarLevelLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        observer.Disable();

        UIItemBagPickGrid_ItemCtrl ctrl = new GameObject("pick").AddComponent<UIItemBagPickGrid_ItemCtrl>();
        UI_ItemBagPickItem item = new GameObject("item").AddComponent<UI_ItemBagPickItem>();
        item.transform.parent = ctrl.transform;
        GlobUI_GoodsItem goods = new GameObject("goods").AddComponent<GlobUI_GoodsItem>();
        goods.m_IconSprite = new GameObject("icon").AddComponent<UITexture>();
        TestUtil.Set(item, "m_Item", goods);
        TestUtil.Set(item, "m_LabelItemName", new GameObject("name").AddComponent<UILabel>());
        TestUtil.Set(item, "m_LabelValidTime", new GameObject("time").AddComponent<UILabel>());
        GameObject select = new GameObject("select");
        TestUtil.Set(item, "m_Select", select);
        UISprite[] stars = new UISprite[5];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = new GameObject("star").AddComponent<UISprite>();
        }
        TestUtil.Set(item, "m_StarSpriteArr", stars);
        // Ties the item to its pick grid control, which is what lets the click below select it.
        item.SetOverlappedItemCtrl(ctrl, null);

        item.InitItem(CItemBase.CreateItem(ItemDataMgr.GetByID(10002)));
        // Star level 7 from the server shows the sprites t_xing2 twice, then t_xing1 three times,
        // across the five stars.
        Assert.Equal(new[] { "t_xing2", "t_xing2", "t_xing1", "t_xing1", "t_xing1" }, System.Array.ConvertAll(stars, delegate(UISprite s) { return s.spriteName; }));
        Assert.False(select.activeSelf);
        item.SendMessage("OnClickItem");
        // The click switches on the item's select marker, which was off until then.
        Assert.True(select.activeSelf);
    }
}
