using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Network;
using LoveDance.Client.Network.HitDuck;
using UnityEngine;
using Xunit;

public class MiniGameTests : IDisposable
{
    // Two rounds of four beat slots, two ducks each; the music starts 3 s in, a round lasts 2 s.
    const string Stage = "OFFSET:3\nROUNDTIME:2\n#ROUND:1010\n#ROUND:0101\n#PATEND\n";

    TcpListener m_Listener;
    NetworkStream m_Server;

    // The client connected to a listening "server", with no window open.
    public MiniGameTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        m_Listener = new TcpListener(IPAddress.Loopback, 0);
        m_Listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port);
        m_Server = m_Listener.AcceptTcpClient().GetStream();
        AmusementData.s_byteStage = Encoding.UTF8.GetBytes(Stage);
    }

    public void Dispose()
    {
        NetworkMgr.Close();
        m_Listener.Stop();
        UIMgr.DestoryAllUI();
        EngineLoop.Reset();
        AmusementData.s_byteStage = null;
        AmusementData.s_IsHitDucking = false;
    }

    // The frames the client has sent since the last call: type and body.
    List<KeyValuePair<GameMsgType, NetReadBuffer>> Sent()
    {
        List<KeyValuePair<GameMsgType, NetReadBuffer>> sent = new List<KeyValuePair<GameMsgType, NetReadBuffer>>();
        Thread.Sleep(20);
        while (m_Server.DataAvailable)
        {
            int length = m_Server.ReadByte() | (m_Server.ReadByte() << 8);
            byte[] frame = new byte[length];
            for (int n = 0; n < length; )
            {
                n += m_Server.Read(frame, n, length - n);
            }
            sent.Add(new KeyValuePair<GameMsgType, NetReadBuffer>((GameMsgType)(frame[0] | (frame[1] << 8)), new NetReadBuffer(frame, 2, length - 2)));
        }
        return sent;
    }

    static List<Duck> LiveDucks()
    {
        List<Duck> ducks = new List<Duck>();
        foreach (Duck duck in UnityEngine.Object.FindObjectsOfType(typeof(Duck)))
        {
            if (duck.gameObject.activeInHierarchy)
            {
                ducks.Add(duck);
            }
        }
        return ducks;
    }

    static HitDuckCtrl OpenHitDuck()
    {
        UIMgr.ShowUISync(UIFlag.ui_hitduck, null);
        TestUtil.Frames(2);
        return (HitDuckCtrl)UIMgr.GetUIWnd(UIFlag.ui_hitduck);
    }

    [Fact]
    public void AHitDuckRunScoresTheDuckHitEndsAfterFiveMissesAndSendsTheScore()
    {
        HitDuckCtrl wnd = OpenHitDuck();
        GameObject start = TestUtil.Get<GameObject>(wnd, "m_StartGo");
        GameObject restart = TestUtil.Get<GameObject>(wnd, "m_RestartGo");
        CHitDuckMatch match = TestUtil.Get<CHitDuckMatch>(wnd, "m_HitDuckMatch");
        Assert.True(start.activeSelf);
        Assert.False(restart.activeSelf);

        start.SendMessage("OnClick");
        Assert.False(start.activeSelf);
        for (int i = 0; i < 150 && LiveDucks().Count == 0; i++)
        {
            EngineLoop.RunFrame();
        }
        List<Duck> ducks = LiveDucks();
        Assert.Single(ducks);
        Assert.True(Time.time > 2.4f);     // the first duck rises half a second before its beat at 3 s

        ducks[0].SendMessage("OnClick");
        ducks[0].SendMessage("OnClick");   // a second tap on the same duck counts nothing
        Assert.Equal("10", TestUtil.Get<UILabel>(match, "m_ScoreLbl").text);

        for (int i = 0; i < 1500 && !restart.activeSelf; i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(restart.activeSelf);
        Assert.Equal(0f, TestUtil.Get<UISlider>(match, "m_HpSlider").sliderValue);
        Assert.Equal("10", TestUtil.Get<UILabel>(match, "m_EndScoreLbl").text);
        KeyValuePair<GameMsgType, NetReadBuffer> score = Sent().Find(delegate(KeyValuePair<GameMsgType, NetReadBuffer> m) { return m.Key == GameMsgType.MSG_C2S_HitDuck_ScoreResult; });
        Assert.NotNull(score.Value);
        Assert.Equal(10, score.Value.GetInt());
        Assert.True(score.Value.GetInt() >= 2);
    }

    static byte[] RankingFrame(HitDuckRankingType type, int total, params string[] names)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_HitDuck_RankingList);
        frame.PutByte((byte)type);
        frame.PutInt(0);
        frame.PutInt(total);
        frame.PutUShort((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            frame.PutUInt((uint)(i + 1));
            frame.PutString(names[i]);
            frame.PutUInt((uint)(100 - i));
        }
        return frame.ToArray();
    }

    static List<string> ShownRows(UIHitDuck_RankingDetailGrid grid)
    {
        List<string> rows = new List<string>();
        foreach (UIHitDuck_RankingDetailItem item in grid.GetComponentsInChildren<UIHitDuck_RankingDetailItem>())
        {
            rows.Add(TestUtil.Get<UILabel>(item, "m_RoleName").text + " " + TestUtil.Get<UILabel>(item, "m_HighestScore").text);
        }
        return rows;
    }

    [Fact]
    public void TheRankingsAreAskedWhenThePanelComesBackAndEachReplyFillsItsOwnGrid()
    {
        HitDuckCtrl wnd = OpenHitDuck();
        GameObject panel = TestUtil.Get<GameObject>(wnd, "m_RankingPanel");
        Sent();
        panel.SendMessage("OnClick");               // closes the ranking panel
        Assert.False(panel.activeSelf);
        wnd.gameObject.SendMessage("OnClick");      // the ranking detail: the panel again
        Assert.True(panel.activeSelf);
        List<KeyValuePair<GameMsgType, NetReadBuffer>> sent = Sent();
        Assert.Equal(2, sent.Count);
        List<HitDuckRankingType> asked = new List<HitDuckRankingType>();
        foreach (KeyValuePair<GameMsgType, NetReadBuffer> m in sent)
        {
            Assert.Equal(GameMsgType.MSG_C2S_HitDuck_RankingList, m.Key);
            asked.Add((HitDuckRankingType)m.Value.GetByte());
            Assert.Equal(0, m.Value.GetInt());      // the first page
            Assert.Equal(6, m.Value.GetInt());      // of six rows
        }
        Assert.Contains(HitDuckRankingType.FullServiceRanking, asked);
        Assert.Contains(HitDuckRankingType.FriendRanking, asked);

        NetworkMgr.OnReceiveFrame(RankingFrame(HitDuckRankingType.FriendRanking, 1, "Mia"));
        NetworkMgr.OnReceiveFrame(RankingFrame(HitDuckRankingType.FullServiceRanking, 13, "Ann", "Bo", "Cy", "Di", "Ed", "Flo", "Gus"));
        UIHitDuck_RankingDetailGrid all = TestUtil.Get<UIHitDuck_RankingDetailGrid>(wnd, "m_FullServicesGrid");
        UIHitDuck_RankingDetailGrid friends = TestUtil.Get<UIHitDuck_RankingDetailGrid>(wnd, "m_FriendGrid");
        Assert.Equal(new[] { "Mia 100" }, ShownRows(friends));
        Assert.Equal(new[] { "Ann 100", "Bo 99", "Cy 98", "Di 97", "Ed 96", "Flo 95" }, ShownRows(all));   // a page shows six
        Assert.Equal(3, TestUtil.Get<UIOverlappedGrid>(all, "m_OverlapGird").TotalPage);                // 13 rows make 3 pages
    }

    [Fact]
    public void TheTaiguWindowHidesItsPartsAndIsReadyOnceItsMatchIsSetUp()
    {
        UIMgr.ShowUISync(UIFlag.ui_taigu, null);
        TaiguControl wnd = (TaiguControl)UIMgr.GetUIWnd(UIFlag.ui_taigu);
        GameObject self = TestUtil.Get<GameObject[]>(wnd, "m_SelfNeedHide")[0];
        GameObject parent = TestUtil.Get<GameObject[]>(wnd, "m_ChildNeedHide")[0];
        Assert.False(self.activeSelf);
        Assert.True(parent.activeSelf);             // only its children are hidden
        Assert.False(wnd.ReadyShow);

        TestUtil.Frames(3);
        Assert.True(wnd.ReadyShow);
    }
}
