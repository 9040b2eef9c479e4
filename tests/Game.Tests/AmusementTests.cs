using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own connection and UI, so the order the tests run in does not matter as
/// long as every test ends with Close or LeavePark.
/// </summary>
public class AmusementTests
{
    // The client connected to a listening "server" with the static data loaded, as the start sets
    // them going.
    static NetworkStream Connect(TcpListener listener)
    {
        // Clears what an earlier test left behind: queued loop work, open windows and the old
        // connection.
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        // The listener is bound to port 0, so the port is only known once Start has run; reading
        // LocalEndpoint before Start would give no usable port.
        listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        StaticData.LoadStaticData(StaticData.DataDir);
        // AcceptTcpClient blocks until the client's connection arrives; the returned stream is the
        // server's side, from which tests read the client's messages.
        return listener.AcceptTcpClient().GetStream();
    }

    /// <summary>
    /// Undoes Connect in reverse: windows first, then one frame so the UI teardown can finish, then
    /// the client's socket, then the listener.
    /// </summary>
    static void Close(TcpListener listener)
    {
        UIMgr.DestoryAllUI();
        TestUtil.Frames(1);
        NetworkMgr.Close();
        listener.Stop();
    }



    /// <summary>
    /// Transform.Find takes a slash-separated child path, as in
    /// "m_InteractMainCtrl/m_VehicleControl/m_BtnInvite". A wrong path makes Find return null, and
    /// the .gameObject access then throws, failing the test at the click. Sending "OnClick" runs
    /// the same handler a button press would.
    /// </summary>
    static void Click(Component window, string path)
    {
        window.transform.Find(path).gameObject.SendMessage("OnClick");
    }

    /// <summary>
    /// Shared by every test that listens for tips, so each one clears it first and removes its
    /// listener at the end; a listener left in place would keep adding later tests' tips here.
    /// </summary>
    static List<string> s_Tips = new List<string>();

    // Tips the tips box would show go to s_Tips.
    static void OnTips(string text, CallBKNoData ok)
    {
        // The ok callback is ignored, so a tip's button is never pressed in these tests.
        s_Tips.Add(text);
    }

    /// <summary>
    /// Walks the hall from the opening list request to the server refusing a wrong password.
    /// </summary>
    [Fact]
    public void TheHallListsTheServersRoomsAndARoomWithAPasswordAsksForItAndShowsTheServersRefusal()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        s_Tips.Clear();
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", OnTips);

        // Opening the hall asks for page 0 of the room list two frames later; SentBody consumes
        // that request so later reads see only newer messages.
        UIMgr.ShowUISync(UIFlag.ui_amusementhall);
        TestUtil.Frames(2);
        Assert.Equal(0, TestServer.SentBody(server, GameMsgType.MSG_C2S_RequestAmusementRoomList).GetUShort());

        // A list of one room, id 7, on page 0 of 1, followed by its fields in the order the hall
        // reads them.
        NetWriteBuffer list = TestServer.Frame(GameMsgType.MSG_S2C_GetAmuseRoomListRes);
        list.PutUShort(0);              // page
        list.PutUShort(1);              // rooms in all
        list.PutUShort(1);
        list.PutUInt(7);
        list.PutString("Fun");
        list.PutBool(true);             // a password
        list.PutBool(false);
        list.PutByte(2);                // the scene of this line
        list.PutByte(8);
        list.PutByte(0);
        list.PutByte(1);                // a boy
        list.PutByte(2);                // two girls
        // The byte values above feed the assertions below: scene 2 is shown as "Seaside", the
        // password flag shows the lock, and 1 boy plus 2 girls fill three of the four guest slots.
        // The empty fourth slot gets "t_wu".
        NetworkMgr.OnReceiveFrame(list.ToArray());
        TestUtil.Frames(3);
        AmusementHall_Control hall = (AmusementHall_Control)UIMgr.GetUIWnd(UIFlag.ui_amusementhall);
        AmusementHall_RoomItem room = null;
        // The loop keeps the last room item found; the list holds one room, so it is the room with
        // id 7.
        foreach (AmusementHall_RoomItem item in hall.GetComponentsInChildren<AmusementHall_RoomItem>())
        {
            room = item;
        }
        // The id 7 is shown zero-padded to three digits, giving "007".
        Assert.Equal("007", TestUtil.Get<UILabel>(room, "m_RoomIDLabel").text);
        Assert.Equal("Fun", TestUtil.Get<UILabel>(room, "m_RoomName").text);
        Assert.Equal("Seaside", TestUtil.Get<UILabel>(room, "m_SceneName").text);
        Assert.True(TestUtil.Get<UISprite>(room, "m_LockSprite").gameObject.activeSelf);
        UISprite[] guests = TestUtil.Get<UISprite[]>(room, "m_GuestSprite");
        Assert.Equal(new[] { "t_nan01", "t_nv01", "t_nv01", "t_wu" }, new[] { guests[0].spriteName, guests[1].spriteName, guests[2].spriteName, guests[3].spriteName });
        Assert.Equal("1/1", TestUtil.Get<UILabel>(hall, "m_Page").text);

