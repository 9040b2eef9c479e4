/*
 * Tests the hit-duck game, its rankings, the taigu window, the lantern pieces, book and shop, and
 * a ranking-row popup over a real loopback TCP connection. The constructor opens a listener on a
 * free port and connects NetworkMgr to it. It keeps the accepted stream as the server side and
 * plants a two-round stage in AmusementData. Server frames go straight to
 * NetworkMgr.OnReceiveFrame as a little-endian type followed by the body. Sent() reads back what
 * the client wrote, with each frame prefixed by a two-byte little-endian length. Game time moves
 * only through EngineLoop.RunFrame and TestUtil.Frames, so every waiting loop has a frame bound.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Amusement;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Lantern;
using LoveDance.Client.Network.HitDuck;
using LoveDance.Client.Network.Lantern;
using LoveDance.Client.Network.LWStar;
using UnityEngine;
using Xunit;

public class MiniGameTests : IDisposable
{
    // Two rounds of four beat slots, two ducks each; the music starts 3 s in, a round lasts 2 s.
    const string Stage = "OFFSET:3\nROUNDTIME:2\n#ROUND:1010\n#ROUND:0101\n#PATEND\n";

    TcpListener m_Listener;
    /// <summary>
    /// The server end of the client's connection. Sent reads the client's frames from it.
    /// </summary>
    NetworkStream m_Server;

    // The client connected to a listening "server", with no window open.
    public MiniGameTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for the
        // connect.
        m_Listener = new TcpListener(IPAddress.Loopback, 0);
        m_Listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port);
        // AcceptTcpClient blocks until a connection is pending, so it must come after Connect.
        m_Server = m_Listener.AcceptTcpClient().GetStream();
        AmusementData.s_byteStage = Encoding.UTF8.GetBytes(Stage);
    }

    public void Dispose()
    {
        NetworkMgr.Close();
        m_Listener.Stop();
        UIMgr.DestoryAllUI();
        EngineLoop.Reset();
        // AmusementData and LanternData are static and outlive each test. Every field a test here
        // changes is put back, so the next test starts from the same state.
        AmusementData.s_byteStage = null;
        AmusementData.s_IsHitDucking = false;
        LanternData.m_ListPiece.Clear();
        LanternData.m_IsChooseMainPlot = false;
        LanternData.m_IsChooseThemedPlot = false;
        LanternData.m_ChoosedZone = 0;
        LanternData.m_ChoosedStage = 0;
        // The piece, ranking and shop tests set a main player. Clearing it keeps one test's player
        // out of the next.
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = null;
    }

    // The frames the client has sent since the last call: type and body.
    List<KeyValuePair<GameMsgType, NetReadBuffer>> Sent()
    {
        List<KeyValuePair<GameMsgType, NetReadBuffer>> sent = new List<KeyValuePair<GameMsgType, NetReadBuffer>>();
        // DataAvailable sees only bytes that have already arrived. Without this pause a frame the
        // client has just written could be missed, and the list would come back short.
        Thread.Sleep(20);
        while (m_Server.DataAvailable)
        {
            // The length is read low byte first. The bytes 0x06 0x00 give 6: a frame of 2 type
            // bytes and 4 body bytes.
            int length = m_Server.ReadByte() | (m_Server.ReadByte() << 8);
            byte[] frame = new byte[length];
            // Read may return fewer bytes than asked for, so it is repeated until the whole frame
            // is in.
            for (int n = 0; n < length; )
            {
                n += m_Server.Read(frame, n, length - n);
            }
            // The first two bytes are the type, low byte first. The reader gets the rest from
            // offset 2, length - 2 bytes.
            sent.Add(new KeyValuePair<GameMsgType, NetReadBuffer>((GameMsgType)(frame[0] | (frame[1] << 8)), new NetReadBuffer(frame, 2, length - 2)));
        }
        return sent;
    }

    /// <summary>
    /// Keeps only ducks whose objects are active in the hierarchy, so ducks not on show are left
    /// out.
    /// </summary>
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
        // Shown synchronously, then given two frames to set itself up before it is fetched and
        // cast.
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
        // Up to 150 frames wait for the first duck. The stage's first round, 1010, raises one duck
        // on its first beat.
        for (int i = 0; i < 150 && LiveDucks().Count == 0; i++)
        {
            EngineLoop.RunFrame();
        }
        List<Duck> ducks = LiveDucks();
        Assert.Single(ducks);
        Assert.True(Time.time > 2.4f);     // the first duck rises half a second before its beat at 3 s

        ducks[0].SendMessage("OnClick");
        ducks[0].SendMessage("OnClick");   // a second tap on the same duck counts nothing
        // One hit scores 10.
        Assert.Equal("10", TestUtil.Get<UILabel>(match, "m_ScoreLbl").text);

        // Up to 1500 frames wait for the restart button, which appears only when the run ends.
        for (int i = 0; i < 1500 && !restart.activeSelf; i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(restart.activeSelf);
        Assert.Equal(0f, TestUtil.Get<UISlider>(match, "m_HpSlider").sliderValue);
        Assert.Equal("10", TestUtil.Get<UILabel>(match, "m_EndScoreLbl").text);
        // List.Find returns a default pair when nothing matches. Its Value is null, which the
        // NotNull below catches.
        KeyValuePair<GameMsgType, NetReadBuffer> score = Sent().Find(delegate(KeyValuePair<GameMsgType, NetReadBuffer> m) { return m.Key == GameMsgType.MSG_C2S_HitDuck_ScoreResult; });
        Assert.NotNull(score.Value);
        // The first int of the body is the run's score.
        Assert.Equal(10, score.Value.GetInt());
        Assert.True(score.Value.GetInt() >= 2);
    }

    // Three hits make the run end while a missed duck still sinks: its miss ends nothing more.
    [Fact]
    public void ARunSendsItsScoreOnceThoughADuckSinksAfterItEnded()
    {
        HitDuckCtrl wnd = OpenHitDuck();
        GameObject restart = TestUtil.Get<GameObject>(wnd, "m_RestartGo");
        TestUtil.Get<GameObject>(wnd, "m_StartGo").SendMessage("OnClick");
        List<Duck> hit = new List<Duck>();
        for (int i = 0; i < 1500 && !restart.activeSelf; i++)
        {
            EngineLoop.RunFrame();
            foreach (Duck duck in LiveDucks())
            {
                // Hits the first three distinct ducks found under m_ShowParent and leaves the rest
                // to sink.
                if (hit.Count < 3 && !hit.Contains(duck) && duck.transform.parent.name == "m_ShowParent")
                {
                    duck.SendMessage("OnClick");
                    hit.Add(duck);
                }
            }
        }
        // Sixty more frames let any duck still sinking finish, so a second score frame caused by
        // its miss would be read here.
        TestUtil.Frames(60);
        Assert.Single(Sent().FindAll(delegate(KeyValuePair<GameMsgType, NetReadBuffer> m) { return m.Key == GameMsgType.MSG_C2S_HitDuck_ScoreResult; }));
    }

    // The stage comes from the server's answer, kept by the logic the start registers, before the window wakes.
    [Fact]
    public void TheServersStageIsTheOneTheHitDuckMatchPlays()
    {
        // Cleared so that the stage the window plays can only come from the frame below.
        AmusementData.s_byteStage = null;
        NetMsgObserver observer = new NetMsgObserver();
        HitDuckLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_HitDuck_StageInfo);
        frame.PutString("OFFSET:4\nROUNDTIME:1\n#ROUND:11\n#PATEND\n");
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        // Disabled straight after, so this is the only frame the hit-duck logic takes in.
        observer.Disable();

        CHitDuckStageInfo stage = (CHitDuckStageInfo)TestUtil.Get<CHitDuckMatch>(OpenHitDuck(), "m_HitDuckMatch").StageInfo;
        Assert.Equal(4f, stage.mOffset);
        // "#ROUND:11" gives two Appear entries, one for each '1'.
        Assert.Equal(new[] { HitDuckBallType.Appear, HitDuckBallType.Appear }, Assert.Single(stage.RoundInfoList).m_BallList);
    }

    /// <summary>
    /// Builds a ranking reply: the type byte, an int 0, the total, then a row count. Each row
    /// carries an id from 1, the name and a score of 100 minus its position. So "Ann" gets 100 and
    /// "Bo" gets 99.
    /// </summary>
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
        // GetComponentsInChildren without an argument skips inactive items, so unused rows are not
        // counted.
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
        // One request goes out per ranking type. Their order is not fixed, so membership is
        // checked below rather than position.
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
        // Seven rows arrive but a page holds six, so "Gus" is not shown. A total of 13 at six per
        // page rounds up to 3 pages.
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
        // No frames run before the first checks, so the window is seen before its match is set up.
        UIMgr.ShowUISync(UIFlag.ui_taigu, null);
        TaiguControl wnd = (TaiguControl)UIMgr.GetUIWnd(UIFlag.ui_taigu);
        GameObject self = TestUtil.Get<GameObject[]>(wnd, "m_SelfNeedHide")[0];
        GameObject parent = TestUtil.Get<GameObject[]>(wnd, "m_ChildNeedHide")[0];
        Assert.False(self.activeSelf);
        Assert.True(parent.activeSelf);             // only its children are hidden
        Assert.False(wnd.ReadyShow);

        // Three frames let the match finish setting up, after which ReadyShow turns true.
        TestUtil.Frames(3);
        Assert.True(wnd.ReadyShow);
    }

    [Fact]
    public void ARunWithNoHitReportsNoScoreAndRestartStartsOverWithFullHp()
    {
        HitDuckCtrl wnd = OpenHitDuck();
        GameObject restart = TestUtil.Get<GameObject>(wnd, "m_RestartGo");
        GameObject quit = TestUtil.Get<GameObject>(wnd, "m_QuitGo");
        CHitDuckMatch match = TestUtil.Get<CHitDuckMatch>(wnd, "m_HitDuckMatch");
        UISlider hp = TestUtil.Get<UISlider>(match, "m_HpSlider");
        TestUtil.Get<GameObject>(wnd, "m_StartGo").SendMessage("OnClick");
        for (int i = 0; i < 1500 && !restart.activeSelf; i++)
        {
            EngineLoop.RunFrame();
        }
        Assert.True(restart.activeSelf);
        // The quit button is hidden while the end screen shows.
        Assert.False(quit.activeSelf);
        Assert.Equal("0", TestUtil.Get<UILabel>(match, "m_EndScoreLbl").text);
        // A run that scores nothing sends no score frame at all.
        Assert.DoesNotContain(Sent(), delegate(KeyValuePair<GameMsgType, NetReadBuffer> m) { return m.Key == GameMsgType.MSG_C2S_HitDuck_ScoreResult; });

        restart.SendMessage("OnClick");
        Assert.False(restart.activeSelf);
        Assert.True(quit.activeSelf);
        // A restart brings HP back to full and the score back to "0".
        Assert.Equal(1f, hp.sliderValue);
        Assert.Equal("0", TestUtil.Get<UILabel>(match, "m_ScoreLbl").text);
    }

    [Fact]
    public void AStageKeepsOnlyItsLastPatternReadsItsSettingsInAnyCaseAndSkipsCommentsAndOtherMarks()
    {
        CHitDuckStageInfo stage = new CHitDuckStageInfo();
        stage.LoadStageInfo(Encoding.UTF8.GetBytes(
            "@ a comment: OFFSET:9\n offset : 4.5\nRoundTime:1.5\n#ROUND:1111\n#PATEND\n#ROUND: 1 0-x1\n#ROUND:0\n#PATEND\nBPM:120\n"));

        Assert.Equal(4.5f, stage.mOffset);
        Assert.Equal(1.5f, stage.RoundTime);
        Assert.Equal(2, stage.RoundInfoList.Count);       // the first pattern is replaced
        Assert.Equal(new[] { HitDuckBallType.Appear, HitDuckBallType.None, HitDuckBallType.Appear }, stage.RoundInfoList[0].m_BallList);
        Assert.Equal(new[] { HitDuckBallType.None }, stage.RoundInfoList[1].m_BallList);
    }

    /// <summary>
    /// Builds a piece priced at 100 gold that gives one reward item. have is how many the player
    /// holds and demanded is how many an exchange takes.
    /// </summary>
    static LanternPieceInfo Piece(uint index, string name, uint have, uint demanded)
    {
        LanternPieceInfo piece = new LanternPieceInfo();
        piece.m_PieceIndex = index;
        piece.m_PieceName = name;
        piece.m_PieceCount = have;
        piece.m_PieceDemanded = demanded;
        piece.m_MoneyType = (uint)EGoodsType.EGT_GOLD;
        piece.m_MoneyCount = 100;
        RewardItemElem reward = new RewardItemElem();
        reward.m_nItemID = 10002;
        reward.m_nCount = 1;
        piece.m_ListRewardItem.Add(reward);
        return piece;
    }

    [Fact]
    public void APieceIsExchangedOnlyWithEnoughPiecesAndGoldAndTheExchangeAsksFirst()
    {
        LoveDance.Client.Data.StaticData.LoadStaticData(LoveDance.Client.Data.StaticData.DataDir);
        // The confirmation box the exchange asks through. Its m_YesButton is clicked below.
        GameObject tips = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        PlayerBase me = PlayerManager.CreateLogic(new BriefAttr());
        me.RoleAttr.Money = 150;
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = me;
        LanternData.m_ListPiece.Add(Piece(7, "Moon", 3, 2));
        LanternData.m_ListPiece.Add(Piece(8, "Star", 1, 2));
        LanternPiece panel = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/LanternPiece"))).GetComponent<LanternPiece>();
        UIImageButton exchange = TestUtil.Get<UIImageButton>(panel, "m_BtnExchange");
        panel.InitPieceList();
        TestUtil.Frames(1);
        LanternPieceItem[] items = panel.GetComponentsInChildren<LanternPieceItem>();
        Assert.Equal(2, items.Length);
        // With a money of 150, "Moon" (3 held, 2 needed) can be exchanged, so the button is
        // enabled.
        Assert.Equal("Moon", TestUtil.Get<UILabel>(panel, "m_LabelPieceName").text);     // the first is picked
        Assert.True(exchange.isEnabled);

        items[1].PieceCheckBox.CheckedInstantly = true;
        Assert.Equal("Star", TestUtil.Get<UILabel>(panel, "m_LabelPieceName").text);
        // "Star" has 1 of the 2 it needs, so the button is disabled even with 150 gold.
        Assert.False(exchange.isEnabled);                // one piece of two

        me.RoleAttr.Money = 99;
        items[0].PieceCheckBox.CheckedInstantly = true;
        // 99 gold is under the 100 price, so even "Moon" is refused.
        Assert.False(exchange.isEnabled);                // gold short
        me.RoleAttr.Money = 150;
        // "Star" is checked first so that "Moon"'s checkbox changes again, and the button is
        // worked out anew with 150 gold.
        items[1].PieceCheckBox.CheckedInstantly = true;
        items[0].PieceCheckBox.CheckedInstantly = true;
        Assert.True(exchange.isEnabled);

        Sent();
        exchange.SendMessage("OnClick");
        Assert.Empty(Sent());                            // not before the player says yes
        tips.transform.Find("m_YesButton").gameObject.SendMessage("OnClick");
        KeyValuePair<GameMsgType, NetReadBuffer> asked = Assert.Single(Sent());
        Assert.Equal(GameMsgType.MSG_C2S_ExchangePieceReward, asked.Key);
        // The request names the index of the chosen piece, 7 for "Moon".
        Assert.Equal(7u, asked.Value.GetUInt());
    }

    [Fact]
    public void ARankingRowsPopupOffersAddingOnlyANonFriendAndAsksForTheCardOfItsRow()
    {
        // Starts inactive, so the check below shows that OnShow itself activates the popup.
        GameObject go = new GameObject("scan");
        go.SetActive(false);
        UIHitDuck_RankingDetailScan scan = go.AddComponent<UIHitDuck_RankingDetailScan>();
        GameObject addFriend = new GameObject("add");
        // Every field the popup reads is set by hand, since it is built with no prefab.
        TestUtil.Set(scan, "m_TL", new GameObject("tl").transform);
        TestUtil.Set(scan, "m_BR", new GameObject("br").transform);
        TestUtil.Set(scan, "m_Camera", new GameObject("cam").AddComponent<Camera>());
        TestUtil.Set(scan, "m_BackgroundTran", new GameObject("bg").transform);
        TestUtil.Set(scan, "m_OptionParentTran", new GameObject("options").transform);
        TestUtil.Set(scan, "m_MakeFriendBtn", addFriend);
        TestUtil.Set(scan, "m_BackgroundHeight", 40f);
        Transform row = new GameObject("row").transform;
        row.parent = new GameObject("rows").transform;
        LWStarRankingInfo info = new LWStarRankingInfo();
        info.mRoleId = 31;
        info.mRoleName = "Gus";

        scan.OnShow(row, info);
        Assert.True(go.activeSelf);
        Assert.True(addFriend.activeSelf);              // not a friend: the option to add him
        // 80 is twice the 40 set as m_BackgroundHeight.
        Assert.Equal(80f, TestUtil.Get<Transform>(scan, "m_BackgroundTran").localScale.y);

        Sent();
        scan.SendMessage("OnClickScanInfo");
        // Clicking the card option hides the popup and asks for the row's role by its id, 31.
        Assert.False(go.activeSelf);
        KeyValuePair<GameMsgType, NetReadBuffer> asked = Assert.Single(Sent());
        Assert.Equal(GameMsgType.MSG_C2S_GetPersonInfo, asked.Key);
        Assert.Equal(31u, asked.Value.GetUInt());
    }

    // The lantern world's scene as its scene file would hold it: the scene's behaviour with a stand,
    // and the lantern scene's script.
    static LanternScene LanternWorldScene()
    {
        GameObject root = new GameObject("LanternWorld");
        CSceneBehaviour behaviour = root.AddComponent<CSceneBehaviour>();
        GameObject stand = new GameObject("stand");
        stand.transform.parent = root.transform;
        Transform place = new GameObject("place").transform;
        place.parent = stand.transform;
        IStandPlayerPosition standPosition = stand.AddComponent<IStandPlayerPosition>();
        TestUtil.Set(standPosition, "m_PlayerPosition", new Transform[] { place });
        // One stand with one player position, wired into the scene behaviour through its private
        // fields.
        TestUtil.Set(behaviour, "m_StandPlayerPosition", new IStandPlayerPosition[] { standPosition });
        return root.AddComponent<LanternScene>();
    }

    /// <summary>
    /// Writes the type low byte first, then the high byte, then the body. Type 0x0102 gives 02 01.
    /// There is no length prefix, unlike what Sent reads off the socket.
    /// </summary>
    static byte[] Frame(GameMsgType type, params byte[] body)
    {
        byte[] frame = new byte[2 + body.Length];
        frame[0] = (byte)type;
        frame[1] = (byte)((ushort)type >> 8);
        body.CopyTo(frame, 2);
        return frame;
    }

    [Fact]
    public void TheLanternBookOpensOnItsCoverAndTheMainPlotAsksTheStagesThenTheZoneAndShowsItsSection()
    {
        LanternWorldScene();
        LanternData.m_ListTotlePicName.Add("lantern_pic1");
        LanternData.m_ListTotlePicName.Add("lantern_pic2");
        UIMgr.ShowUISync(UIFlag.ui_lanternworld, null);
        TestUtil.Frames(2);
        LanternControl wnd = (LanternControl)UIMgr.GetUIWnd(UIFlag.ui_lanternworld);
        Assert.True(TestUtil.Get<GameObject>(wnd, "m_GoMainCover").activeSelf);            // the book's cover
        Assert.False(TestUtil.Get<GameObject>(wnd, "m_GoBlocking").activeSelf);
        LanternPictureList album = TestUtil.Get<LanternPictureList>(wnd, "m_PictureList");
        // Each of the two picture names yields one spot in the album.
        Assert.Equal(2, album.GetComponentsInChildren<LanternPictureSpotItem>().Length);   // a spot a picture

        Sent();
        wnd.transform.Find("MainPlotBtn").gameObject.SendMessage("OnClick");
        Assert.Equal(new[] { GameMsgType.MSG_C2S_RequestMainStageList }, Sent().ConvertAll(delegate(KeyValuePair<GameMsgType, NetReadBuffer> m) { return m.Key; }).ToArray());
        // An empty stage-list reply is enough to open the zone window, which asks at once for its
        // zone info.
        NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_RequestMainStageListRes));
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_lanternzone));
        KeyValuePair<GameMsgType, NetReadBuffer> zone = Assert.Single(Sent());
        Assert.Equal(GameMsgType.MSG_C2S_RequestInstanceZoneInfo, zone.Key);

        // The body bytes are 2 and 8, which the asserts below read back as the chosen zone and
        // stage.
        NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_SendInstanceZoneInfo, 2, 8));     // zone 2, at stage 8
        LanternSection section = TestUtil.Get<LanternSection>(wnd, "m_LanternSection");
        Assert.Equal(2, LanternData.m_ChoosedZone);
        Assert.Equal(8, LanternData.m_ChoosedStage);
        Assert.False(TestUtil.Get<GameObject>(wnd, "m_GoMainCover").activeSelf);
        Assert.True(section.gameObject.activeSelf);
        Assert.True(TestUtil.Get<GameObject>(section, "m_GoLeftBtn").activeSelf);          // stage 8: the middle place
        Assert.True(TestUtil.Get<GameObject>(section, "m_GoRightBtn").activeSelf);
        Assert.False(TestUtil.Get<GameObject>(wnd, "m_GoBlocking").activeSelf);
    }

    // The shortest way a player goes to the lantern shop: an adventure quest whose jump (as the
    // server's config gives it) is the lantern mall opens it over the adventure window.
    [Fact]
    public void AnAdventureQuestsJumpToTheLanternMallOpensTheLanternShopOverTheAdventure()
    {
        LoveDance.Client.Data.StaticData.LoadStaticData(LoveDance.Client.Data.StaticData.DataDir);
        NetMsgObserver observer = new NetMsgObserver();
        LoveDance.Client.Logic.MiShu.QuestLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_GetQuestStateRes, 1, 0, 101, 0, 3, 0));   // quest 101 under way, as at login
        // Disabled after the one frame, so the quest logic holds only quest 101's state.
        observer.Disable();
        UIMgr.ShowUISync(UIFlag.ui_adventure);
        TestUtil.Frames(2);
        AdventureQuestControl quests = TestUtil.Get<AdventureQuestControl>(UIMgr.GetUIWnd(UIFlag.ui_adventure), "m_QuestControl");
        AdventureQuestItem item = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/AdventureQuestItem"))).GetComponent<AdventureQuestItem>();
        LoveDance.Client.Network.Adventure.AdventureQuestInfo quest = new LoveDance.Client.Network.Adventure.AdventureQuestInfo();
        quest.m_nQuestID = 101;
        quest.m_nJumpTarget = LoveDance.Client.Data.MiShu.JumpType.LanternMall;
        quest.m_nQuestState = LoveDance.Client.Network.Adventure.AdventureQuestState.Accepted;
        // The item is tied to the adventure's quest control before InitItem, so the jump is made
        // from inside the adventure window.
        item.SetOverlappedItemCtrl(quests, null);
        item.InitItem(quest);

        item.transform.Find("m_JumpBtn").gameObject.SendMessage("OnClick");
        TestUtil.Frames(2);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_lanternshop));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_adventure));
        // The lantern shop's previous window is the adventure, so going back returns there.
        Assert.Equal(UIFlag.ui_adventure, UIMgr.GetUIWnd(UIFlag.ui_lanternshop).PreWndID);
        UnityEngine.Object.Destroy(item.gameObject);
    }

    // The shop switch of the selection shop checks the shop it stands in, and its lantern button
    // opens the lantern shop in the selection shop's place.
    [Fact]
    public void TheSelectionShopsSwitchOpensTheLanternShopInItsPlace()
    {
        LoveDance.Client.Data.StaticData.LoadStaticData(LoveDance.Client.Data.StaticData.DataDir);
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, null, null, true);
        UIMgr.ShowUISync(UIFlag.ui_selection, null);
        // The selection shop is opened over ui_selection, which becomes its previous window.
        UIMgr.ShowUISync(UIFlag.ui_selectionshop, UIFlag.ui_selection, null, UIFlag.ui_selection);
        TestUtil.Frames(2);
        MallSwitchControl mallSwitch = UIMgr.GetUIWnd(UIFlag.ui_selectionshop).GetComponentInChildren<MallSwitchControl>();
        Assert.True(mallSwitch.transform.Find("SelectionShopBtn").GetComponent<UICheckboxExtern>().isChecked);
        Assert.False(mallSwitch.transform.Find("LanternMallBtn").GetComponent<UICheckboxExtern>().isChecked);

        mallSwitch.transform.Find("LanternMallBtn").gameObject.SendMessage("OnClick");
        TestUtil.Frames(2);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_lanternshop));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_selectionshop));
        // The lantern shop inherits ui_selection as its previous window, not the selection shop it
        // replaced.
        Assert.Equal(UIFlag.ui_selection, UIMgr.GetUIWnd(UIFlag.ui_lanternshop).PreWndID);
    }
}
