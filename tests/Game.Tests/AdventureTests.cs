/*
 * Drives the adventure window and its logic through whole exchanges with the server. Each test
 * writes the frames the server would answer with, using TestServer.Frame and Put calls, and hands
 * them to TestServer.Receive. It then reads what the client sent back from m_Server.Sent(), keyed
 * by message type. Config and PlayerInfo write the shared answers in the field order the client
 * reads them, so their layouts and the numbers the tests expect must change together. The
 * constructor and Dispose reset the engine loop and the UI around every test, because UIMgr and
 * AdventureData are reached statically and would otherwise carry over.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Adventure;
using UnityEngine;
using Xunit;

public class AdventureTests : System.IDisposable
{
    /// <summary>
    /// One server per test, made in the constructor and disposed in Dispose.
    /// </summary>
    TestServer m_Server;
    /// <summary>
    /// The adventure logic registers its message handlers on this observer, and they run only while
    /// it is enabled.
    /// </summary>
    NetMsgObserver m_Observer = new NetMsgObserver();

    // A boy connected to a listening "server", the tables loaded and the adventure logic
    // receiving, as the start sets them going.
    public AdventureTests()
    {
        // Clears whatever an earlier test left running or open before anything new is built.
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        m_Server = new TestServer();
        // The tables must be loaded before the logic or the windows look up entries such as quest
        // 101.
        StaticData.LoadStaticData(StaticData.DataDir);
        BriefAttr boy = new BriefAttr();
        boy.m_bIsBoy = true;
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(boy, true, null, null, true);
        // Registering before Enable puts every handler in place before the first frame arrives.
        AdventureLogic.CreateLogic(m_Observer).RegistNetMessage();
        m_Observer.Enable();
    }

    /// <summary>
    /// Undoes the constructor in reverse: the observer goes off first, so no handler runs while the
    /// server and the UI are torn down.
    /// </summary>
    public void Dispose()
    {
        m_Observer.Disable();
        m_Server.Dispose();
        UIMgr.DestoryAllUI();
        EngineLoop.Reset();
    }

    // A boy's and a girl's item lists, the boy's holding one item.
    static void Items(NetWriteBuffer f, uint boysItem)
    {
        // The widths here (ushort counts, a uint item id) must match what the client reads, or
        // every field after this list is misread.
        f.PutUShort(1);
        f.PutUInt(boysItem);
        f.PutUShort(1);
        f.PutInt(0);
        f.PutUShort(0);
    }

    // The config the server sends: open, one quest (3 points, done once of twice), and ten (or
    // the given count of) levels of 100 points each, levelling up for 20 of money type 1.
    static NetWriteBuffer Config()
    {
        // Ten levels stay under the twenty reward rows the window shows at first, so each level
        // has a row without scrolling.
        return Config(10);
    }

    static NetWriteBuffer Config(int levels)
    {
        NetWriteBuffer f = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestConfigRes);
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
        // The quest tab test looks this quest up by id 101, so the id must exist in the quest
        // table loaded in the constructor.
        f.PutInt(101);                      // a quest of the local quest table
        f.PutString("Dance twice");
        f.PutString("Finish two dances");
        f.PutInt(3);
        // The 2 here is the "of twice": the quest test expects a done count shown as 1 of 2.
        f.PutInt(2);
        f.PutInt(0);
        f.PutInt(1);
        f.PutInt(10);
        f.PutInt(0);
        f.PutInt(1);
        // The level count goes before the rows as a ushort. The rows are numbered from 1 up, so
        // their ids match the Level values the tests search for (1 and 21).
        f.PutUShort((ushort)levels);
        for (int level = 1; level <= levels; level++)
        {
            f.PutInt(1);
            f.PutInt(level);
            // A level takes 100 points. With PlayerInfo's 30 points the progress bar reads 30 /
            // 100 = 0.3.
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

    /// <summary>
    /// Writes level, points, an unnamed zero and the suit, as ints in that order.
    /// </summary>
    static NetWriteBuffer PlayerInfo(int level, int points, SuitType suit)
    {
        NetWriteBuffer f = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestPlayerInfoRes);
        f.PutInt(level);
        f.PutInt(points);
        f.PutInt(0);
        f.PutInt((int)suit);
        return f;
    }

    /// <summary>
    /// Frames(3) lets the window open and send its requests before the answers arrive, and the
    /// answers then fill the window that is already open.
    /// </summary>
    AdventureUIControl OpenAdventure()
    {
        UIMgr.ShowUISync(UIFlag.ui_adventure);
        TestUtil.Frames(3);
        TestServer.Receive(Config());
        TestServer.Receive(PlayerInfo(3, 30, SuitType.None));
        return (AdventureUIControl)UIMgr.GetUIWnd(UIFlag.ui_adventure);
    }

    [Fact]
    public void TheAdventureWindowAsksForItsConfigAndShowsThePlayersLevelAndProgress()
    {
        AdventureUIControl wnd = OpenAdventure();
        Dictionary<GameMsgType, NetReadBuffer> sent = m_Server.Sent();
        Assert.True(sent.ContainsKey(GameMsgType.MSG_C2S_Adventure_RequestConfig));
        Assert.True(sent.ContainsKey(GameMsgType.MSG_C2S_Adventure_RequestPlayerInfo));
        Assert.Equal("3", TestUtil.Get<UILabel>(wnd, "m_LevelLbl").text);
        // 30 points of a 100-point level give 0.3, compared to three decimal places.
        Assert.Equal(0.3f, TestUtil.Get<UISprite>(wnd, "m_ProgressSprite").fillAmount, 3);
    }

    [Fact]
    public void ScrollingTheRewardListToItsEndShowsTheNextTenLevels()
    {
        // Here the answers arrive before the window opens, so it is built from data already held.
        // Thirty levels are more than the twenty rows shown first.
        TestServer.Receive(Config(30));
        TestServer.Receive(PlayerInfo(3, 30, SuitType.None));
        UIMgr.ShowUISync(UIFlag.ui_adventure);
        AdventureUIControl wnd = (AdventureUIControl)UIMgr.GetUIWnd(UIFlag.ui_adventure);
        AdventureRewardControl rewards = TestUtil.Get<AdventureRewardControl>(wnd, "m_RewardControl");
        TestUtil.Frames(40);
        AdventureRewardItem levelTwentyOne = null;
        foreach (AdventureRewardItem item in wnd.GetComponentsInChildren<AdventureRewardItem>(true))
        {
            // Keeps the last item whose Level is 21. If no such item exists it stays null, and the
            // assertion below throws.
            levelTwentyOne = item.Level == 21 ? item : levelTwentyOne;
        }
        Assert.False(levelTwentyOne.gameObject.activeSelf);     // levels 1 to 20 are shown first

        // A scroll value of 1 is the end of the list, which should bring levels 21 to 30 in.
        TestUtil.Get<UIScrollBar>(rewards, "m_ScrollBar").scrollValue = 1f;
        TestUtil.Frames(40);
        Assert.True(levelTwentyOne.gameObject.activeSelf);
    }

    [Fact]
    public void AReachedLevelRewardIsClaimedFromItsItemAndTheRewardShownOnTheServersYes()
    {
        AdventureUIControl wnd = OpenAdventure();
        // A second player info with the normal suit replaces the None that OpenAdventure gave.
        TestServer.Receive(PlayerInfo(3, 30, SuitType.Normal));
        NetWriteBuffer states = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestRewardInfoRes);
        // Two rows follow, each holding a level, its normal track state and its senior track
        // state.
        states.PutUShort(2);
        states.PutInt(1);
        states.PutInt((int)AdventureRewardState.NeedGet);
        states.PutInt((int)AdventureRewardState.NeedGet);
        states.PutInt(2);
        states.PutInt((int)AdventureRewardState.NotReach);
        states.PutInt((int)AdventureRewardState.NotReach);
        TestServer.Receive(states);
        // Takes the requests sent so far, so that the next Sent() holds only the claim from the
        // click.
        m_Server.Sent();

        AdventureRewardItem levelOne = null;
        foreach (AdventureRewardItem item in wnd.GetComponentsInChildren<AdventureRewardItem>(true))
        {
            if (item.Level == 1)
            {
                levelOne = item;
            }
        }
        // the normal suit: the senior track stays locked though the server says it is reached
        Assert.Equal("未解锁", TestUtil.Get<UILabel>(levelOne, "m_SeniorGetLbl").text);
        TestUtil.Get<UIImageButton>(levelOne, "m_NormalGetBtn").gameObject.SendMessage("OnClick");
        NetReadBuffer claim = m_Server.Sent()[GameMsgType.MSG_C2S_Adventure_RequestGetLevelReward];
        // The claim body is read in order: the level first, then the reward track.
        Assert.Equal(1, claim.GetInt());
        Assert.Equal((int)AdventureRewardType.Normal, claim.GetInt());

        NetWriteBuffer yes = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestGetLevelRewardRes);
        // Result 0 is a grant. The reward window opens, and the client asks for the reward states
        // again so the list can refresh.
        yes.PutInt(0);
        TestServer.Receive(yes);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_rewardwithvip));
        Assert.True(m_Server.Sent().ContainsKey(GameMsgType.MSG_C2S_Adventure_RequestRewardInfo));
    }

    [Fact]
    public void TheSuitIsBoughtAfterTheYesAndARefusalShowsTheServersReason()
    {
        // The tips box is made before the window so its label can be read later. Both the buy
        // confirmation and the refusal show in it, and it is destroyed at the end.
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        UILabel boxText = box.transform.Find("m_TipsLabel").GetComponent<UILabel>();
        AdventureUIControl wnd = OpenAdventure();
        wnd.transform.Find("m_RewardControl/BuySuitBtn").gameObject.SendMessage("OnClick");
        TestUtil.Frames(3);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_adventuresuit));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_adventure));
        UIWnd suit = UIMgr.GetUIWnd(UIFlag.ui_adventuresuit);
        m_Server.Sent();

        // A click alone sends nothing. The buy request goes out only after Yes in the box.
        TestUtil.Get<UIImageButton>(suit, "m_NormalBuyBtn").gameObject.SendMessage("OnClick");
        Assert.False(m_Server.Sent().ContainsKey(GameMsgType.MSG_C2S_Adventure_RequestBuySuit));
        box.transform.Find("m_YesButton").gameObject.SendMessage("OnClick");
        Assert.Equal((int)SuitType.Normal, m_Server.Sent()[GameMsgType.MSG_C2S_Adventure_RequestBuySuit].GetInt());

        NetWriteBuffer refused = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestBuySuitRes);
        // The refusal's fields are: result 2, suit 0, level 3, points 30, and 0. The tip key is
        // built from the result code, as in "EAdventureBuySuitError_2".
        refused.PutInt(2);
        refused.PutInt(0);
        refused.PutInt(3);
        refused.PutInt(30);
        refused.PutInt(0);
        TestServer.Receive(refused);
        Assert.Equal(SystemTips.GetTipsContent("EAdventureBuySuitError_2"), boxText.text);
        Assert.Equal(SuitType.None, AdventureData.m_PlayerInfo.m_nSuitType);
        // Closes the box before the next answer, so each answer is checked on its own.
        box.transform.Find("m_OkButton").gameObject.SendMessage("OnClick");

        NetWriteBuffer bought = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestBuySuitRes);
        bought.PutInt(0);
        bought.PutInt((int)SuitType.Senior);
        // 8 is the level 3 from PlayerInfo plus the senior suit's 5 levels from Config. The client
        // keeps the level as the server sends it.
        bought.PutInt(8);
        bought.PutInt(0);
        bought.PutInt(0);
        TestServer.Receive(bought);
        Assert.Equal(SuitType.Senior, AdventureData.m_PlayerInfo.m_nSuitType);
        Assert.Equal(8, AdventureData.m_PlayerInfo.m_nLevel);
        Object.Destroy(box);
    }

    [Fact]
    public void TheQuestTabListsTheQuestsWithHowOftenEachWasDone()
    {
        // the server's quest states come at login, the adventure quest 101 among them
        LoveDance.Client.Logic.MiShu.QuestLogic.CreateLogic(m_Observer).RegistNetMessage();
        NetWriteBuffer state = TestServer.Frame(GameMsgType.MSG_S2C_GetQuestStateRes);
        // Writes one state as ushorts: quest 101 and its state Doing.
        state.PutUShort(1);
        state.PutUShort(101);
        state.PutUShort((ushort)LoveDance.Client.Data.MiShu.QuestState.Doing);
        TestServer.Receive(state);
        AdventureUIControl wnd = OpenAdventure();
        // The quest tab asks for quest info only when it is clicked.
        wnd.transform.Find("m_QuestBtn").gameObject.SendMessage("OnClick");
        Assert.True(m_Server.Sent().ContainsKey(GameMsgType.MSG_C2S_Adventure_RequestQuestInfo));
        NetWriteBuffer quests = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestQuestInfoRes);
        quests.PutUShort(1);
        quests.PutInt(101);
        quests.PutInt(0);
        // The done count of 1, which the label shows against Config's 2.
        quests.PutInt(1);
        quests.PutInt(0);
        quests.PutInt((int)AdventureQuestState.Accepted);
        TestServer.Receive(quests);

        // Passing false takes active items only. With a single quest, exactly one item must show.
        AdventureQuestItem item = Assert.Single(wnd.GetComponentsInChildren<AdventureQuestItem>(false));
        Assert.Equal("Dance twice", TestUtil.Get<UILabel>(item, "m_QuestTitle").text);
        Assert.Equal(SystemTips.GetTipsContent("AdventureCompleteCount", 1, 2), TestUtil.Get<UILabel>(item, "m_CompleteCountLbl").text);
    }
}
