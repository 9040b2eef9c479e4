using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Json;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Logic.Rank;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Ranking;
using LoveDance.Client.Logic.Chat;
using LoveDance.Client.Logic.Medal;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Network.Medal;
using UnityEngine;
using Xunit;

public class UiTests
{
    // Notes the engine's life cycle calls on the window it is put on.
    public class LifeLog : MonoBehaviour
    {
        /// <summary>
        /// Static and shared by every test; the constructor clears it so calls from an earlier test
        /// don't count.
        /// </summary>
        public static List<string> Calls = new List<string>();
        void OnEnable() { Calls.Add("OnEnable"); }
        void OnDisable() { Calls.Add("OnDisable"); }
        void OnDestroy() { Calls.Add("OnDestroy"); }
    }

    /// <summary>
    /// xUnit builds a new instance per test, so this runs before each one. The frame lets the
    /// destroys finish before the log is cleared.
    /// </summary>
    public UiTests()
    {
        UIMgr.DestoryAllUI();
        EngineLoop.RunFrame();
        LifeLog.Calls.Clear();
    }

    [Fact]
    public void WindowShowsHidesAndClosesByItsFlag()
    {
        UIMgr.ShowUISync(UIFlag.ui_world);
        UIWnd world = UIMgr.GetUIWnd(UIFlag.ui_world);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_world));
        Assert.Equal(UIFlag.ui_world, world.UIID);
        // Added to an already active window, so the first logged call is the OnEnable from adding
        // it, not from any show.
        world.gameObject.AddComponent<LifeLog>();
        world.AddHideWndHanlder(() => LifeLog.Calls.Add("OnHideWnd"));

        UIMgr.HideUI(UIFlag.ui_world);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_world));
        // Showing again reuses the same window object instead of building a new one.
        UIMgr.ShowUISync(UIFlag.ui_world, null);
        Assert.Same(world, UIMgr.GetUIWnd(UIFlag.ui_world));

        UIMgr.CloseUI(world);
        // Destroying takes effect only at the end of a frame, so the lookup is null only after
        // this frame. The check below uses == because Unity reports a destroyed object as null
        // only through its own equality.
        EngineLoop.RunFrame();
        Assert.True(UIMgr.GetUIWnd(UIFlag.ui_world) == null);
        // The hide handler runs before OnDisable on every hide, and closing hides the window
        // before it is destroyed.
        Assert.Equal(new[] { "OnEnable", "OnHideWnd", "OnDisable", "OnEnable", "OnHideWnd", "OnDisable", "OnDestroy" }, LifeLog.Calls);
    }

    [Fact]
    public void ClosingAWindowShowsTheOneItWasOpenedFrom()
    {
        UIMgr.ShowUISync(UIFlag.ui_world);
        // The world is named twice here; closing the treasure window must bring the world back.
        UIMgr.ShowUISync(UIFlag.ui_cattreasure, UIFlag.ui_world, null, UIFlag.ui_world);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_world));
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_cattreasure));

        UIMgr.CloseUI(UIMgr.GetUIWnd(UIFlag.ui_cattreasure));
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_world));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_cattreasure));
        // opened as the world bar opens a feature: only the window it hides is named
        UIMgr.ShowUISync(UIFlag.ui_cattreasure, null, UIFlag.ui_world);
        UIMgr.CloseUI(UIMgr.GetUIWnd(UIFlag.ui_cattreasure));
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_world));
    }

    [Fact]
    public void SwitchingShowsOneWindowInPlaceOfAllOthers()
    {
        // Stepping the enumerator to its end runs the async show at once, without the engine's
        // coroutine runner.
        System.Collections.IEnumerator show = UIMgr.ShowUIAsync(UIFlag.ui_world, null);
        while (show.MoveNext()) { }
        UIMgr.ShowUISync(UIFlag.ui_mall);
        System.Collections.IEnumerator sw = UIMgr.SwitchUIAsync(UIFlag.ui_room, null);
        while (sw.MoveNext()) { }
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_room));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_world) || UIMgr.IsUIShowing(UIFlag.ui_mall));

        UIWnd room = UIMgr.GetUIWnd(UIFlag.ui_room);
        System.Collections.IEnumerator destroy = UIMgr.DestoryAllUIAsync();
        while (destroy.MoveNext()) { }
        // Another frame is needed for the destroy to land before the null check.
        EngineLoop.RunFrame();
        Assert.True(room == null);
    }

    [Fact]
    public void TipTextsComeFromTheShippedTable()
    {
        Assert.Equal("OK", LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("All_OkYes"));
        // An unknown key yields the key itself.
        Assert.Equal("No_Such_Tip", LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("No_Such_Tip", 1));
    }

    [Fact]
    public void PickingAServerInTheListMakesItTheGameServer()
    {
        // Fresh settings, so LastServerID isn't left over from another test.
        TestUtil.UseFreshSettings();
        CParserServerInfo servers = new CParserServerInfo();
        servers.Parse((JsonNode_Object)JsonNode.Parse("{\"servers\":["
            + "{\"id\":\"1\",\"state\":\"1\",\"name\":\"One\",\"ip\":\"127.0.0.1\",\"str\":\"\",\"section\":\"3\"},"
            + "{\"id\":\"2\",\"state\":\"1\",\"name\":\"Two\",\"ip\":\"localhost\",\"str\":\"\",\"section\":\"3\"}]}"));
        GameObject go = (GameObject)Object.Instantiate(Resources.Load("UI/ServerInfoCtrl"));
        go.SetActive(true);
        go.GetComponentInChildren<LoginUI_Control>().InitServerList(servers);
        go.GetComponent<ServerInfoCtrl>().Show(true, servers.GetServerList(), "One", 1);

        ServerInfoItem[] rows = go.GetComponentsInChildren<ServerInfoItem>(true);
        Assert.Equal(2, rows.Length);
        // The first row holds the second server, so row order does not follow the parsed list. A
        // click sets the server IP and the last server ID and hides the control.
        rows[0].SendMessage("OnClick");
        Assert.Equal("localhost", ServerSetting.ServerIP);
        Assert.Equal(2, PlayerSetting.LastServerID);
        Assert.False(go.activeSelf);
        Object.Destroy(go);
    }

    [Fact]
    public void PromptsStackAndTheirButtonsAnswerTheCallbacks()
    {
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        UILabel text = box.transform.Find("m_TipsLabel").GetComponent<UILabel>();
        List<string> answers = new List<string>();

        // Prompts stack: the newest shows, and answering it brings back the one beneath.
        TipsBoxMgr.ShowYesNoTipsBox("First?", () => answers.Add("yes"), () => answers.Add("no"));
        TipsBoxMgr.ShowOKTipsBox("Second", () => answers.Add("ok"));
        Assert.True(box.activeSelf);
        Assert.Equal("Second", text.text);

        box.transform.Find("m_OkButton").gameObject.SendMessage("OnClick");
        Assert.Equal("First?", text.text);
        box.transform.Find("m_NoButton").gameObject.SendMessage("OnClick");
        // Each button answers only its own prompt's callback, in the order the prompts were
        // answered.
        Assert.Equal(new[] { "ok", "no" }, answers);
        Assert.False(box.activeSelf);
        Object.Destroy(box);
        // Lets the destroy finish before the next test.
        EngineLoop.RunFrame();
    }

    [Fact]
    public void ARankingPageFromTheServerIsLookedUpByRank()
    {
        // The fields are written in exactly the order the message reads them; the message type
        // always comes first.
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_GetRankingDatasSuc);
        frame.PutUShort(0);     // page
        frame.PutUShort(1);     // total
        frame.PutUShort(0);     // own rank: unranked
        frame.PutUShort(1);     // one entry
        frame.PutUShort(1);     // rank
        frame.PutUInt(500);     // value
        frame.PutUInt(7);       // role
        frame.PutInt(0);        // server
        frame.PutUInt(0);       // small role
        frame.PutUShort(1);     // one person
        frame.PutUInt(7);
        frame.PutString("Ann");
        frame.PutByte(2);
        frame.PutByte(1);
        frame.PutBool(true);
        frame.PutUShort(3);
        frame.PutUShort(0);
        frame.PutUShort(0);     // no item block
        frame.PutUShort(0);     // no gene block
        NetMsgObserver observer = new NetMsgObserver();
        // The observer is enabled only while this one frame is handled, so the processor doesn't
        // outlive the test.
        observer.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetRankingDatasSuc, delegate(GameMsgBase msg) { RankingData.Serialize(((GameMsg_S2C_GetRankingDatasSuc)msg).RankingDatas); });
        observer.Enable();
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        observer.Disable();

        CRankingDataInfo first = RankingData.GetRankingDataInfo(1);
        Assert.Equal(500u, first.Value);
        Assert.Equal("Ann", first.PersonInfos[0].Name);
        Assert.Equal(3, first.PersonInfos[0].VIPLevel);
        // Only rank 1 came in the page, so rank 2 has no entry.
        Assert.Null(RankingData.GetRankingDataInfo(2));
    }

    [Fact]
    public void SwitchLineWindowListsTheLinesAndAClickAsksToSwitch()
    {
        UIMgr.ShowUISync(UIFlag.ui_switchline);
        UIWnd wnd = UIMgr.GetUIWnd(UIFlag.ui_switchline);
        Assert.IsType<SwitchLineUI_Controle>(wnd);
        EngineLoop.RunFrame();

        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_Account_S2C_GetGameServersInfoRes);
        // Two lines, each written as an int, a name, two ints and a bool.
        frame.PutUShort(2);
        foreach (int line in new[] { 1, 2 })
        {
            frame.PutInt(line);
            frame.PutString("Line " + line);
            frame.PutInt(10);
            frame.PutInt(100);
            frame.PutBool(false);
        }
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        List<SwitchLineUI_LineItem> rows = new List<SwitchLineUI_LineItem>();
        foreach (SwitchLineUI_LineItem row in wnd.GetComponentsInChildren<SwitchLineUI_LineItem>(true))
        {
            // Inactive rows are left out of the count.
            if (row.gameObject.activeSelf) rows.Add(row);
        }
        Assert.Equal(2, rows.Count);

        // A new directory per run, so runs never share the saved auto chat setting.
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "GameTests_" + System.Guid.NewGuid().ToString("N")) + "/";
        System.IO.Directory.CreateDirectory(dir);
        // Clearing the static makes the init build the setting afresh in the new directory.
        TestUtil.Set(typeof(AutoChatSetting), "s_AutoChatSetting", null);
        AutoChatSetting.InitAutoChatSetting(dir);
        // Auto speech is on with content, so the switch has something to keep.
        ChatData.s_AutoSpeechState = AutoSpeechState.Speeching;
        ChatData.s_AutoSpeechContent = "Hello";
        MainLogic.FirstEnterWorld = false;
        rows[1].SendMessage("OnLineClick");     // what the row's button message sends
        Assert.True(MainLogic.FirstEnterWorld);
        Assert.True(LoveDance.Client.Logic.Loading.MsgWaitMgr.IsWaiting);
        NetworkMgr.OnReceiveFrame(new byte[] { 0x02, 0x04 });     // MSG_S2C_SwitchLineRes
        Assert.False(LoveDance.Client.Logic.Loading.MsgWaitMgr.IsWaiting);     // the server's answer ends the wait
        Assert.Equal("Hello", AutoChatSetting.AutoContent);
        // These statics are shared by all tests and are put back here.
        ChatData.s_AutoSpeechState = AutoSpeechState.Stop;
        UIMgr.CloseUI(wnd);
    }

    [Fact]
    public void AGoodsItemShowsTheItemsIconNameAndCountFromTheItemTable()
    {
        LoveDance.Client.Data.StaticData.LoadStaticData(LoveDance.Client.Data.StaticData.DataDir);
        GameObject go = new GameObject("goods");
        GlobUI_GoodsItem item = go.AddComponent<GlobUI_GoodsItem>();
        UILabel name = new GameObject("name").AddComponent<UILabel>();
        UILabel other = new GameObject("other").AddComponent<UILabel>();
        item.m_IconSprite = new GameObject("icon").AddComponent<UITexture>();
        TestUtil.Set(item, "m_NameLabel", name);
        TestUtil.Set(item, "m_OtherLabel", other);

        item.InitGlobItem(30002, 5, 0);     // the Rose, an expendable: a count, not a time left
        // The labels and icon are read only after two frames.
        TestUtil.Frames(2);
        Assert.Equal("Rose", name.text);
        Assert.Equal("5 pcs", other.text);
        Assert.Equal("icon_rose01", item.m_IconSprite.mainTexture.name);
        Assert.Same(LoveDance.Client.Data.ItemDataMgr.GetByID(30002), item.CurItemInfo);
        Object.Destroy(go);
    }

    [Fact]
    public void AStageInfoNamesTheDanceModeFromTheModeTable()
    {
        LoveDance.Client.Data.StaticData.LoadStaticData(LoveDance.Client.Data.StaticData.DataDir);
        UIStageInfo info = new UIStageInfo();
        UILabel mode = new GameObject("mode").AddComponent<UILabel>();
        TestUtil.Set(info, "m_LblMode", mode);

        info.SetSongMode(SongMode.Taiko);
        Assert.Equal("Taiko", mode.text);
        Object.Destroy(mode.gameObject);
    }

    [Fact]
    public void AMedalRewardShowsTheMedalTheServerSent()
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        // One medal, ID 9001.
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_GET_MEDALINFO);
        frame.PutUShort(1);
        frame.PutInt(9001);
        NetMsgObserver observer = new NetMsgObserver();
        // The medal logic has to be registered for the server's medal info to be stored before the
        // reward uses it.
        MedalLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        observer.Disable();

        GameObject go = new GameObject("reward");
        GlobUI_RewardItem item = go.AddComponent<GlobUI_RewardItem>();
        TestUtil.Set(item, "m_GoodsItem", go.AddComponent<GlobUI_GoodsItemEx>());
        MedalUI_MedalEquipItem medal = new GameObject("medal").AddComponent<MedalUI_MedalEquipItem>();
        TestUtil.Set(item, "m_MedalItem", medal);

        // The second argument comes back as m_IsVipReward.
        item.InitItem(new QuestMedalItem(9001, true));
        Assert.Equal(9001, TestUtil.Get<MedalInfo>(medal, "m_MedalInfo").m_nID);
        Assert.True(TestUtil.Get<bool>(medal, "m_IsVipReward"));
        Object.Destroy(go);
        Object.Destroy(medal.gameObject);
    }
}
