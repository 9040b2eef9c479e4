/*
 * Tests that drive the client's world scene the way the running game does. Each test enters the
 * world through the scene switch and triggers buttons or scene handlers by SendMessage. It feeds
 * server frames, either hand-built through ServerSays or captured with a TestServer, then checks
 * windows, markers, guide steps or the messages the client sent. The managers involved keep static
 * state, so each test puts back what it changed and ends with Leave.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Logic.MusicList;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.SystemSetting;
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this reset runs before every test. The engine
    /// loop and all UI are cleared first, then static data is reloaded and settings are made fresh,
    /// so no state carries over from an earlier test.
    /// </summary>
    public WorldTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        StaticData.LoadStaticData(StaticData.DataDir);
        TestUtil.UseFreshSettings();
    }

    // The world entered as the start enters it (the world scene switch, served by GameStart as the
    // game's IUnityLogic); GameStart's own start is not run.
    static GameObject EnterWorld()
    {
        GameObject start = new GameObject("start");
        start.SetActive(false);
        // The start object is set as the logic before the switch begins, because the scene switch
        // reaches the game through CommonLogicData.UnityLogic.
        CommonLogicData.UnityLogic = start.AddComponent<GameStart>();
        System.Collections.IEnumerator itor = SceneSwitchMgr.SwitchToScence(new WorldSceneSwitch(UIFlag.ui_world, null));
        // The switch is a coroutine stepped by hand, with one engine frame run after each step it
        // takes. Loading therefore finishes before this method returns, and two more frames run
        // before the world window is fetched.
        while (itor.MoveNext())
        {
            EngineLoop.RunFrame();
        }
        TestUtil.Frames(2);
        return UIMgr.GetUIWnd(UIFlag.ui_world).gameObject;
    }

    static void Leave()
    {
        // The windows are destroyed before the scene object, and one frame is run afterwards
        // because Unity's Destroy takes effect only at the end of a frame.
        UIMgr.DestoryAllUI();
        Object.Destroy(CSceneBehaviour.Current.gameObject);
        TestUtil.Frames(1);
    }

    [Fact]
    public void TheWorldWindowsShortcutButtonsOpenTheirWindows()
    {
        GameObject world = EnterWorld();
        Assert.IsType<WorldScene>(CSceneBehaviour.Current.CurScene);
        Assert.NotNull(world.GetComponent<WorldUI_ShortCut>());

        // SendMessage calls the control's OnClick handler directly, the same handler a UI click
        // would reach.
        world.transform.Find("m_WelfareEffectCtrl").gameObject.SendMessage("OnClick");
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_welfare));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_world));
        UIMgr.ShowUISync(UIFlag.ui_world);      // back, as the feature window's close brings it
        world.transform.Find("m_PuzzleEffectCtrl").gameObject.SendMessage("OnClick");
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_puzzle));
        Leave();
    }

    /// <summary>
    /// A frame is the message type as a ushort followed by each body value, written according to
    /// its runtime type: bool, ushort, byte, and uint for anything else. For example, ServerSays(X,
    /// (ushort)1, (uint)5, false) writes ushort X, ushort 1, uint 5 and bool false.
    /// </summary>
    static void ServerSays(GameMsgType type, params object[] body)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)type);
        foreach (object value in body)
        {
            if (value is bool) frame.PutBool((bool)value);
            else if (value is ushort) frame.PutUShort((ushort)value);
            else if (value is byte) frame.PutByte((byte)value);
            else frame.PutUInt((uint)value);
        }
        NetworkMgr.OnReceiveFrame(frame.ToArray());
    }

    [Fact]
    public void TheServersMusicListStateShowsOrHidesTheBarsMusicListButton()
    {
        // Only logics registered on this observer handle the frames below, and they must be
        // enabled before the first frame arrives.
        NetMsgObserver logics = new NetMsgObserver();
        MusicListLogic.CreateLogic(logics).RegistNetMessage();
        NewGuideLogic.CreateLogic(logics).RegistNetMessage();
        logics.Enable();
        GameObject button = EnterWorld().transform.Find("m_MusicListCtrl").gameObject;
        // An unlock list with one entry, the music list function followed by a bool, which the
        // registered guide logic reads.
        ServerSays(GameMsgType.MSG_S2C_AllUnlockFuncdata, (ushort)1, (uint)UnlockFuncType.MusicList, false);

        // Only the QueryOpen bool changes between these two frames, and the button's active state
        // follows it each time.
        ServerSays(GameMsgType.MSG_S2C_MusicList_QueryOpen, false);
        Assert.False(button.activeSelf);
        ServerSays(GameMsgType.MSG_S2C_MusicList_QueryOpen, true);
        Assert.True(button.activeSelf);

        // The music list unlock state is set back before leaving, so later tests do not inherit
        // it.
        NewGuideData.SetUnlockState((uint)UnlockFuncType.MusicList, false);
        logics.Disable();
        Leave();
    }

    [Fact]
    public void TheFresherQuestsWaitingForTheirRewardLightTheBarsRedPointUntilTaken()
    {
        NetMsgObserver logics = new NetMsgObserver();
        QuestLogic.CreateLogic(logics).RegistNetMessage();
        logics.Enable();
        GameObject redPoint = EnterWorld().transform.Find("m_FresherQuestCtrl/m_RedPoint").gameObject;

        // The body is a count of 2 followed by quest ids 5 and 6.
        ServerSays(GameMsgType.MSG_S2C_UnRewardFresherQuest, (ushort)2, (ushort)5, (ushort)6);
        Assert.True(redPoint.activeSelf);
        ServerSays(GameMsgType.MSG_S2C_GetFresherQuestRewardSuc, (ushort)5);
        Assert.True(redPoint.activeSelf);       // quest 6 still waits
        ServerSays(GameMsgType.MSG_S2C_GetFresherQuestRewardSuc, (ushort)6);
        Assert.False(redPoint.activeSelf);

        logics.Disable();
        Leave();
    }

    [Fact]
    public void TheWorldScenesHallOpensTheLobbyAndMovesTheDanceGuideOnOnlyAtItsThirdStep()
    {
        EnterWorld();
        GameObject scene = CSceneBehaviour.Current.gameObject;
        // The guide is put at the HaveADance step, sub-step 2. A hall click there opens the lobby
        // but leaves the sub-step unchanged.
        NewGuideData.m_NewGuideStep = NewGuideStep.HaveADance;
        NewGuideData.m_CurrentStep = 2;
        scene.SendMessage("OnHallClick");
        TestUtil.Frames(2);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_lobby));
        Assert.Equal(2, NewGuideData.m_CurrentStep);

        NewGuideData.m_CurrentStep = 3;
        // At sub-step 3 the click advances the guide to 4 at once, with no frames needed.
        scene.SendMessage("OnHallClick");
        Assert.Equal(4, NewGuideData.m_CurrentStep);

        // The static guide fields are reset so later tests start with no guide.
        NewGuideData.m_NewGuideStep = NewGuideStep.None;
        NewGuideData.m_CurrentStep = 1;
        Leave();
    }

    // A building shut by its switch or its time says why: the wedding hall opens only while its
    // switch is on, and the festival tree says the festival is over.
    [Fact]
    public void TheWorldScenesWeddingHallWaitsOnItsSwitchAndTheFestivalTreeSaysItIsOver()
    {
        List<string> tips = new List<string>();
        // Each tip box text shown on the TIPBOX_SHOW_OK_PARAM2 event is recorded in order.
        Callback<string, CallBKNoData> onTip = delegate(string text, CallBKNoData ok) { tips.Add(text); };
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", onTip);
        EnterWorld();
        GameObject scene = CSceneBehaviour.Current.gameObject;
        // With the wedding switch off, each of the first two clicks raises one tip. Once the
        // switch is on, the wedding click raises no tip and opens the hall instead, so exactly two
        // tips are expected.
        scene.SendMessage("OnWeddingClick");
        scene.SendMessage("OnXmasTreeClick");
        SystemManager.SysMgr.SetFunctionState(FunctionSwitch.WeddingHall, true);
        scene.SendMessage("OnWeddingClick");
        TestUtil.Frames(2);
        // The listener is removed before the asserts, so a failing assert cannot leave it attached
        // for later tests.
        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", onTip);

        Assert.Equal(new[] { SystemTips.GetTipsContent("Wedding_NotOpen"), SystemTips.GetTipsContent("Festival_AlreadyFin") }, tips.ToArray());
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_weddinghall));
        SystemManager.SysMgr.SetFunctionState(FunctionSwitch.WeddingHall, false);
        Leave();
    }

    // The bar's star show button asks the server for the headlines; the answer clears the star
    // show's "new" marker and tells the server so.
    [Fact]
    public void TheBarsStarShowButtonAsksForTheHeadlinesWhoseAnswerClearsItsNewMarker()
    {
        using (TestServer server = new TestServer())
        {
            GameObject world = EnterWorld();
            // Function 1 is marked new so the headline answer has a marker to clear.
            PlayerSetting.FunctionIsNewDic[1] = true;
            world.transform.Find("m_StarShowEffectCtrl").gameObject.SendMessage("OnClick");
            Assert.True(server.Sent().ContainsKey(GameMsgType.MSG_C2S_StarShow_GetHeadlineInfo));

            // The answer frame carries no body.
            TestServer.Receive(TestServer.Frame(GameMsgType.MSG_S2C_StarShow_GetHeadlineInfoRes));
            Assert.True(server.Sent().ContainsKey(GameMsgType.MSG_C2S_CloseNewFuntionPoint));
            Assert.False(PlayerSetting.FunctionIsNewDic[1]);
            Leave();
        }
    }

    // The bar's love fund button asks the server for the fund; its answer opens the fund's window.
    [Fact]
    public void TheBarsLoveFundButtonAsksTheServerWhoseAnswerOpensTheFund()
    {
        using (TestServer server = new TestServer())
        {
            GameObject world = EnterWorld();
            world.transform.Find("m_LoveFundCtrl").gameObject.SendMessage("OnClick");
            Assert.True(server.Sent().ContainsKey(GameMsgType.MSG_C2S_GetInvestorReceiveState));

            TestServer.Receive(TestServer.Frame(GameMsgType.MSG_S2C_InvestorReceiveStateResult));
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_lovefund));
            Leave();
        }
    }

    // The server's settings open the switches they name and shut the rest: the bar's magic array
    // button asks for its config only while its switch is on.
    [Fact]
    public void TheServersSettingsOpenTheSwitchesTheyNameAndShutTheRest()
    {
        NetMsgObserver logics = new NetMsgObserver();
        // The settings logic is registered so that SyncSystemSetting frames change the switches.
        SystemSettingLogic.CreateLogic(logics).RegistNetMessage();
        logics.Enable();
        using (TestServer server = new TestServer())
        {
            GameObject button = EnterWorld().transform.Find("m_MagicArrayEffectCtrl").gameObject;
            button.SendMessage("OnClick");
            // With fresh settings the magic array switch is off, so the click sends no request.
            Assert.False(server.Sent().ContainsKey(GameMsgType.MSG_C2S_RequestMagicArrayConfig));

            // The body is a count of 2, then the switch ids MagicArray and Recharge, then two
            // bools and the default move type as a byte. ChildGrowUp is not named, so it stays
            // shut.
            ServerSays(GameMsgType.MSG_S2C_SyncSystemSetting, (ushort)2, (ushort)FunctionSwitch.MagicArray, (ushort)FunctionSwitch.Recharge, true, false, (byte)PlayerMoveType.Fly);
            button.SendMessage("OnClick");
            Assert.True(server.Sent().ContainsKey(GameMsgType.MSG_C2S_RequestMagicArrayConfig));
            Assert.False(SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp));
            Assert.True(SystemManager.SysMgr.m_RechargeOpen);
            Assert.Equal(PlayerMoveType.Fly, SystemManager.SysMgr.m_DefPlayerMoveType);

            // A count of 0 names no switches, so every switch shuts, including the two opened
            // above.
            ServerSays(GameMsgType.MSG_S2C_SyncSystemSetting, (ushort)0, false, false, (byte)PlayerMoveType.Walk);
            button.SendMessage("OnClick");
            // This check depends on Sent() no longer reporting the request made after the earlier
            // click.
            Assert.False(server.Sent().ContainsKey(GameMsgType.MSG_C2S_RequestMagicArrayConfig));
            Assert.False(SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge));
            Leave();
        }
        // The logics are disabled only after the TestServer has been disposed at the end of the
        // using block.
        logics.Disable();
    }
}
