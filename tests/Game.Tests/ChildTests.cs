/*
 * Tests for the child screens: the explore map, the child shop, the child home, renaming, the
 * cutscene, speeding up an exploration and room props. xUnit builds a new ChildTests for each
 * test, so the constructor's fixture is fresh each time. That fixture is a test server, the loaded
 * tables and the child and mall logics on one observer. A test feeds server frames through
 * TestServer.Receive, clicks widgets by sending OnClick and reads what the client sent through
 * m_Server.Sent(), keyed by message type. Yes/no tip boxes are caught by Messenger listeners,
 * which keep the yes callback so the test can confirm. Dispose tears the fixture down again.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.ChildExplore;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class ChildTests : System.IDisposable
{
    /// <summary>
    /// Created in the constructor and disposed in Dispose, so each test talks to its own server.
    /// </summary>
    TestServer m_Server;
    /// <summary>
    /// Shared by the child and mall logics, which both register on it before it is enabled.
    /// </summary>
    NetMsgObserver m_Observer = new NetMsgObserver();
    /// <summary>
    /// An inactive object holding the GameStart component that becomes CommonLogicData.UnityLogic.
    /// </summary>
    GameObject m_Logic;
    /// <summary>
    /// The yes callback of the last yes/no box shown through either listener. It stays null until a
    /// box appears, so Assert.NotNull(m_Yes) checks that a click raised one.
    /// </summary>
    CallBKNoData m_Yes;

    // A boy connected to a listening "server", the tables loaded, the child and mall logics
    // receiving and the game's logic host serving scene changes, as the start sets them going.
    public ChildTests()
    {
        // Engine state and UI are static and outlive a test instance, so both are cleared before
        // the new fixture is built.
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        m_Server = new TestServer();
        // The labels the tests assert, such as the task and goods names, come from these tables,
        // so they must load before any window opens.
        StaticData.LoadStaticData(StaticData.DataDir);
        m_Logic = new GameObject("GameStart");
        m_Logic.SetActive(false);
        CommonLogicData.UnityLogic = m_Logic.AddComponent<GameStart>();
        BriefAttr boy = new BriefAttr();
        boy.m_bIsBoy = true;
        // A default main player with no bag data; tests that need items replace it through
        // BoyHolding.
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(boy, true, null, null, true);
        ChildLogic.CreateLogic(m_Observer).RegistNetMessage();
        MallLogic.CreateLogic(m_Observer).RegistNetMessage();
        // Enabled only after both logics have registered their messages.
        m_Observer.Enable();
        // Two overloads of the yes/no box are caught, and both store only the yes callback.
        Messenger<string, CallBKNoData, CallBKNoData>.AddListener("TIPBOX_SHOW_YRSNO_PARAM3", OnYesNo);
        Messenger<string, string, CallBKNoData, CallBKNoData>.AddListener("TIPBOX_SHOW_YRSNO_PARAM4", OnYesNo4);
    }

    public void Dispose()
    {
        // Messenger listeners are static, so without this removal they would keep pointing at this
        // disposed instance during later tests.
        Messenger<string, CallBKNoData, CallBKNoData>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM3", OnYesNo);
        Messenger<string, string, CallBKNoData, CallBKNoData>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM4", OnYesNo4);
        m_Observer.Disable();
        m_Server.Dispose();
        UIMgr.DestoryAllUI();
        CommonLogicData.UnityLogic = null;
        EngineLoop.Reset();
    }

    /// <summary>
    /// The tip text and the no callback are ignored; a test can only confirm.
    /// </summary>
    void OnYesNo(string tips, CallBKNoData yes, CallBKNoData no)
    {
        m_Yes = yes;
    }

    void OnYesNo4(string tips, string yesText, CallBKNoData yes, CallBKNoData no)
    {
        m_Yes = yes;
    }

    /// <summary>
    /// Finds a child widget by path, fails the test if it is missing and sends it OnClick.
    /// </summary>
    static void Click(Component owner, string path)
    {
        Transform t = owner.transform.Find(path);
        Assert.NotNull(t);
        // DontRequireReceiver keeps Unity from reporting an error when no component on the object
        // handles OnClick.
        t.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        // Two frames pass so the effects of the click settle before the caller asserts.
        TestUtil.Frames(2);
    }

    // One dock of the explore map: task, state, no children, end time, no exp, no rewards.
    // The main player: a boy (role id roleID) holding count of the item itemID in his bag.
    static void BoyHolding(uint itemID, ushort count, uint roleID)
    {
        // A one-entry bag buffer. Only itemID and count vary; the other fields are written in the
        // order the player logic reads them.
        NetWriteBuffer bag = new NetWriteBuffer();
        bag.PutUShort(1);
        bag.PutByte((byte)Item_Column.ItemBagColumn_Expandable);
        bag.PutUShort(0);
        bag.PutUInt(itemID);
        bag.PutUShort(count);
        bag.PutInt(-1);
        bag.PutBool(false);
        bag.PutUInt(0);
        byte[] items = bag.ToArray();
        BriefAttr boy = new BriefAttr();
        boy.m_bIsBoy = true;
        boy.m_nRoleID = roleID;
        // Replaces the constructor's main player. The roleID lets HomeInfo name this player as the
        // one who brought the child out and as her parent.
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(boy, true, new NetReadBuffer(items, 0, items.Length), null, true);
    }

    /// <summary>
    /// The frame starts with a dock count of 1, so each call describes a single dock. The end time
    /// is written as 0; the speed-up test raises it afterwards.
    /// </summary>
    static NetWriteBuffer DockInfo(ushort taskID, ChildExploreState state)
    {
        NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_GetChildExploreInfo);
        frame.PutUShort(1);
        frame.PutUShort(taskID);
        frame.PutByte((byte)state);
        frame.PutUShort(0);
        frame.PutUInt(0);
        frame.PutUInt(0);
        frame.PutUShort(0);
        return frame;
    }

    [Fact]
    public void ExploreShowsTheDockDetailAndSendsTheChildOut()
    {
        // Home info with zero children, so the explore map opens with no child to send.
        NetWriteBuffer home = TestServer.Frame(GameMsgType.MSG_S2C_GetHomeInfoRes);
        home.PutUShort(0);
        TestServer.Receive(home);
        TestServer.Receive(DockInfo(1, ChildExploreState.NotDo));
        UIMgr.ShowUISync(UIFlag.ui_childexplore);
        // Three frames let the window finish opening before its fields are read.
        TestUtil.Frames(3);
        ChildExploreCtrl wnd = (ChildExploreCtrl)UIMgr.GetUIWnd(UIFlag.ui_childexplore);
        ChildExplore_DetailInfo detail = TestUtil.Get<ChildExplore_DetailInfo>(wnd, "m_DetailUI");
        Assert.False(detail.gameObject.activeSelf);
        ChildExploreDockItem dock = TestUtil.Get<List<ChildExploreDockItem>>(wnd, "m_DockList")[0];
        // A dock in the NotDo state shows the "tansuo" sprite.
        Assert.Equal("tansuo", TestUtil.Get<UISprite>(dock, "m_ExploreState").spriteName);

        // Clicking the dock asks the server for that dock's info, sending 1. The reply fed back
        // next is what the detail is then checked against.
        dock.SendMessage("OnClick");
        Assert.Equal(1, m_Server.Sent()[GameMsgType.MSG_C2S_GetChildExploreInfo].GetUShort());
        TestServer.Receive(DockInfo(1, ChildExploreState.NotDo));

        Assert.True(detail.gameObject.activeSelf);
        Assert.Equal("Walk in the forest", TestUtil.Get<UILabel>(detail, "m_TitleRequest").text);
        Assert.True(TestUtil.Get<GameObject>(detail, "m_NotDoBtn").activeSelf);

        // The NotDo button raises a yes/no box; confirming it sends RequestExploreTask for 1.
        TestUtil.Get<GameObject>(detail, "m_NotDoBtn").SendMessage("OnClick");
        Assert.NotNull(m_Yes);
        m_Yes();
        Dictionary<GameMsgType, NetReadBuffer> sent = m_Server.Sent();
        Assert.True(sent.ContainsKey(GameMsgType.MSG_C2S_RequestExploreTask));
        Assert.Equal(1, sent[GameMsgType.MSG_C2S_RequestExploreTask].GetUShort());

        // A reply with result 0, id 1, a time of 3600 and a zero count; after it the detail is
        // hidden again.
        NetWriteBuffer res = TestServer.Frame(GameMsgType.MSG_S2C_RequestExploreTaskRes);
        res.PutByte(0);
        res.PutUShort(1);
        res.PutUInt(3600);
        res.PutUShort(0);
        TestServer.Receive(res);
        Assert.False(detail.gameObject.activeSelf);

        // A dock whose task has no row shows the detail without a task: exploring sends nothing.
        wnd.OpenDetailExplore(99);
        Assert.True(detail.gameObject.activeSelf);
        // OnClickExplore is non-public, so reflection calls it directly, bypassing any button.
        typeof(ChildExplore_DetailInfo).GetMethod("OnClickExplore", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(detail, null);
        Assert.False(m_Server.Sent().ContainsKey(GameMsgType.MSG_C2S_RequestExploreTask));
    }

    // A child picked in the detail stays picked when another dock's exploration ends and the
    // detail redraws, and exploring then sends that child.
    [Fact]
    public void AChildPickedInTheDetailStaysPickedWhenTheDetailRedraws()
    {
        // Lily (11) at home, so the detail has a first child to pick.
        TestServer.Receive(HomeInfo(0, 0));
        UIMgr.ShowUISync(UIFlag.ui_childexplore);
        TestUtil.Frames(3);
        ChildExploreCtrl wnd = (ChildExploreCtrl)UIMgr.GetUIWnd(UIFlag.ui_childexplore);
        ChildExplore_DetailInfo detail = TestUtil.Get<ChildExplore_DetailInfo>(wnd, "m_DetailUI");
        TestServer.Receive(DockInfo(1, ChildExploreState.NotDo));
        // The select mask of the first child slot shows whether that child is picked.
        GameObject picked = TestUtil.Get<GameObject>(TestUtil.Get<ChildExplore_ChildInfo>(detail, "m_ChildFirst"), "m_SelectMask");
        detail.SendMessage("OnClickFirstChild");
        Assert.True(picked.activeSelf);

        // Dock 2 finishing is a different dock from the one shown, yet it makes the detail redraw.
        NetWriteBuffer done = TestServer.Frame(GameMsgType.MSG_S2C_CompleteExploreTask);
        done.PutUShort(2);
        done.PutUShort(0);
        done.PutUInt(0);
        TestServer.Receive(done);
        Assert.True(picked.activeSelf);

        // Called with its result dropped, so the messages read below come from the explore step
        // that follows.
        m_Server.Sent();
        TestUtil.Get<GameObject>(detail, "m_NotDoBtn").SendMessage("OnClick");
        m_Yes();
        // Read back in order: 1, then 1, then child id 11, the id HomeInfo gives Lily.
        NetReadBuffer sent = m_Server.Sent()[GameMsgType.MSG_C2S_RequestExploreTask];
        Assert.Equal(1, sent.GetUShort());
        Assert.Equal(1, sent.GetUShort());
        Assert.Equal(11u, sent.GetUInt());
    }

    [Fact]
    public void TheShopAsksForTheChildGoodsShowsThemAndBuyingWithoutMBOffersTheStoreAndWithItAsksTheServer()
    {
        // Clears cached goods so that opening the shop has to ask the server for them.
        ChildShopData.DestroyData();
        UIMgr.ShowUISync(UIFlag.ui_childshop);
        TestUtil.Frames(3);
        Dictionary<GameMsgType, NetReadBuffer> sent = m_Server.Sent();
        Assert.True(sent.ContainsKey(GameMsgType.MSG_C2S_MallGoodsInfo));
        // The goods type is sent as an int, and ChildAll is asked for.
        Assert.Equal((int)GoodsType.ChildAll, sent[GameMsgType.MSG_C2S_MallGoodsInfo].GetInt());

        // A single good, item 60001, priced at 100 in MB.
        NetWriteBuffer goods = TestServer.Frame(GameMsgType.MSG_S2C_AllMallGoodsInfo);
        goods.PutUShort(1);
        goods.PutUShort(1);
        goods.PutUShort(1);
        goods.PutUInt(60001);
        goods.PutUInt(60001);
        goods.PutByte((byte)Pay_Type.MB);
        goods.PutUInt(100);
        goods.PutUInt(0);
        goods.PutByte(0);
        goods.PutBool(false);
        goods.PutByte(1);
        TestServer.Receive(goods);

        ChildShopCtrl wnd = (ChildShopCtrl)UIMgr.GetUIWnd(UIFlag.ui_childshop);
        ChildShopItem item = wnd.GetComponentsInChildren<ChildShopItem>(true)[0];
        Assert.Equal("Baby Overalls", TestUtil.Get<UILabel>(TestUtil.Get<MallGoodsItem>(item, "m_ChildShopItem"), "m_LabelName").text);
        // Asked for one currency, the shop lists only the goods paid in it.
        Assert.Single(ChildShopData.GetGoodsListByTypeArray(new GoodsType[] { GoodsType.ChildAll }, GoodsCoinCategory.MB));
        Assert.Empty(ChildShopData.GetGoodsListByTypeArray(new GoodsType[] { GoodsType.ChildAll }, GoodsCoinCategory.GlodCoin));

        // The number of billing requests before the click, so the test can check that exactly one
        // is added.
        int payments = Billing.BillingService.Requests.Count;
        // With no Pt the buy raises a yes/no box. Confirming it opens a billing request and sends
        // the server nothing.
        Click(item, "BuyBtn");
        Assert.NotNull(m_Yes);
        m_Yes();
        Assert.Equal(payments + 1, Billing.BillingService.Requests.Count);
        Assert.Empty(m_Server.Sent());

        // Setting Pt to 100, the price written above, makes the next click send MallBuy with no
        // confirm step.
        CommonLogicData.MainPlayer.RoleAttr.Pt = 100;
        Click(item, "BuyBtn");
        NetReadBuffer buy = m_Server.Sent()[GameMsgType.MSG_C2S_MallBuy];
        Assert.Equal(60001u, buy.GetUInt());
        Assert.Equal((byte)Pay_Type.MB, buy.GetByte());
    }

    // The server's home info while the adventure window is up opens the child home, the child in
    // its slot; sending it away asks first, then asks the server for that child.
    [Fact]
    public void TheHomeInfoOverTheAdventureOpensTheHomeWithTheChildAndSendingItAwayAsksTheServer()
    {
        UIMgr.ShowUISync(UIFlag.ui_adventure);
        TestUtil.Frames(3);
        // Home info arriving while the adventure window is up is what opens the child home.
        TestServer.Receive(HomeInfo(0, 0));

        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_childhome));
        ChildOperateBase[] slots = TestUtil.Get<ChildOperateBase[]>(UIMgr.GetUIWnd(UIFlag.ui_childhome), "m_OperateBase");
        // One child in the home info fills slot 0 only; slot 1 stays hidden.
        Assert.True(slots[0].gameObject.activeSelf);
        Assert.Equal("Lily", TestUtil.Get<UILabel>(slots[0], "m_ChildName").text);
        Assert.False(slots[1].gameObject.activeSelf);

        // Drops earlier messages so the assertion below sees only the sending-away click.
        m_Server.Sent();
        Click(slots[0], "SentAwayBtn");
        // The click alone sends nothing; the request goes out only after the box is confirmed.
        Assert.Empty(m_Server.Sent());
        m_Yes();
        // The request carries Lily's id, 11.
        Assert.Equal(11u, m_Server.Sent()[GameMsgType.MSG_C2S_SendAwayChild].GetUInt());
    }

    // A slot's rename button opens the rename panel on the child's name; its confirm asks the
    // server for the name typed, and the server's answer renames the child and hides the panel.
    [Fact]
    public void RenamingAChildAsksTheServerWhoseAnswerRenamesIt()
    {
        UIMgr.ShowUISync(UIFlag.ui_adventure);
        TestUtil.Frames(3);
        TestServer.Receive(HomeInfo(0, 0));
        ChildOperateBase slot = TestUtil.Get<ChildOperateBase[]>(UIMgr.GetUIWnd(UIFlag.ui_childhome), "m_OperateBase")[0];
        Click(slot, "ChangeNameBtn");
        ChangeChildName panel = TestUtil.Get<ChangeChildName>(slot, "m_ChildChangeNameObj");
        UIInput input = TestUtil.Get<UIInput>(panel, "m_NameInput");
        // The panel opens already filled with the child's current name.
        Assert.Equal("Lily", input.text);

        input.text = "Mia";
        // Drops earlier messages so the rename request is read on its own.
        m_Server.Sent();
        Click(panel, "BtnConfirm");
        NetReadBuffer asked = m_Server.Sent()[GameMsgType.MSG_C2S_ChangeChildName];
        Assert.Equal(11u, asked.GetUInt());
        // The name is read back as a length-prefixed string, matching what the panel typed.
        Assert.Equal("Mia", asked.GetPerfixString());

        // A reply with result 0, the child id and the new name.
        NetWriteBuffer renamed = TestServer.Frame(GameMsgType.MSG_S2C_ChangeChildNameRes);
        renamed.PutByte(0);
        renamed.PutUInt(11);
        renamed.PutString("Mia");
        TestServer.Receive(renamed);
        Assert.Equal("Mia", TestUtil.Get<UILabel>(slot, "m_ChildName").text);
        Assert.False(panel.gameObject.activeSelf);
    }

    // The cutscene's scene takes the world scene's place, the main player standing at the male
    // place of its stand; closing it brings one world scene back.
    [Fact]
    public void TheCutsceneOpensItsWindowAndClosingItGoesBackToTheWorld()
    {
        // A world scene is loaded first so that the cutscene has a scene to replace.
        SceneSwitchMgr.TrySwitch(new WorldSceneSwitch(UIFlag.ui_world, null));
        TestUtil.Frames(5);
        SceneSwitchMgr.TrySwitch(new ChildCGSceneSwitch(CGType.SongZou));
        TestUtil.Frames(5);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_child_cg));
        Assert.True(ChildData.IsInCG);
        // Assert.Single checks that the cutscene scene replaced the world scene instead of adding
        // a second one.
        CSceneBehaviour scene = (CSceneBehaviour)Assert.Single(Object.FindObjectsOfType(typeof(CSceneBehaviour)));
        Assert.Equal(CGType.SongZou, scene.GetComponent<ChildCGBehaviour>().CurCGType);
        // Index 0 is the first stand, and the main player is placed at its male position.
        Assert.NotNull(scene.GetStandPlayerPositions(0)[(int)Sex_Type.Male].GetComponent<PlayerBase>());

        Click(UIMgr.GetUIWnd(UIFlag.ui_child_cg), "CloseBtn");
        // Eighty frames let the switch back to the world complete before the checks.
        TestUtil.Frames(80);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_child_cg));
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_world));
        Assert.False(ChildData.IsInCG);
        scene = (CSceneBehaviour)Assert.Single(Object.FindObjectsOfType(typeof(CSceneBehaviour)));
        // After closing, the one remaining scene object is running a WorldScene again.
        Assert.IsType<WorldScene>(scene.CurScene);
    }

    [Fact]
    public void AnExplorationUnderWayIsSpedUpWithAFeatherFromTheBag()
    {
        // Two of item 60002 in the bag of a boy with role id 0.
        BoyHolding(60002, 2, 0);
        NetWriteBuffer home = TestServer.Frame(GameMsgType.MSG_S2C_GetHomeInfoRes);
        home.PutUShort(0);
        TestServer.Receive(home);
        UIMgr.ShowUISync(UIFlag.ui_childexplore);
        TestUtil.Frames(3);
        ChildExploreCtrl wnd = (ChildExploreCtrl)UIMgr.GetUIWnd(UIFlag.ui_childexplore);
        // Dock 1 under way, so the speed button has an exploration to act on.
        TestServer.Receive(DockInfo(1, ChildExploreState.Doing));

        // The speed panel is expected to list exactly one usable item, the feather held in the
        // bag.
        Click(wnd, "SpeedBtn");
        ChildExplore_SpeedCtrl speed = TestUtil.Get<ChildExplore_SpeedCtrl>(wnd, "m_SpeedUI");
        Assert.True(speed.gameObject.activeSelf);
        ChildExplore_SpeedItem feather = Assert.Single(speed.GetComponentsInChildren<ChildExplore_SpeedItem>(false));

        // the dock's end time (0 here) is not above the feather's limit: it only tells so
        int tips = 0;
        // Counts the OK tips shown by the first click; the test expects one and no message sent.
        Callback<string, CallBKNoData> onTip = delegate(string tip, CallBKNoData ok) { tips++; };
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", onTip);
        Click(feather, "ItemBtn");
        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", onTip);
        Assert.Equal(1, tips);
        Assert.Empty(m_Server.Sent());

        // Raising the dock's end time to 3600 lets the same click raise a confirm box that carries
        // data.
        ChildExploreData.GetExploreDockByID(1).m_EndTime = 3600;
        CallBKWithData yes = null;
        object yesData = null;
        Callback<string, CallBKWithData, object, CallBKWithData, object> onYesNo = delegate(string tip, CallBKWithData y, object data, CallBKWithData n, object nData) { yes = y; yesData = data; };
        Messenger<string, CallBKWithData, object, CallBKWithData, object>.AddListener("TIPBOX_SHOW_YRSNO_PARAM5", onYesNo);
        Click(feather, "ItemBtn");
        Messenger<string, CallBKWithData, object, CallBKWithData, object>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM5", onYesNo);
        // The yes callback is passed back the data the box was given, as the box itself would.
        yes(yesData);
        NetReadBuffer sent = m_Server.Sent()[GameMsgType.MSG_C2S_RequestSpeedUp];
        // The request holds dock 1, then item 60002.
        Assert.Equal(1, sent.GetUShort());
        Assert.Equal(60002u, sent.GetUInt());

        // A reply with result 0, dock 1 and a new time of 1800; it hides the speed panel.
        NetWriteBuffer res = TestServer.Frame(GameMsgType.MSG_S2C_RequestSpeedUpRes);
        res.PutByte(0);
        res.PutUShort(1);
        res.PutUInt(1800);
        TestServer.Receive(res);
        Assert.False(speed.gameObject.activeSelf);
    }

    [Fact]
    public void ARoomPropFromTheBagIsUsedOnTheChildOutAndTheAnswerClosesTheWindow()
    {
        // One of item 60003 held by role 7, and HomeInfo(7, 7) makes that role both the one who
        // brought Lily out and her parent.
        BoyHolding(60003, 1, 7);
        TestServer.Receive(HomeInfo(7, 7));

        UIMgr.ShowUISync(UIFlag.ui_childroomprops);
        TestUtil.Frames(3);
        ChildRoomPropsCtrl wnd = (ChildRoomPropsCtrl)UIMgr.GetUIWnd(UIFlag.ui_childroomprops);
        // Exactly one room prop is shown, the one in the bag.
        ChildRoomPropsItem toyBox = Assert.Single(wnd.GetComponentsInChildren<ChildRoomPropsItem>(false));

        CallBKWithData yes = null;
        object yesData = null;
        Callback<string, CallBKWithData, object, CallBKWithData, object> onYesNo = delegate(string tip, CallBKWithData y, object data, CallBKWithData n, object nData) { yes = y; yesData = data; };
        Messenger<string, CallBKWithData, object, CallBKWithData, object>.AddListener("TIPBOX_SHOW_YRSNO_PARAM5", onYesNo);
        Click(toyBox, "ItemBtn");
        Messenger<string, CallBKWithData, object, CallBKWithData, object>.RemoveListener("TIPBOX_SHOW_YRSNO_PARAM5", onYesNo);
        yes(yesData);
        // The request holds the item id first, then child id 11.
        NetReadBuffer sent = m_Server.Sent()[GameMsgType.MSG_C2S_UseInterAct];
        Assert.Equal(60003u, sent.GetUInt());
        Assert.Equal(11u, sent.GetUInt());

        // The reply puts the child id before the item id, the reverse of the request.
        NetWriteBuffer res = TestServer.Frame(GameMsgType.MSG_S2C_UseInterActRes);
        res.PutByte(0);
        res.PutUInt(11);
        res.PutUInt(60003);
        TestServer.Receive(res);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_childroomprops));
    }

    // The server's home info with one child, Lily (11): who brought her out (0: at home), her parent.
    static NetWriteBuffer HomeInfo(uint bringOutID, uint parentsID)
    {
        // The frame holds a child count of 1 and then that child's fields. Only the id, name, sex,
        // bringOutID and parentsID carry meaning in the tests; the rest are zero or one.
        NetWriteBuffer home = TestServer.Frame(GameMsgType.MSG_S2C_GetHomeInfoRes);
        home.PutUShort(1);
        home.PutUInt(11);
        home.PutString("Lily");
        home.PutByte((byte)Sex_Type.Female);
        home.PutUShort(1);
        home.PutUInt(0);
        home.PutByte(0);
        home.PutUInt(0);
        home.PutUInt(0);
        home.PutUInt(bringOutID);
        home.PutUInt(parentsID);
        home.PutUInt(0);
        home.PutUShort(0);
        return home;
    }

}
