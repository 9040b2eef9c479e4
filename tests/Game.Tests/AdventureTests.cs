using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Adventure;
using UnityEngine;
using Xunit;

public class AdventureTests : System.IDisposable
{
    TcpListener m_Listener;
    NetworkStream m_Server;
    NetMsgObserver m_Observer = new NetMsgObserver();

    // A boy connected to a listening "server", the tables loaded and the adventure logic
    // receiving, as the start sets them going.
    public AdventureTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        m_Listener = new TcpListener(IPAddress.Loopback, 0);
        m_Listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port);
        m_Server = m_Listener.AcceptTcpClient().GetStream();
        StaticData.LoadStaticData(StaticData.DataDir);
        BriefAttr boy = new BriefAttr();
        boy.m_bIsBoy = true;
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(boy, true, null, null, true);
        AdventureLogic.CreateLogic(m_Observer).RegistNetMessage();
        m_Observer.Enable();
    }

    public void Dispose()
    {
        m_Observer.Disable();
        NetworkMgr.Close();
        m_Listener.Stop();
        UIMgr.DestoryAllUI();
        EngineLoop.Reset();
    }

    // The bodies of the frames the client has sent since the last call, by type.
    Dictionary<GameMsgType, NetReadBuffer> Sent()
    {
        Dictionary<GameMsgType, NetReadBuffer> sent = new Dictionary<GameMsgType, NetReadBuffer>();
        Thread.Sleep(20);
        while (m_Server.DataAvailable)
        {
            int length = m_Server.ReadByte() | (m_Server.ReadByte() << 8);
            byte[] frame = new byte[length];
            for (int n = 0; n < length; )
            {
                n += m_Server.Read(frame, n, length - n);
            }
            sent[(GameMsgType)(frame[0] | (frame[1] << 8))] = new NetReadBuffer(frame, 2, length - 2);
        }
        return sent;
    }

    static NetWriteBuffer Frame(GameMsgType type)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)type);
        return frame;
    }

    static void Receive(NetWriteBuffer frame)
    {
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        TestUtil.Frames(3);
    }

    // A boy's and a girl's item lists, the boy's holding one item.
    static void Items(NetWriteBuffer f, uint boysItem)
    {
        f.PutUShort(1);
        f.PutUInt(boysItem);
        f.PutUShort(1);
        f.PutInt(0);
        f.PutUShort(0);
    }

    // The config the server sends: open, one quest (3 points, done once of twice), and ten
    // levels of 100 points each, levelling up for 20 of money type 1.
    static NetWriteBuffer Config()
    {
        NetWriteBuffer f = Frame(GameMsgType.MSG_S2C_Adventure_RequestConfigRes);
        f.PutBool(true);
        f.PutBool(true);
        f.PutUInt(0);
        f.PutInt(1);                        // the activity: week, times, points
        f.PutUInt(0);
        f.PutUInt(0);
        f.PutUInt(0);
        f.PutInt(0);
        f.PutInt(0);
        f.PutInt(500);
        Items(f, 30002);
        f.PutUShort(0);                     // no money
        f.PutInt(1);                        // the suits: normal for 50, senior for 200 and 5 levels
        f.PutInt(50);
        f.PutInt(1);
        f.PutInt(200);
        f.PutInt(0);
        f.PutInt(5);
        Items(f, 30002);
        f.PutInt(2);                        // the senior suit's horn: the chat skin 2
        f.PutUShort(1);
        f.PutInt(1);
        f.PutInt(7);
        f.PutString("Dance twice");
        f.PutString("Finish two dances");
        f.PutInt(3);
        f.PutInt(2);
        f.PutInt(0);
        f.PutInt(1);
        f.PutInt(10);
        f.PutInt(0);
        f.PutInt(1);
        f.PutUShort(10);
        for (int level = 1; level <= 10; level++)
        {
            f.PutInt(1);
            f.PutInt(level);
            f.PutInt(100);
            Items(f, 30002);
            f.PutInt(1);
            f.PutInt(0);
            Items(f, 30002);
            f.PutInt(1);
            f.PutInt(0);
            f.PutInt(1);
            f.PutInt(20);
        }
        return f;
    }

    static NetWriteBuffer PlayerInfo(int level, int points, SuitType suit)
    {
        NetWriteBuffer f = Frame(GameMsgType.MSG_S2C_Adventure_RequestPlayerInfoRes);
        f.PutInt(level);
        f.PutInt(points);
        f.PutInt(0);
        f.PutInt((int)suit);
        return f;
    }

    AdventureUIControl OpenAdventure()
    {
        UIMgr.ShowUISync(UIFlag.ui_adventure);
        TestUtil.Frames(3);
        Receive(Config());
        Receive(PlayerInfo(3, 30, SuitType.None));
        return (AdventureUIControl)UIMgr.GetUIWnd(UIFlag.ui_adventure);
    }

    [Fact]
    public void TheAdventureWindowAsksForItsConfigAndShowsThePlayersLevelAndProgress()
    {
        AdventureUIControl wnd = OpenAdventure();
        Dictionary<GameMsgType, NetReadBuffer> sent = Sent();
        Assert.True(sent.ContainsKey(GameMsgType.MSG_C2S_Adventure_RequestConfig));
        Assert.True(sent.ContainsKey(GameMsgType.MSG_C2S_Adventure_RequestPlayerInfo));
        Assert.Equal("3", TestUtil.Get<UILabel>(wnd, "m_LevelLbl").text);
        Assert.Equal(0.3f, TestUtil.Get<UISprite>(wnd, "m_ProgressSprite").fillAmount, 3);
    }
}