        // Clicking a room only tries to enter it, by its id. The password box appears once the
        // server answers that room 7 needs one.
        room.SendMessage("OnClick");
        Assert.Equal(7u, TestServer.SentBody(server, GameMsgType.MSG_C2S_TryEnterAmusementRoom).GetUInt());
        NetWriteBuffer needPwd = TestServer.Frame(GameMsgType.MSG_S2C_AmuseRoomRequirePwd);
        needPwd.PutUInt(7);
        NetworkMgr.OnReceiveFrame(needPwd.ToArray());
        AmusementHall_Password pwd = TestUtil.Get<AmusementHall_Password>(hall, "m_RoomPwd");
        Assert.True(pwd.gameObject.activeSelf);
        TestUtil.Get<UIInput>(pwd, "m_InputPwd").text = "abc";
        // Confirming sends the room id and the typed password as a length-prefixed string, and
        // closes the box before any answer arrives.
        Click(pwd, "BtnConfirm");
        NetReadBuffer enter = TestServer.SentBody(server, GameMsgType.MSG_C2S_RequestEnterAmusementRoom);
        Assert.Equal(7u, enter.GetUInt());
        Assert.Equal("abc", enter.GetPerfixString());
        Assert.False(pwd.gameObject.activeSelf);

        NetWriteBuffer wrong = TestServer.Frame(GameMsgType.MSG_S2C_EnterAmuseRoomFail);
        // The server sends a key, not display text; the client turns it into the tip checked
        // below.
        wrong.PutString("AmuseRoom_PwdError");
        NetworkMgr.OnReceiveFrame(wrong.ToArray());
        Assert.Equal(new[] { "The password is wrong." }, s_Tips.ToArray());
        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        Close(listener);
    }

    /// <summary>
    /// A quest's jump button must swap the adventure window for the hall, and the hall's back
    /// button must bring the adventure window back.
    /// </summary>
    [Fact]
    public void AnAdventureQuestWhoseJumpIsTheHallOpensItInThePlaceOfTheAdventureWindowAndItsBackButtonReturns()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        // The quest logic needs a main player, and both logics receive messages only through the
        // observer, which is enabled after both have registered.
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, null, null, true);
        NetMsgObserver observer = new NetMsgObserver();
        LoveDance.Client.Logic.Adventure.AdventureLogic.CreateLogic(observer).RegistNetMessage();
        LoveDance.Client.Logic.MiShu.QuestLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        // The state message arrives before the adventure window opens, so quest 101 is already
        // known to be under way when the quest list is built.
        NetWriteBuffer state = TestServer.Frame(GameMsgType.MSG_S2C_GetQuestStateRes);     // at login: quest 101 under way
        state.PutUShort(1);
        state.PutUShort(101);
        state.PutUShort((ushort)LoveDance.Client.Data.MiShu.QuestState.Doing);
        NetworkMgr.OnReceiveFrame(state.ToArray());

        UIMgr.ShowUISync(UIFlag.ui_adventure);
        TestUtil.Frames(3);
        // The configuration is read field by field in this order, so adding, dropping or
        // reordering a Put call shifts every later field.
        NetWriteBuffer config = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestConfigRes);
        config.PutBool(true);
        config.PutBool(true);               // the quests open
        foreach (int n in new[] { 0, 1, 0, 0, 0, 0, 0, 500 })
        {
            config.PutInt(n);               // the week's end, the activity (week 1)
        }
        config.PutUShort(0);                // no items for either sex, no money
        config.PutUShort(0);
        config.PutUShort(0);
        foreach (int n in new[] { 1, 50, 1, 200, 0, 5 })
        {
            config.PutInt(n);               // the suits
        }
        config.PutUShort(0);                // the senior suit's items: none; its horn 2
        config.PutUShort(0);
        config.PutInt(2);
        config.PutUShort(1);                // quest 101, jumping to the amusement hall
        config.PutInt(1);
        config.PutInt(101);
        config.PutString("Have fun");
        config.PutString("Visit the park");
        // The last two values give quest 101 the amusement hall as its jump and the normal quest
        // type; the jump button below depends on these.
        foreach (int n in new[] { 3, 2, 0, 1, 10, (int)LoveDance.Client.Data.MiShu.JumpType.AmusementHall, (int)LoveDance.Client.Network.Adventure.AdventureQuestType.Normal })
        {
            config.PutInt(n);
        }
        config.PutUShort(0);                // no levels
        NetworkMgr.OnReceiveFrame(config.ToArray());
        Component adventure = UIMgr.GetUIWnd(UIFlag.ui_adventure);
        Click(adventure, "m_QuestBtn");
        NetWriteBuffer quests = TestServer.Frame(GameMsgType.MSG_S2C_Adventure_RequestQuestInfoRes);
        quests.PutUShort(1);
        // Quest 101 in the accepted state makes one quest item with a jump button.
        foreach (int n in new[] { 101, 0, 1, 0, (int)LoveDance.Client.Network.Adventure.AdventureQuestState.Accepted })
        {
            quests.PutInt(n);
        }
        NetworkMgr.OnReceiveFrame(quests.ToArray());
        TestUtil.Frames(2);
        // Up to here the hall has not opened, so no room-list request may have been sent.
        Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_RequestAmusementRoomList));

        AdventureQuestItem quest = Assert.Single(adventure.GetComponentsInChildren<AdventureQuestItem>());
        Click(quest, "m_JumpBtn");
        // The swap happens during the click itself, before any frame passes.
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_amusementhall));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_adventure));
        TestUtil.Frames(2);
        // The hall's own list request follows two frames later, just as when it is opened
        // directly.
        Assert.Equal(0, TestServer.SentBody(server, GameMsgType.MSG_C2S_RequestAmusementRoomList).GetUShort());
        Click(UIMgr.GetUIWnd(UIFlag.ui_amusementhall), "BtnBack");
        TestUtil.Frames(2);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_adventure));

        // The observer is disabled and the main player cleared so later tests start without these
        // handlers or globals.
        observer.Disable();
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = null;
        Close(listener);
    }

    /// <summary>
    /// Room creation and finding by id, each checked with a rejected input first and then an
    /// accepted one.
    /// </summary>
    [Fact]
    public void TheHallCreatesARoomOfAChosenTypeAndFindsOneByIdButSendsNeitherAChinesePasswordNorAnIdThatIsNoNumber()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        s_Tips.Clear();
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        UIMgr.ShowUISync(UIFlag.ui_amusementhall);
        TestUtil.Frames(2);
        AmusementHall_Control hall = (AmusementHall_Control)UIMgr.GetUIWnd(UIFlag.ui_amusementhall);
        // Reads away the hall's opening list request so that later reads see only what the dialogs
        // send.
        TestServer.SentBody(server, GameMsgType.MSG_C2S_RequestAmusementRoomList);

        Click(hall, "BtnCreate");
        AmusementHall_Create create = TestUtil.Get<AmusementHall_Create>(hall, "m_RoomCreate");
        Assert.True(create.gameObject.activeSelf);
        // Static data holds one room type here, the Seaside scene; until a type is picked the
        // confirm button is not expected to be enabled.
        AmusementHall_TypeItem seaside = Assert.Single(create.GetComponentsInChildren<AmusementHall_TypeItem>());
        Assert.Equal("Seaside", TestUtil.Get<UILabel>(seaside, "m_SceneName").text);
        seaside.SendMessage("OnClick");
        Assert.True(TestUtil.Get<UIImageButton>(create, "m_goSureBtn").isEnabled);
        // The escaped characters are Chinese, which the create dialog must refuse with a tip
        // before sending anything.
        TestUtil.Get<UIInput>(create, "m_InputPwd").text = "\u5bc6\u7801";
        Click(create, "m_goSureBtn");
        Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_RequestCreateAmusementRoom));
        Assert.Equal(new[] { "The password may not contain Chinese characters." }, s_Tips.ToArray());
        TestUtil.Get<UIInput>(create, "m_InputPwd").text = "pw";
        Click(create, "m_goSureBtn");
        // The request carries the picked type's two bytes, then the default room name "My Room"
        // and the password, both as length-prefixed strings. The first byte, 2, is the same value
        // the room list uses for the Seaside scene.
        NetReadBuffer created = TestServer.SentBody(server, GameMsgType.MSG_C2S_RequestCreateAmusementRoom);
        Assert.Equal(2, created.GetByte());
        Assert.Equal(1, created.GetByte());
        Assert.Equal("My Room", created.GetPerfixString());
        Assert.Equal("pw", created.GetPerfixString());
        Click(create, "BtnCancel");
        Assert.False(create.gameObject.activeSelf);

        AmusementHall_Find find = TestUtil.Get<AmusementHall_Find>(hall, "m_FindRoom");
        // Find is opened from the hall each time, because a failed search closes the find box too.
        Click(hall, "BtnFind");
        // "abc" is not a number, so the box closes without a request; "12" is sent as the room id
        // 12.
        TestUtil.Get<UIInput>(find, "m_InputRoomId").text = "abc";
        Click(find, "BtnFind");
        Assert.False(find.gameObject.activeSelf);
        Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_TryEnterAmusementRoom));
        Click(hall, "BtnFind");
        TestUtil.Get<UIInput>(find, "m_InputRoomId").text = "12";
        Click(find, "BtnFind");
        Assert.Equal(12u, TestServer.SentBody(server, GameMsgType.MSG_C2S_TryEnterAmusementRoom).GetUInt());

        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        Close(listener);
    }

    // The park entered with the main player (role 1) and a guest, Amy (role 9), at the given place,
    // as the room's info fills the park data (no message of the first commit carries it), served
    // by GameStart as the game's IUnityLogic (its own start is not run).
    static void EnterPark(float amyX)
    {
        // The GameObject is made inactive before GameStart is added, so Unity holds back its Awake
        // and Start. Only its role as CommonLogicData.UnityLogic is used.
        GameObject start = new GameObject("start");
        start.SetActive(false);
        LoveDance.Client.Logic.CommonLogicData.UnityLogic = start.AddComponent<GameStart>();
        BriefAttr me = new BriefAttr();
        me.m_nRoleID = 1;
        // Role 1 here matches the first park player below, so the park data can find the main
        // player among the guests.
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = PlayerManager.CreateLogic(me, true, null, null, true);
        LoveDance.Client.Network.Amusement.AmusementRoomInfo room = new LoveDance.Client.Network.Amusement.AmusementRoomInfo();
        LoveDance.Client.Network.Amusement.AmusementPlayer mine = new LoveDance.Client.Network.Amusement.AmusementPlayer();
        mine.m_RoleId = 1;
        LoveDance.Client.Network.Amusement.AmusementPlayer amy = new LoveDance.Client.Network.Amusement.AmusementPlayer();
        amy.m_RoleId = 9;
        amy.m_RoleName = "Amy";
        // The guest's x position lets the interaction tests place Amy near (1f) or far (10f) from
        // the main player.
        amy.m_fPosX = amyX;
        room.m_PlayerList.Add(mine);
        room.m_PlayerList.Add(amy);
        LoveDance.Client.Logic.Amusement.AmusementData.SerializeAmusementRoom(room);
    }

    /// <summary>
    /// Clears the globals EnterPark set before closing, so no later test finds a park player or
    /// GameStart.
    /// </summary>
    static void LeavePark(TcpListener listener)
    {
        LoveDance.Client.Logic.CommonLogicData.UnityLogic = null;
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = null;
        Close(listener);
    }

    /// <summary>
    /// An incoming invitation, accepted through the prompt.
    /// </summary>
    [Fact]
    public void AGuestsInvitationShowsTheAcceptPromptAndAgreeingTellsTheServerAndWaits()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        EnterPark(1f);
        UIMgr.ShowUISync(UIFlag.ui_amusementroom);
        TestUtil.Frames(2);
        AmusementUI_InteractMainCtrl interact = TestUtil.Get<AmusementUI_InteractMainCtrl>(UIMgr.GetUIWnd(UIFlag.ui_amusementroom), "m_InteractMainCtrl");

        NetWriteBuffer invite = TestServer.Frame(GameMsgType.MSG_S2C_InteractRequest);
        // The inviter is 9, Amy's role from EnterPark, so her name can be looked up in the park
        // data for the prompt.
        invite.PutUInt(9);
        invite.PutByte(1);              // a hug
        invite.PutBool(true);           // the player decides
        NetworkMgr.OnReceiveFrame(invite.ToArray());
        AmusementUI_InteractAccept accept = interact.InteractAccept;
        Assert.True(accept.gameObject.activeSelf);
        Assert.Equal("Amy invites you to Hug.", TestUtil.Get<UILabel>(accept, "m_LabelContent").text);

        Click(accept, "BtnYes");
        // The agreement sends a byte 0, a true flag and the action's name "Hug". The prompt then
        // hides and the auto-pathing view appears while the client waits.
        NetReadBuffer agree = TestServer.SentBody(server, GameMsgType.MSG_C2S_AgreeInteractRequest);
        Assert.Equal(0, agree.GetByte());
        Assert.True(agree.GetBool());
        Assert.Equal("Hug", agree.GetPerfixString());
        Assert.False(accept.gameObject.activeSelf);
        Assert.True(interact.AutoPathingInstance.gameObject.activeSelf);
        LeavePark(listener);
    }

    /// <summary>
    /// The client checks distance, then the guest's pose, and only after both pass does it send a
    /// request.
    /// </summary>
    [Fact]
    public void AnActionForAGuestTooFarOrBusyIsNotAskedForAndANearOneIsAndTheServersAnswerShows()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        EnterPark(10f);
        UIMgr.ShowUISync(UIFlag.ui_amusementroom);
        TestUtil.Frames(2);
        AmusementUI_InteractMainCtrl interact = TestUtil.Get<AmusementUI_InteractMainCtrl>(UIMgr.GetUIWnd(UIFlag.ui_amusementroom), "m_InteractMainCtrl");
        AmusementUI_InteractionCtrl actions = TestUtil.Get<AmusementUI_InteractionCtrl>(interact, "m_InteractionCtrl");
        LoveDance.Client.Logic.Prefab.ToastTips toast = LoveDance.Client.Logic.Prefab.DynamicPrefabMgr.Instance.ToastTips;
        LoveDance.Client.Network.Amusement.AmusementPlayer amy = LoveDance.Client.Logic.Amusement.AmusementData.GetAmusementGuestById(9);
        s_Tips.Clear();
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", OnTips);

        // Broadcasting Amy's role id plays the part of clicking her in the scene and opens the
        // action list.
        Messenger<uint>.Broadcast("AMUSEMENT_INTERACT_PLAYER_EVT", 9);      // a click on Amy
        Assert.True(actions.gameObject.activeSelf);
        // Amy is at x 10, too far, so only a toast shows and the action list closes.
        actions.RequestChooseInteractAction(1);
        Assert.Equal("Walk closer to the other player first.", TestUtil.Get<string>(toast, "m_Current"));
        Assert.False(actions.gameObject.activeSelf);
        amy.m_fPosX = 1f;
        amy.m_PoseAniID = 2;
        // Two hundred frames let the first toast expire, so m_Current then holds the new toast and
        // not the old one.
        TestUtil.Frames(200);           // the toast goes
        Messenger<uint>.Broadcast("AMUSEMENT_INTERACT_PLAYER_EVT", 9);
        // Amy is now near but has a pose animation (2) playing, so she counts as busy and still
        // nothing is sent.
        actions.RequestChooseInteractAction(1);
        Assert.Equal("The other player is busy.", TestUtil.Get<string>(toast, "m_Current"));
        Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_ChooseInteractAction));

        amy.m_PoseAniID = 0;
        Messenger<uint>.Broadcast("AMUSEMENT_INTERACT_PLAYER_EVT", 9);
        actions.RequestChooseInteractAction(1);
        // With her pose cleared the request is sent: Amy's role id, then the chosen action 1.
        NetReadBuffer choose = TestServer.SentBody(server, GameMsgType.MSG_C2S_ChooseInteractAction);
        Assert.Equal(9u, choose.GetUInt());
        Assert.Equal(1, choose.GetByte());
        // Result byte 3 becomes a refusal tip; result 0 means the request went out, and the
        // auto-pathing label then shows the waiting text.
        NetWriteBuffer refused = TestServer.Frame(GameMsgType.MSG_S2C_ChooseRes);
        refused.PutByte(3);
        NetworkMgr.OnReceiveFrame(refused.ToArray());
        Assert.Equal(new[] { "The other player can not interact now." }, s_Tips.ToArray());
        NetWriteBuffer asked = TestServer.Frame(GameMsgType.MSG_S2C_ChooseRes);
        asked.PutByte(0);
        NetworkMgr.OnReceiveFrame(asked.ToArray());
        Assert.Equal("Waiting for an answer...", TestUtil.Get<UILabel>(interact.AutoPathingInstance, "m_ContentLabel").text);

        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        LeavePark(listener);
    }

    /// <summary>
    /// The invite list is built from the park's players.
    /// </summary>
    [Fact]
    public void TheVehicleInviteListsTheParksOtherPlayersAndInvitesThoseTicked()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        EnterPark(1f);
        s_Tips.Clear();
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        UIMgr.ShowUISync(UIFlag.ui_amusementroom);
        TestUtil.Frames(2);
        Component room = UIMgr.GetUIWnd(UIFlag.ui_amusementroom);

        Click(room, "m_InteractMainCtrl/m_VehicleControl/m_BtnInvite");
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_vehicleinvite));
        Component invite = UIMgr.GetUIWnd(UIFlag.ui_vehicleinvite);
        // The park holds two players but only one item, so the main player is left out of the
        // list.
        Vehicle_InviteItem amy = Assert.Single(invite.GetComponentsInChildren<Vehicle_InviteItem>());
        Assert.Equal("Amy", TestUtil.Get<UILabel>(amy, "m_LabelName").text);
        // Inviting with nobody ticked gives a tip and sends nothing.
        Click(invite, "BtnInvite");
        Assert.Equal(new[] { "Pick the players to invite first." }, s_Tips.ToArray());
        Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_InviteCarpoolVehicle));

        amy.SendMessage("OnClick");     // ticked
        Click(invite, "BtnInvite");
        NetReadBuffer sent = TestServer.SentBody(server, GameMsgType.MSG_C2S_InviteCarpoolVehicle);
        // The request carries the scene (Amusement), a count of 1 and the ticked role id 9; the
        // window then closes.
        Assert.Equal((ushort)SceneMove.Amusement, sent.GetUShort());
        Assert.Equal(1, sent.GetUShort());
        Assert.Equal(9u, sent.GetUInt());
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_vehicleinvite));

        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", OnTips);
        LeavePark(listener);
    }

    /// <summary>
    /// The friend offer is shown from data handed to ShowUISync, without a server message.
    /// </summary>
    [Fact]
    public void TheHeartbeatPartnerIsOfferedAsAFriendWithTheVipNameColourAndTheCardAskedForAndConfirmAsksTheServer()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        LoveDance.Client.Logic.Friend.HeartBeatMakeFriendData partner = new LoveDance.Client.Logic.Friend.HeartBeatMakeFriendData();
        partner.m_FriendID = 9;
        partner.m_FriendName = "Amy";
        partner.m_IsVip = true;
        partner.m_VipLev = 3;

        UIMgr.ShowUISync(UIFlag.ui_heartbeatmakefriend, partner);
        Component window = UIMgr.GetUIWnd(UIFlag.ui_heartbeatmakefriend);
        UILabel name = TestUtil.Get<UILabel>(window, "m_RoleName");
        Assert.Equal("Amy", name.text);
        // VIP level 3 is expected to colour the name differently from the default white passed in.
        // The second assert makes sure the first cannot pass merely because both sides are white.
        Assert.Equal(LoveDance.Client.Logic.VIP.VIPData.GetVIPNameColor(3, Color.white), name.color);
        Assert.NotEqual(Color.white, name.color);
        // View asks for Amy's profile by role id. Confirm sends the friend request and closes the
        // window.
        Click(window, "BtnView");
        Assert.Equal(9u, TestServer.SentBody(server, GameMsgType.MSG_C2S_GetPersonInfo).GetUInt());
        Click(window, "BtnConfirm");
        Assert.Equal(9u, TestServer.SentBody(server, GameMsgType.MSG_C2S_AddFriend).GetUInt());
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_heartbeatmakefriend));
        Close(listener);
    }

    /// <summary>
    /// The heartbeat window's parts stay hidden until it is ready, and the selection markers only
    /// report partners in the room.
    /// </summary>
    [Fact]
    public void TheHeartbeatWindowHidesItsPartsUntilTheMatchIsSetAndAPickedPartnersMarkerTellsTheServer()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        UIMgr.ShowUISync(UIFlag.ui_heartbeat);
        HeartBeatUI_Control window = (HeartBeatUI_Control)UIMgr.GetUIWnd(UIFlag.ui_heartbeat);
        // Right after opening, the first part to hide is still inactive; after three frames
        // ReadyShow is true.
        Assert.False(TestUtil.Get<GameObject[]>(window, "m_SelfNeedHide")[0].activeSelf);
        TestUtil.Frames(3);
        Assert.True(window.ReadyShow);

        LoveDance.Client.Logic.Room.RoomPlayer amy = new LoveDance.Client.Logic.Room.RoomPlayer();
        amy.RoleID = 9;
        // Amy must be in RoomData for marker 9 to be accepted as a partner.
        LoveDance.Client.Logic.Room.RoomData.AddPlayerInfo(amy);
        HeartBeatSelectControl select = new GameObject("select").AddComponent<HeartBeatSelectControl>();
        HeartBeatSelectItem marker = new GameObject("marker").AddComponent<HeartBeatSelectItem>();
        HeartBeatSelectItem unbound = new GameObject("unbound").AddComponent<HeartBeatSelectItem>();
        // The control's boy and girl marker arrays are set by reflection, as a prefab would give
        // them.
        TestUtil.Set(select, "m_SelectBoy", new HeartBeatSelectItem[] { marker });
        TestUtil.Set(select, "m_SelectGirl", new HeartBeatSelectItem[] { unbound });
        marker.gameObject.SetActive(false);
        // A marker bound to role 0 sends nothing when clicked.
        unbound.InitSelectItem(0, select);      // no role: never valid
        unbound.SendMessage("OnSelectPartner");
        Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_SelectPartner));
        marker.InitSelectItem(9, select);
        // ShowSelectItem makes the marker visible; picking it sends role 9 and hides it again.
        marker.ShowSelectItem();
        Assert.True(marker.gameObject.activeSelf);
        marker.SendMessage("OnSelectPartner");
        Assert.Equal(9u, TestServer.SentBody(server, GameMsgType.MSG_C2S_SelectPartner).GetUInt());
        Assert.False(marker.gameObject.activeSelf);

        // The room data and the hand-made objects are removed so later tests do not see Amy or
        // these markers.
        LoveDance.Client.Logic.Room.RoomData.DestroyRoom();
        Object.Destroy(select.gameObject);
        Object.Destroy(marker.gameObject);
        Object.Destroy(unbound.gameObject);
        Close(listener);
    }

    /// <summary>
    /// Covers a device request and riding the device with the room window hidden.
    /// </summary>
    [Fact]
    public void ClickingAParkDeviceWalksThereAndAsksForItAndOnItThePlayerRidesInThePlaceOfTheRoomWindow()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        EnterPark(1f);
        // The park's root object as a scene file would give it: its stand (the entry point) and a
        // swing, device 3, whose seat the rider is put on.
        GameObject root = new GameObject("AmusementScene");
        // Kept inactive while the fields are set by reflection, so the components' Awake and
        // OnEnable run only after the references exist.
        root.SetActive(false);
        CSceneBehaviour scene = root.AddComponent<CSceneBehaviour>();
        IStandPlayerPosition stand = new GameObject("stand").AddComponent<IStandPlayerPosition>();
        // The stand gets two transforms, an entry point first and a door second.
        TestUtil.Set(stand, "m_PlayerPosition", new Transform[] { new GameObject("entry").transform, new GameObject("door").transform });
        TestUtil.Set(scene, "m_StandPlayerPosition", new IStandPlayerPosition[] { stand });
        GameObject swing = new GameObject("swing");
        swing.transform.parent = root.transform;
        swing.transform.position = new Vector3(0.3f, 0f, 0f);     // within reach: the stand-in moves no rigid body
        SceneItem device = swing.AddComponent<SceneItem>();
        // Index 3 is the device number the use request sends; m_Distance 0.5 is the reach within
        // which the swing at x 0.3 counts as reached.
        TestUtil.Set(device, "m_ItemIndex", 3);
        TestUtil.Set(device, "m_Distance", 0.5f);
        Transform seat = new GameObject("seat").transform;
        BehaviourOperation behaviour = swing.AddComponent<BehaviourOperation>();
        TestUtil.Set(behaviour, "m_PlayerMoveTo", seat);
        root.SetActive(true);
        // AmusementScene is added after activation and made the current scene so the entry code
        // below finds it.
        AmusementScene park = root.AddComponent<AmusementScene>();
        scene.CurScene = park;
        PlayerBase me = LoveDance.Client.Logic.CommonLogicData.MainPlayer;
        // The physics body is made step by step, with one frame per step, until the enumerator
        // ends.
        System.Collections.IEnumerator body = me.CreatePhysics(true, PhysicsType.Player);     // the main player's body, made on entering the world
        while (body.MoveNext())
        {
            TestUtil.Frames(1);
        }
        // Entering the park switches the main player's style to Amusement, as the assertion below
        // shows.
        park.PlayerEnterScene(true);
        UIMgr.ShowUISync(UIFlag.ui_amusementroom);
        Assert.Equal(PlayerStyleType.Amusement, me.CurrentStyle);

        // The click does not send at once; the request goes out two frames later, after the walk
        // to the swing.
        root.SendMessage("OnClickItem", swing);
        Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_DoAmusementAction));     // asked once there
        TestUtil.Frames(2);
        NetReadBuffer use = TestServer.SentBody(server, GameMsgType.MSG_C2S_DoAmusementAction);
        // The request carries the use-device action type and device 3.
        Assert.Equal((byte)AmusementActionType.UseDevice, use.GetByte());
        Assert.Equal(3, use.GetByte());

        // Role 1 using device 3 parents the main player to the swing's seat and hides the room
        // window. StopActionUseItem undoes both.
        LoveDance.Client.Logic.Amusement.AmusementData.DoActionUseItem(1, 3, 0, 0f, true);
        Assert.Same(seat, me.cachedTransform.parent);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_amusementroom));
        LoveDance.Client.Logic.Amusement.AmusementData.StopActionUseItem(1);
        Assert.Null(me.cachedTransform.parent);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_amusementroom));

        // Amy sits on the swing and the player, who has no partner, gets on beside her.
        LoveDance.Client.Logic.Amusement.AmusementData.RecordItemUseState(9, 3);
        LoveDance.Client.Logic.Amusement.AmusementData.RecordItemUseState(1, 3);
        LoveDance.Client.Logic.Amusement.AmusementData.DoActionUseItem(1, 3, 0, 0f, true);
        Assert.Same(seat, me.cachedTransform.parent);

        // On a device for declaring love, the lovers ride it the same way and its effect plays.
        LoveDance.Client.Logic.Amusement.AmusementData.StopActionUseItem(1);
        // The behaviour is switched to the love-declaring kind with a particle effect, and the
        // relation byte passed is Lover.
        TestUtil.Set(behaviour, "m_BehaviourID", BehaviourID.PlayerExpressLoveOnDevice);
        ParticleSystem love = new GameObject("love").AddComponent<ParticleSystem>();
        TestUtil.Set(behaviour, "m_ExpressLoveEffect", love);
        LoveDance.Client.Logic.Amusement.AmusementData.DoActionUseItem(1, 3, (byte)RelationType.Lover, 0f, true);
        Assert.Same(seat, me.cachedTransform.parent);
        Assert.True(love.isPlaying);
        LoveDance.Client.Logic.Amusement.AmusementData.StopActionUseItem(1);
        Assert.Null(me.cachedTransform.parent);

        // The stand was made outside the root, so it is destroyed separately.
        Object.Destroy(root);
        Object.Destroy(stand.gameObject);
        LeavePark(listener);
    }

    /// <summary>
    /// Records the pose the action list hands on, so the test can compare it with the pose that was
    /// clicked.
    /// </summary>
    class PoseHandler : ISingleActionHandler
    {
        public LoveDance.Client.Data.Pose.PoseInfo m_Picked;

        public void OnPoseSingleAction(LoveDance.Client.Data.Pose.PoseInfo info)
        {
            m_Picked = info;
        }
    }

    /// <summary>
    /// Runs without a connection; static data is loaded directly.
    /// </summary>
    [Fact]
    public void TheMainPlayersPosesComeFromThePoseTableByHisSexAndAnOpenOnePickedGoesToTheListsHandler()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        BriefAttr me = new BriefAttr();
        me.m_nRoleID = 1;
        me.m_bIsBoy = true;
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = PlayerManager.CreateLogic(me, true, null, null, true);
        // For a boy the pose table gives one pose, "wave_m", and no child poses.
        LoveDance.Client.Data.Pose.PoseInfo wave = Assert.Single(LoveDance.Client.Logic.Pose.PoseData.GetMainPlayerPoseList());
        Assert.Equal("wave_m", wave.StrAniName);
        Assert.Empty(LoveDance.Client.Logic.Pose.PoseData.GetChildPoseList());

        SingleActionList list = new GameObject("poses").AddComponent<SingleActionList>();
        PoseHandler handler = new PoseHandler();
        list.InitActionList(handler);
        // The item's overlapped content and lock are set before SetOverlappedItemCtrl and InitItem
        // run.
        SingleActionItem item = new GameObject("wave").AddComponent<SingleActionItem>();
        TestUtil.Set(item, "m_OverlappedContent", item.gameObject.AddComponent<UIOverlappedContents>());
        GameObject locked = new GameObject("lock");
        TestUtil.Set(item, "m_Lock", locked);
        item.SetOverlappedItemCtrl(list, null);
        item.InitItem(wave);
        // InitItem hides the lock for this pose, so clicking it reaches the list's handler.
        Assert.False(locked.activeSelf);        // a pose that needs no unlocking is open
        item.SendMessage("OnActionClickEvent");
        Assert.Same(wave, handler.m_Picked);

        Object.Destroy(list.gameObject);
        Object.Destroy(item.gameObject);
        Object.Destroy(locked);
        LoveDance.Client.Logic.CommonLogicData.MainPlayer = null;
        // One frame lets the destroyed objects go before the next test.
        TestUtil.Frames(1);
    }

    /// <summary>
    /// The receive window answers an invite either way: yes by confirm, no when its timer ends.
    /// </summary>
    [Fact]
    public void AReceivedRideInviteShowsTheRideAndIsAnsweredYesByConfirmAndNoWhenItsCountdownRunsOut()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetworkStream server = Connect(listener);
        LoveDance.Client.Network.Vehicle.VehicleInviteInfo invite = new LoveDance.Client.Network.Vehicle.VehicleInviteInfo();
        invite.m_nInviteID = 9;
        invite.m_strInviteName = "Amy";
        invite.m_nVehicleID = 1;
        invite.m_nSceneID = (ushort)SceneMove.Amusement;

        // The invite comes in as the window's argument, and vehicle 1's name is taken from static
        // data.
        UIMgr.ShowUISync(UIFlag.ui_vehiclereceive, invite);
        Component window = UIMgr.GetUIWnd(UIFlag.ui_vehiclereceive);
        Assert.Equal("Amy", TestUtil.Get<UILabel>(window, "m_LabelPlayerName").text);
        Assert.Equal("invites you to ride the Red Scooter.", TestUtil.Get<UILabel>(window, "m_LabelVehicleName").text);
        Click(window, "BtnConfirm");
        // The reply carries the inviter, the vehicle, the scene and the answer, in that order.
        NetReadBuffer yes = TestServer.SentBody(server, GameMsgType.MSG_C2S_ReplyCarpoolVehicle);
        Assert.Equal(9u, yes.GetUInt());
        Assert.Equal(1u, yes.GetUInt());
        Assert.Equal((ushort)SceneMove.Amusement, yes.GetUShort());
        Assert.True(yes.GetBool());
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_vehiclereceive));

        UIMgr.ShowUISync(UIFlag.ui_vehiclereceive, invite);
        // The frame count covers 35 seconds at the current frame time, and the countdown is
        // expected to end within that span and send a refusal.
        TestUtil.Frames((int)(35f / Time.deltaTime));     // the countdown runs past 0
        NetReadBuffer no = TestServer.SentBody(server, GameMsgType.MSG_C2S_ReplyCarpoolVehicle);
        Assert.Equal(9u, no.GetUInt());
        // The vehicle id and scene are read only to reach the answer flag.
        no.GetUInt();
        no.GetUShort();
        Assert.False(no.GetBool());
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_vehiclereceive));
        Close(listener);
    }
}
