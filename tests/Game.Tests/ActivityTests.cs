/*
 * Tests that drive the client's activity, pushed-feature, month-card, gift-pack and reward screens
 * end to end. Server frames are built with NetWriteBuffer and fed through
 * NetworkMgr.OnReceiveFrame to the logic classes registered on a NetMsgObserver, which is enabled
 * only after registration. Windows are opened through UIMgr and clicked with
 * SendMessage("OnClick"). What the client sends is read back either from the server end of a
 * loopback TcpListener connection, through TestServer.SentBody, or from a TestServer's Sent map.
 * Most of the state involved is static and shared: activity data, push data, open windows,
 * function switches and billing requests. Each test therefore resets what it touched in a finally
 * block.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Billing;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Logic.GiftPack;
using LoveDance.Client.Logic.GrowMonthCard;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Logic.MonthCard;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Network.LuckyToFlip;
using LoveDance.Client.Network.OptionalBox;
using UnityEngine;
using Xunit;

/// <summary>
/// All tests sit in one xUnit class, so they run one after another; none of them may leave static
/// data, windows, switches or an enabled observer behind for the next test.
/// </summary>
public class ActivityTests
{
    // A pushed feature as the server writes it (PushFunctionInfo.doDecode), with 50 coins as its reward.
    static void PutFunc(NetWriteBuffer body, ushort id, string name, JumpType jump)
    {
        // Each Put call is one field in the order the decoder reads them, so a field moved or
        // dropped here misreads every field after it, including the following entries in the same
        // frame.
        body.PutUShort(id);
        body.PutString(name);
        body.PutString("about " + name);
        body.PutByte((byte)jump);
        body.PutString("icon_" + name);
        body.PutByte(0);
        body.PutUShort(0);
        body.PutInt(50);
        body.PutInt(0);
    }

    [Fact]
    public void ThePushedFeaturesAreListedAndANewPushAddsToThemMarksThemNewAndTellsTheListeners()
    {
        // The pushed list and its flag are static, so both are emptied first so that the counts
        // asserted below start from zero.
        PushFuncData.SetFuncList(null);
        PushFuncData.HasNewPush = false;
        int told = 0;
        // Counts how many times the new-push listener runs. It is registered only for the first
        // new push below.
        LoveDance.Client.Common.Callback listener = delegate() { told++; };
        NetMsgObserver observer = new NetMsgObserver();
        // The logic's handlers go on the observer first, and the observer is then enabled so that
        // the frames below reach them.
        PushFuncLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();

        NetWriteBuffer frame = new NetWriteBuffer();
        // A frame is the message type followed by the body; OnReceiveFrame dispatches on that
        // leading type.
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_PushFunction);
        frame.PutBool(false);
        // One entry follows. PutFunc writes it with id 3.
        frame.PutUShort(1);
        PutFunc(frame, 3, "Mall", JumpType.Target_Mall);
        // A plain function list sets CurFuncList to the single Mall entry and, as the next assert
        // shows, leaves HasNewPush false.
        NetworkMgr.OnReceiveFrame(frame.ToArray());

        Assert.Equal("Mall", Assert.Single(PushFuncData.CurFuncList).StrName);
        Assert.False(PushFuncData.HasNewPush);

        // The listener is added only now, so it counts just the new-push frames and not the plain
        // list above.
        PushFuncData.RegisterOnNewPush(listener);
        frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_PushNewFunction);
        frame.PutUShort(1);
        PutFunc(frame, 4, "Lobby", JumpType.Target_Lobby);
        // Unlike the plain list, the new-push frame ends with a message string after its entries.
        frame.PutString("A new feature");
        // This first new push appends Lobby after Mall, raises HasNewPush and calls the listener
        // once.
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        // With the listener removed, the same frame sent again still appends a second Lobby entry
        // but does not call the listener.
        PushFuncData.UnRegisterOnNewPush(listener);
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        observer.Disable();

        // One Mall entry plus two copies of the Lobby entry gives 3: entries with the same id (4)
        // are appended, not merged.
        Assert.Equal(3, PushFuncData.CurFuncList.Count);
        Assert.Equal("Mall", PushFuncData.CurFuncList[0].StrName);
        Assert.Equal(JumpType.Target_Lobby, PushFuncData.CurFuncList[1].JumpTargetType);
        Assert.True(PushFuncData.HasNewPush);
        // The listener ran for the first new push only, so told is 1, not 2.
        Assert.Equal(1, told);
    }

    // The client connected to a listening "server", the static data loaded and the card and gift
    // pack logics receiving, as the start sets them going.
    static NetworkStream Start(TcpListener listener, NetMsgObserver observer)
    {
        // The engine loop, windows and any earlier connection are cleared so that each network
        // test starts from the same state.
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        // Callers pass port 0, so Start must run first; LocalEndpoint then holds the free port the
        // system chose, and Connect uses it.
        listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        // Static tables are loaded before the logics register and the windows open, since the
        // windows below read item and tip data from them.
        StaticData.LoadStaticData(StaticData.DataDir);
        MonthCardLogic.CreateLogic(observer).RegistNetMessage();
        GrowMonthCardLogic.CreateLogic(observer).RegistNetMessage();
        GiftPackLogic.CreateLogic(observer).RegistNetMessage();
        // The card and gift-pack handlers are all registered before the observer is enabled.
        observer.Enable();
        // AcceptTcpClient blocks until the client's connection is queued. Its stream is the server
        // side, from which the tests read what the client sent.
        return listener.AcceptTcpClient().GetStream();
    }

    static void Stop(TcpListener listener, NetMsgObserver observer)
    {
        // The observer is turned off first so that no handler runs while windows and the
        // connection are torn down.
        observer.Disable();
        UIMgr.DestoryAllUI();
        // Unity runs Object.Destroy at the end of a frame, so one frame passes before the
        // connection is closed.
        TestUtil.Frames(1);
        NetworkMgr.Close();
        // Stopping the listener releases the port after the client side has closed.
        listener.Stop();
    }



    static void Click(Component button)
    {
        // SendMessage calls OnClick on every component of the button's object, as the UI would on
        // a click; one frame then lets frame-driven updates run before the asserts.
        button.gameObject.SendMessage("OnClick");
        TestUtil.Frames(1);
    }

    // The month card as the server describes it (GameMsg_S2C_RequestMonthCardRes): opened, 10 days
    // left, the daily reward not taken, 50 bound coins a day.
    static byte[] MonthCardInfo(byte state, byte gotGift)
    {
        // The state byte (1 means opened in the tests) and the gotGift byte are the only fields a
        // caller varies.
        NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_RequestMonthCardRes);
        frame.PutByte(state);
        // The start and end times differ by 10 × 86400 seconds, which the window shows as 10 days
        // left.
        frame.PutInt(1000000);
        frame.PutInt(1000000 + 10 * 86400);
        frame.PutByte(gotGift);
        frame.PutUShort(0);
        frame.PutInt(50);
        frame.PutInt(0);
        frame.PutString("rules");
        frame.PutInt(30);
        frame.PutInt(300);
        frame.PutInt(1000000);
        return frame.ToArray();
    }

    [Fact]
    public void TheSpecialDiscountWindowShowsTheServersMonthCardAndItsClaimAsksTheServerAndShowsTheReward()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        try
        {
            // Opening the discount window makes the client ask for the month card, which the
            // server end of the connection then sees.
            UIMgr.ShowUISync(UIFlag.ui_special_discount);
            TestUtil.Frames(2);
            Assert.NotNull(TestServer.SentBody(server, GameMsgType.MSG_C2S_RequestMonthCard));
            UIWnd wnd = UIMgr.GetUIWnd(UIFlag.ui_special_discount);
            MonthCard_Control card = TestUtil.Get<MonthCard_Control>(wnd, "m_MonthCardControl");

            // State 1 with the gift not taken: the claim button turns on, and the open button
            // stays off because the card is already open.
            NetworkMgr.OnReceiveFrame(MonthCardInfo(1, 0));
            Assert.Equal("剩余10天", TestUtil.Get<UILabel>(card, "m_lblExpriyDate").text);
            UIImageButton claim = TestUtil.Get<UIImageButton>(card, "m_btnGetBindintgMCoin");
            Assert.True(claim.isEnabled);
            Assert.False(TestUtil.Get<UIImageButton>(card, "m_btnDredge").isEnabled);     // opened, no renewal

            // The claim click sends the rewards request; the success frame with byte 1 then opens
            // the reward window.
            Click(claim);
            Assert.NotNull(TestServer.SentBody(server, GameMsgType.MSG_C2S_GetMonthCardRewards));
            NetWriteBuffer got = TestServer.Frame(GameMsgType.MSG_S2C_GetMonthCardRewardsSuc);
            got.PutByte(1);
            NetworkMgr.OnReceiveFrame(got.ToArray());
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_reward));
        }
        finally
        {
            // Stop runs even when an assert fails, so the port, windows and observer never leak
            // into the next test.
            Stop(listener, observer);
        }
    }

    // One discount gift pack as the server lists it (MsgGiftPackInfo.doDecode): index 7, 6.00,
    // three left, 100 gold and item 10002.
    static byte[] GiftPackConfig()
    {
        NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_GetDiscountGiftConfigResult);
        // Success flag, then a count of 1 for the single pack that follows.
        frame.PutBool(true);
        frame.PutUShort(1);
        frame.PutInt(7);
        frame.PutString("Spring Pack");
        // The price in hundredths: 600 shows as 6元 on the buy button, and the limit checks in a
        // later test compare against it.
        frame.PutInt(600);
        // Three left, as the comment above the method says.
        frame.PutInt(3);
        frame.PutInt(1);
        frame.PutString("2026-12-01");
        frame.PutString("2026-12-31");
        frame.PutString("1,100");
        frame.PutString("10002,1,-1");
        frame.PutInt(0);
        return frame.ToArray();
    }

    [Fact]
    public void AGiftPackIsListedFromTheServerAndBuyingItAsksForAnOrderThatTheStoreLeavesUnpaid()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        // The tips box is a loose instance of the prompt prefab; the tests check its active state
        // and text, and click its buttons, to follow confirmations and errors.
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        // The recharge switch is shared state, so it is turned on for this test and off again in
        // finally.
        LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.SetFunctionState(FunctionSwitch.Recharge, true);
        try
        {
            UIMgr.ShowUISync(UIFlag.ui_special_discount);
            TestUtil.Frames(2);
            UIWnd wnd = UIMgr.GetUIWnd(UIFlag.ui_special_discount);
            // Reads past the config request sent when the window opened, so that the check after
            // the tab click proves the tab sent its own request.
            TestServer.SentBody(server, GameMsgType.MSG_C2S_GetDiscountGiftConfig);
            // Tab 1 is the gift pack tab; clicking it asks for the config again and shows the gift
            // pack page.
            Click(TestUtil.Get<SpecialDiscountTabItem[]>(wnd, "m_Tabs")[1]);
            Assert.NotNull(TestServer.SentBody(server, GameMsgType.MSG_C2S_GetDiscountGiftConfig));
            Assert.True(TestUtil.Get<GameObject>(wnd, "m_GiftPackPage").activeSelf);

            NetworkMgr.OnReceiveFrame(GiftPackConfig());
            TestUtil.Frames(2);
            GiftPackItem pack = null;
            // Objects of this type may exist that are not shown, so the loop keeps the last active
            // one as the pack to test.
            foreach (GiftPackItem item in Object.FindObjectsOfType(typeof(GiftPackItem)))
            {
                pack = item.gameObject.activeInHierarchy ? item : pack;
            }
            Assert.Equal("Spring Pack", TestUtil.Get<UILabel>(pack, "m_TitleLabel").text);
            Assert.Equal("6元", TestUtil.Get<UILabel>(pack, "m_BuyBtnLabel").text);

            // The billing request count is taken before buying, so the new request is found at
            // index paid.
            int paid = BillingService.Requests.Count;
            Click(TestUtil.Get<UIImageButton>(pack, "m_BuyBtn"));
            // Buying first shows a confirmation in the tips box; only its Yes sends the order
            // request, which carries the pack index 7.
            Assert.True(box.activeSelf);
            box.transform.Find("m_YesButton").gameObject.SendMessage("OnClick");
            Assert.Equal(7, TestServer.SentBody(server, GameMsgType.MSG_C2S_BuyDiscountGiftOrderId).GetInt());
            NetWriteBuffer order = TestServer.Frame(GameMsgType.MSG_S2C_BuyDiscountGiftOrderIdSuc);
            // The success frame carries a result of 0 and the order id A123, which goes into the
            // billing request together with the request's name.
            order.PutInt(0);
            order.PutString("A123");
            NetworkMgr.OnReceiveFrame(order.ToArray());
            Assert.Equal(paid + 1, BillingService.Requests.Count);
            Assert.StartsWith("BuyDiscountGiftOrderId", BillingService.Requests[paid]);
            Assert.Contains("A123", BillingService.Requests[paid]);
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_rewardwithvip));       // unpaid: no pack opened
        }
        finally
        {
            // The switch goes back off whether or not the asserts passed.
            LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.SetFunctionState(FunctionSwitch.Recharge, false);
            Object.Destroy(box);
            Stop(listener, observer);
        }
    }

    static byte[] RechargeLimits(int age, int single, int monthly, int monthlyMax)
    {
        NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_SyncAdultRechargeRes);
        // The fields are written in the order single, monthly, age, monthly maximum, while the
        // parameters take age first; calls below pass age first.
        frame.PutBool(false);
        frame.PutInt(single);
        frame.PutInt(monthly);
        frame.PutInt(age);
        frame.PutInt(monthlyMax);
        return frame.ToArray();
    }

    [Fact]
    public void AMinorsRechargeLimitsTheServerSyncsStopAGiftPackPurchaseBeforeAnyOrder()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        UILabel boxText = box.transform.Find("m_TipsLabel").GetComponent<UILabel>();
        LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.SetFunctionState(FunctionSwitch.Recharge, true);
        try
        {
            UIMgr.ShowUISync(UIFlag.ui_special_discount);
            TestUtil.Frames(2);
            Click(TestUtil.Get<SpecialDiscountTabItem[]>(UIMgr.GetUIWnd(UIFlag.ui_special_discount), "m_Tabs")[1]);
            NetworkMgr.OnReceiveFrame(GiftPackConfig());
            TestUtil.Frames(2);
            GiftPackItem pack = null;
            foreach (GiftPackItem item in Object.FindObjectsOfType(typeof(GiftPackItem)))
            {
                pack = item.gameObject.activeInHierarchy ? item : pack;
            }
            UIImageButton buy = TestUtil.Get<UIImageButton>(pack, "m_BuyBtn");

            // Age 7 with room in every limit still gets the cannot-recharge tip.
            NetworkMgr.OnReceiveFrame(RechargeLimits(7, 10000, 10000, 20000));
            Click(buy);
            Assert.Equal(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("AntiAddictionNew_CantRecharge"), boxText.text);

            NetworkMgr.OnReceiveFrame(RechargeLimits(15, 500, 10000, 20000));       // 5.00 a payment, the pack costs 6.00
            Click(buy);
            // The tip's number is the single limit in whole units: 500 / 100 = 5.
            Assert.Equal(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("AntiAddictionNew_OnceRechargeOver", 5), boxText.text);

            // The monthly room is 0 while the single limit of 10000 would allow the 600 pack.
            NetworkMgr.OnReceiveFrame(RechargeLimits(15, 10000, 0, 20000));       // nothing left this month
            Click(buy);
            // Here the tip shows the monthly maximum in whole units: 20000 / 100 = 200.
            Assert.Equal(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("AntiAddictionNew_MonthlyRechargeOver", 200), boxText.text);
            // None of the three blocked clicks reached the server with an order request.
            Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_BuyDiscountGiftOrderId));
        }
        finally
        {
            // Cleared so that the synced limits do not carry into later purchase tests.
            GrowMonthCardData.m_SelfRechargeInfo = null;
            LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.SetFunctionState(FunctionSwitch.Recharge, false);
            Object.Destroy(box);
            Stop(listener, observer);
        }
    }

    static ExpenseAndRechargeInfo Tier(int index, AwardType type, uint recharge, uint spend)
    {
        // Every tier pays 100 money. Only the index, award type and the two thresholds change.
        ExpenseAndRechargeInfo tier = new ExpenseAndRechargeInfo();
        tier.m_nIndex = index;
        tier.m_nAwardType = (int)type;
        tier.m_nRechargeValue = recharge;
        tier.m_nSpendValue = spend;
        tier.m_nMoney = 100;
        return tier;
    }

    static ActivityUI_ExpenseAndRechargeDayItem Row(int index)
    {
        // Objects of this type that are not shown are skipped; the match is on the tier index held
        // in the row's m_info. The method returns null when no shown row has that index.
        foreach (ActivityUI_ExpenseAndRechargeDayItem row in Object.FindObjectsOfType(typeof(ActivityUI_ExpenseAndRechargeDayItem)))
        {
            if (row.gameObject.activeInHierarchy && TestUtil.Get<ExpenseAndRechargeInfo>(row, "m_info").m_nIndex == index)
            {
                return row;
            }
        }
        return null;
    }

    [Fact]
    public void TheActivityCentresDailyTopUpPanelClaimsAReachedTierAndTheServersAnswerMarksItTaken()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        ExpenseAndRechargeDayInfo day = new ExpenseAndRechargeDayInfo();
        day.m_Recharge = 300;       // topped up 300 and spent 120 today
        day.m_Expense = 120;
        // Tier 1 needs 100 topped up: 300 ≥ 100, so it is reached.
        day.m_ListInfo.Add(Tier(1, AwardType.Recharge, 100, 0));
        // Tier 2 needs 200 spent: 120 < 200, so it is not reached.
        day.m_ListInfo.Add(Tier(2, AwardType.Spend, 0, 200));
        // Tier 3 needs 100 topped up and 100 spent: 300 and 120 meet both, so it is reached.
        day.m_ListInfo.Add(Tier(3, AwardType.RechargeSpend, 100, 100));
        AllActivityData.m_ExpenseAndRechargeDay = day;
        try
        {
            ActCenWndParam param = new ActCenWndParam();
            param.m_ActType = (byte)ActivityType.Activity_ExpenseAndRecharge;
            UIMgr.ShowUISync(UIFlag.ui_activitycenter, param);
            TestUtil.Frames(2);
            Assert.True(TestUtil.Get<UIImageButton>(Row(1), "m_GetRewardBtn").isEnabled);
            Assert.False(TestUtil.Get<UIImageButton>(Row(2), "m_GetRewardBtn").isEnabled);     // 120 of 200 spent
            Assert.True(TestUtil.Get<UIImageButton>(Row(3), "m_GetRewardBtn").isEnabled);
            bool notAllGot;
            AwardType first;
            // Two tiers (1 and 3) are ready, and the first ready one in list order is tier 1, so
            // its Recharge type comes out.
            Assert.Equal(2, AllActivityData.GetSpendRewardDayNum(out notAllGot, out first));
            Assert.Equal(AwardType.Recharge, first);

            // Reads past any earlier reward request, so the next read is the one this click sends.
            TestServer.SentBody(server, GameMsgType.MSG_C2S_GetDailyRechargeSpendReward);
            Click(TestUtil.Get<UIImageButton>(Row(1), "m_GetRewardBtn"));
            // The claim request carries the tier index, 1.
            Assert.Equal(1, TestServer.SentBody(server, GameMsgType.MSG_C2S_GetDailyRechargeSpendReward).GetInt());
            NetWriteBuffer answer = TestServer.Frame(GameMsgType.MSG_S2C_GetDailyRechargeSpendRewardResult);
            // Tier index 1, then result 0 for success: the button turns off, its label reads
            // already got, and the ready count drops from 2 to 1.
            answer.PutInt(1);
            answer.PutInt(0);
            NetworkMgr.OnReceiveFrame(answer.ToArray());
            Assert.False(TestUtil.Get<UIImageButton>(Row(1), "m_GetRewardBtn").isEnabled);
            Assert.Equal(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("SpendReward_AlreadyGet"), TestUtil.Get<UILabel>(Row(1), "m_BtnWord").text);
            Assert.Equal(1, AllActivityData.GetSpendRewardDayNum(out notAllGot, out first));

            answer = TestServer.Frame(GameMsgType.MSG_S2C_GetDailyRechargeSpendRewardResult);
            answer.PutInt(3);
            answer.PutInt(2);       // refused: tier 3 stays to take
            NetworkMgr.OnReceiveFrame(answer.ToArray());
            // A refused claim shows a message in the tips box and leaves the tier claimable.
            Assert.True(box.activeSelf);
            Assert.True(TestUtil.Get<UIImageButton>(Row(3), "m_GetRewardBtn").isEnabled);
        }
        finally
        {
            AllActivityData.m_ExpenseAndRechargeDay = null;
            Object.Destroy(box);
            Stop(listener, observer);
        }
    }

    // A box (item 30002) with one group of two options, one of them to pick, as
    // OptionalBoxSendInfo.DoDecode reads it: option 4 gives item 10002, option 9 gives 500 gold.
    static OptionalBoxSendInfo OptionalBox()
    {
        NetWriteBuffer body = new NetWriteBuffer();
        // Box item 30002 with one group; the two ints that follow give that group its pick count,
        // per the comment above.
        body.PutUInt(30002);
        body.PutUShort(1);
        body.PutInt(1);
        body.PutInt(1);
        // Two options follow. Option 4's block starts here and runs through the UInt 0.
        body.PutUShort(2);
        body.PutUInt(4);
        body.PutUShort(1);
        body.PutUShort(1);
        body.PutUInt(10002);
        body.PutUShort(1);
        body.PutInt(-1);
        body.PutUShort(0);
        body.PutUInt(0);
        // Option 9's block, whose only reward is the gold money entry.
        body.PutUInt(9);
        body.PutUShort(1);
        body.PutUShort(0);
        body.PutUShort((ushort)Money_Type.GoldCoin);
        body.PutUInt(500);
        byte[] bytes = body.ToArray();
        OptionalBoxSendInfo info = new OptionalBoxSendInfo();
        // The box info is decoded with the client's own DoDecode, so it is exactly what the window
        // would get from the wire.
        info.DoDecode(new NetReadBuffer(bytes));
        return info;
    }

    [Fact]
    public void TheOptionalBoxOpensOnlyOnceItsGroupIsFullAndSendsThePickedOptionAndClosesOnTheServersYes()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        UILabel boxText = box.transform.Find("m_TipsLabel").GetComponent<UILabel>();
        try
        {
            UIMgr.ShowUISync(UIFlag.ui_optional_box, OptionalBox());
            TestUtil.Frames(2);
            UIWnd wnd = UIMgr.GetUIWnd(UIFlag.ui_optional_box);
            // Confirming with nothing picked gives the not-enough tip; its OK button closes the
            // box again.
            Click(wnd.transform.Find("m_ConfirmBtn"));
            Assert.Equal(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("OptionalReward_ChooseNotEnough"), boxText.text);
            box.transform.Find("m_OkButton").gameObject.SendMessage("OnClick");

            OptionalRewardUI_Item gold = null;
            // Only active options are searched, and the loop keeps the one whose choose index is
            // 9, the gold option.
            foreach (OptionalRewardUI_Item option in wnd.GetComponentsInChildren<OptionalRewardUI_Item>(false))
            {
                gold = TestUtil.Get<uint>(option, "m_ChooseIndex") == 9 ? option : gold;
            }
            Click(gold.CheckBox);
            // Clearing the picks keeps the group's limit: a pick after it holds.
            wnd.GetComponentInChildren<OptionalRewardUI_Group>().CheckBoxCtrl.InitAllCheckBox();
            Assert.False(gold.CheckBox.isChecked);
            Click(gold.CheckBox);
            Assert.True(gold.CheckBox.isChecked);
            Click(wnd.transform.Find("m_ConfirmBtn"));
            // With the group full, confirm asks for a final yes with the enough tip rather than
            // sending at once.
            Assert.Equal(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("OptionalReward_ChooseEnough"), boxText.text);
            // Reads past any earlier open request, so the read after Yes sees the one that click
            // sent.
            TestServer.SentBody(server, GameMsgType.MSG_C2S_OpenOptionalBox);
            box.transform.Find("m_YesButton").gameObject.SendMessage("OnClick");
            // The open request is the box id, the number of picks (1) and each picked index (9).
            NetReadBuffer sent = TestServer.SentBody(server, GameMsgType.MSG_C2S_OpenOptionalBox);
            Assert.Equal(30002u, sent.GetUInt());
            Assert.Equal(1, sent.GetUShort());
            Assert.Equal(9u, sent.GetUInt());

            NetWriteBuffer answer = TestServer.Frame(GameMsgType.MSG_S2C_OpenOptionalBoxRes);
            // Result 0 from the server closes the optional box window.
            answer.PutByte(0);
            NetworkMgr.OnReceiveFrame(answer.ToArray());
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_optional_box));
        }
        finally
        {
            Object.Destroy(box);
            Stop(listener, observer);
        }
    }

    [Fact]
    public void TheExchangeSealWindowShowsTheSealsRewardsOnceAndItsCloseHidesIt()
    {
        UIMgr.DestoryAllUI();
        StaticData.LoadStaticData(StaticData.DataDir);
        // The seal info is a shared static object; the window reads the title and reward list from
        // it when shown.
        ExchangeSealInfo seal = AllActivityData.m_ExchangeSealInfo;
        seal.mTitle = "Seal";
        // One reward, item 10002 twice, read from a reward string.
        seal.mListRewardElem.Add(CommonFunc.GetRewardItem("10002,2"));
        UIMgr.ShowUISync(UIFlag.ui_exchangeseal);
        TestUtil.Frames(1);
        UIWnd wnd = UIMgr.GetUIWnd(UIFlag.ui_exchangeseal);
        Assert.Equal("Seal", TestUtil.Get<UILabel>(wnd, "m_Title").text);
        // Only active goods items are counted, so the one reward gives exactly one shown item.
        Assert.Single(wnd.GetComponentsInChildren<GlobUI_GoodsItem>(false));
        Assert.Empty(seal.mListRewardElem);     // shown once

        // The close button hides the window; DestoryAllUI and one frame then remove it for the
        // next test.
        Click(wnd.transform.Find("m_CloseBtn"));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_exchangeseal));
        UIMgr.DestoryAllUI();
        TestUtil.Frames(1);
    }

    [Fact]
    public void TheComebackLoginWindowsButtonOpensTheComebackPageOfTheQuestWindowAndClosesItself()
    {
        UIMgr.DestoryAllUI();
        StaticData.LoadStaticData(StaticData.DataDir);
        UIMgr.ShowUISync(UIFlag.ui_comebacklogin);
        TestUtil.Frames(1);
        // The button opens the quest window and closes its own window.
        Click(UIMgr.GetUIWnd(UIFlag.ui_comebacklogin).transform.Find("m_GoToComebackBtn"));
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_mishu));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_comebacklogin));
        UIMgr.DestoryAllUI();
        TestUtil.Frames(1);
    }

    [Fact]
    public void AThemeActivityConfigSayingItIsOverTellsThePlayerAndClosesTheWindow()
    {
        UIMgr.DestoryAllUI();
        StaticData.LoadStaticData(StaticData.DataDir);
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        try
        {
            // Parameter 1 opens the first theme page, checked next.
            UIMgr.ShowUISync(UIFlag.ui_theme_activity, 1);
            TestUtil.Frames(2);
            Assert.True(TestUtil.Get<ThemeActivityUIControl>(UIMgr.GetUIWnd(UIFlag.ui_theme_activity), "m_ThemeActivityPage_1").gameObject.activeSelf);
            NetWriteBuffer over = TestServer.Frame(GameMsgType.MSG_S2C_ThemeActivity_ConfigRes);
            // A config whose first field is false means the activity is over: the tip is shown,
            // and its OK closes the window.
            over.PutBool(false);
            NetworkMgr.OnReceiveFrame(over.ToArray());
            Assert.Equal(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("ThemeActivityTimeOver"), box.transform.Find("m_TipsLabel").GetComponent<UILabel>().text);
            box.transform.Find("m_OkButton").gameObject.SendMessage("OnClick");
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_theme_activity));
        }
        finally
        {
            Object.Destroy(box);
            UIMgr.DestoryAllUI();
            TestUtil.Frames(1);
        }
    }

    // The grow month card as the server offers it: 30.00, not bought, on sale.
    static byte[] GrowMonthCardInfo()
    {
        NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_GetGrowMonthCardInfoResult);
        // The price in hundredths, 30.00.
        frame.PutInt(3000);
        frame.PutInt(2);
        frame.PutUInt(30);
        frame.PutInt(300);
        frame.PutInt(30);
        frame.PutInt(10);
        frame.PutInt(1);
        frame.PutString("grow");
        frame.PutBool(false);
        frame.PutInt(0);
        frame.PutBool(false);
        frame.PutInt(3);
        frame.PutInt(0);
        frame.PutBool(true);
        return frame.ToArray();
    }

    [Fact]
    public void BuyingTheGrowMonthCardAsksTheServerForAnOrderThatTheStoreLeavesUnpaid()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.SetFunctionState(FunctionSwitch.Recharge, true);
        try
        {
            UIMgr.ShowUISync(UIFlag.ui_special_discount);
            TestUtil.Frames(2);
            // Opening the discount window also asks for the grow month card info.
            Assert.NotNull(TestServer.SentBody(server, GameMsgType.MSG_C2S_GetGrowMonthCardInfo));
            NetworkMgr.OnReceiveFrame(GrowMonthCardInfo());
            GrowMonthCard_Control card = TestUtil.Get<GrowMonthCard_Control>(UIMgr.GetUIWnd(UIFlag.ui_special_discount), "m_GrowMonthCardControl");

            int paid = BillingService.Requests.Count;
            // The buy button first shows a confirmation; Yes sends the order request.
            Click(TestUtil.Get<UIImageButton>(card, "m_btnDredge"));
            box.transform.Find("m_YesButton").gameObject.SendMessage("OnClick");
            Assert.NotNull(TestServer.SentBody(server, GameMsgType.MSG_C2S_BuyGrowMonthCardOrderId));
            NetWriteBuffer order = TestServer.Frame(GameMsgType.MSG_S2C_BuyGrowMonthCardOrderIdSuc);
            order.PutInt(0);
            // A result of 0 and the order id G9 lead to exactly one new billing request named
            // after the grow card order.
            order.PutString("G9");
            NetworkMgr.OnReceiveFrame(order.ToArray());
            Assert.Equal(paid + 1, BillingService.Requests.Count);
            Assert.StartsWith("BuyGrowMonthCardOrderId", BillingService.Requests[paid]);
            Assert.Null(TestServer.SentBody(server, GameMsgType.MSG_C2S_OpenGrowMonthCard));      // unpaid: the card is not opened
        }
        finally
        {
            LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.SetFunctionState(FunctionSwitch.Recharge, false);
            Object.Destroy(box);
            Stop(listener, observer);
        }
    }

    [Fact]
    public void TheSignInBarFillsToTheDayShowsItsDaysAndHandsOnAClickOnAnUnclaimedDayOnly()
    {
        GameObject bar = (GameObject)Object.Instantiate(Resources.Load("UI/SigninProgress"));
        try
        {
            SigninUI_progress progress = bar.GetComponent<SigninUI_progress>();
            // One frame lets the instantiated bar run its start-up before it is filled in.
            TestUtil.Frames(1);
            // Day 3 is active and its reward is taken; day 7 is not active and not taken.
            KeyPointInfo day3 = new KeyPointInfo { dayID = ESignInDay.eDay3, hasGetReward = true, isActive = true };
            KeyPointInfo day7 = new KeyPointInfo { dayID = ESignInDay.eDay7, isActive = false };
            progress.DaysInfo = new System.Collections.Generic.List<KeyPointInfo> { day3, day7 };
            // Current day 5 lies between the two boxes.
            progress.CurDay = ESignInDay.eDay5;
            KeyPointInfo clicked = null;
            progress.OnClickDayBox = delegate(KeyPointInfo info) { clicked = info; };
            progress.Refresh();

            // The bar fills to the current day out of seven: 5 / 7 ≈ 0.714, compared to three
            // places.
            Assert.Equal(5 / 7f, TestUtil.Get<UISlider>(progress, "mSlider").sliderValue, 3);
            Assert.True(TestUtil.Get<GameObject>(progress, "mThumb").activeSelf);       // day 5 has no box of its own
            SigninUI_progressKeyPoint[] points = TestUtil.Get<SigninUI_progressKeyPoint[]>(progress, "keyPoints");
            // Point 0 is day 3, and being active it shows its active icon.
            Assert.True(TestUtil.Get<UISprite>(points[0], "mIconActive").gameObject.activeSelf);
            Click(points[0]);
            Assert.Null(clicked);       // day 3 is claimed
            Click(points[1]);
            // Day 7 is handed on although it is not active: only its untaken reward counts.
            Assert.Same(day7, clicked);
        }
        finally
        {
            Object.Destroy(bar);
            TestUtil.Frames(1);
        }
    }

    [Fact]
    public void TheLuckyPlayersListShowsTwiceTheVisibleRowsAndScrollsTheTopRowToTheBottomWithTheNextPlayer()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        GameObject go = (GameObject)Object.Instantiate(Resources.Load("UI/LuckyToFlipPlayerList"));
        try
        {
            LuckyToFlip_PlayerList list = go.GetComponent<LuckyToFlip_PlayerList>();
            System.Collections.Generic.List<LuckyToFlipPlayerInfo> players = new System.Collections.Generic.List<LuckyToFlipPlayerInfo>();
            // Six players P0 to P5 with item 30002 and counts 1 to 6.
            for (int i = 0; i < 6; i++)
            {
                players.Add(new LuckyToFlipPlayerInfo { m_strPlayerName = "P" + i, m_TypeId = 30002, m_Num = (uint)(i + 1) });
            }
            list.OnInitData(players);
            DragpanelItemCache<LuckyToFlip_PlayerItem> rows = TestUtil.Get<DragpanelItemCache<LuckyToFlip_PlayerItem>>(list, "m_ItemCache");
            Assert.Equal(4, rows.ItemList.Count);       // two shown, two ready below
            // The item name comes from the loaded table, so the tip text is built from the same
            // source.
            string rose = ItemDataMgr.GetByID(30002).m_strName;
            Assert.Equal("P0 got " + rose + " x1", TestUtil.Get<UILabel>(rows.ItemList[0], "m_Tip").text);

            LuckyToFlip_PlayerItem top = rows.ItemList[0];
            // At most 100 frames run, stopping as soon as the row at the top has changed.
            for (int i = 0; i < 100 && rows.ItemList[0] == top; i++)
            {
                EngineLoop.RunFrame();      // until one 40-high cell has scrolled by
            }
            // The old top row is recycled to the last place and sits below row 2, with a lower
            // local y.
            Assert.Same(top, rows.ItemList[3]);
            Assert.True(top.transform.localPosition.y < rows.ItemList[2].transform.localPosition.y);
            // After one scroll the top shows the second player, P1, with count 2.
            Assert.Equal("P1 got " + rose + " x2", TestUtil.Get<UILabel>(rows.ItemList[0], "m_Tip").text);
            // The four rows first showed P0 to P3, so the next player would be P4, yet the
            // recycled row shows P5.
            Assert.Equal("P5 got " + rose + " x6", TestUtil.Get<UILabel>(top, "m_Tip").text);      // the index moves on before the refill
        }
        finally
        {
            Object.Destroy(go);
            TestUtil.Frames(1);
        }
    }

    [Fact]
    public void TheActivityJumpOpensTheHallWhosePictureOpensTheCentreOnItsActivityAndAJumpToAnActivityNotOnFails()
    {
        UIMgr.DestoryAllUI();
        StaticData.LoadStaticData(StaticData.DataDir);
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        // The daily top-up activity is on and has a hall picture. Its day info is empty but not
        // null, so its panel has data to build from.
        AllActivityInfo on = new AllActivityInfo();
        on.m_ActivityType = (byte)ActivityType.Activity_ExpenseAndRecharge;
        AllActivityData.m_AllActList.Add(on);
        HotActivityInfo picture = new HotActivityInfo();
        picture.m_ActivityType = on.m_ActivityType;
        AllActivityData.m_HotActList.Add(picture);
        AllActivityData.m_ExpenseAndRechargeDay = new ExpenseAndRechargeDayInfo();
        GameObject go = new GameObject("jump");
        try
        {
            AdventureGoToTargetControl jump = go.AddComponent<AdventureGoToTargetControl>();
            // CumuConsume's activity is not in the list, so the jump shows the tips box and does
            // not open the centre.
            jump.GotoTarget(JumpType.CumuConsume);      // the total spending activity is not on
            Assert.True(box.activeSelf);
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_activitycenter));
            box.transform.Find("m_OkButton").gameObject.SendMessage("OnClick");

            // The activity-centre jump opens the hall first, not the centre.
            jump.GotoTarget(JumpType.ActivityCenter);
            TestUtil.Frames(1);
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_activity));
            ActivityUI_PictureList pictures = TestUtil.Get<ActivityUI_PictureList>(UIMgr.GetUIWnd(UIFlag.ui_activity), "m_PictureList");
            // A press followed by a release on the picture list counts as a click on the shown
            // picture, which opens the centre on that picture's activity.
            pictures.gameObject.SendMessage("OnPress", (object)true);
            pictures.gameObject.SendMessage("OnPress", (object)false);
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_activitycenter));
            Assert.Equal(ActivityType.Activity_ExpenseAndRecharge, TestUtil.Get<ActivityType>(UIMgr.GetUIWnd(UIFlag.ui_activitycenter), "m_CurActType"));
        }
        finally
        {
            // The activity and picture lists are static, so they are emptied even when an assert
            // fails.
            AllActivityData.m_AllActList.Clear();
            AllActivityData.m_HotActList.Clear();
            AllActivityData.m_ExpenseAndRechargeDay = null;
            Object.Destroy(go);
            Object.Destroy(box);
            UIMgr.DestoryAllUI();
            TestUtil.Frames(1);
        }
    }

    [Fact]
    public void TheHallsPicturesTurnByThemselvesAndGoOnAfterAShortDragAgainstATurn()
    {
        UIMgr.DestoryAllUI();
        StaticData.LoadStaticData(StaticData.DataDir);
        // Three blank pictures, so the list has two turns to make.
        for (int i = 0; i < 3; i++)
        {
            AllActivityData.m_HotActList.Add(new HotActivityInfo());
        }
        try
        {
            UIMgr.ShowUISync(UIFlag.ui_activity);
            ActivityUI_PictureList pictures = TestUtil.Get<ActivityUI_PictureList>(UIMgr.GetUIWnd(UIFlag.ui_activity), "m_PictureList");
            Transform panel = TestUtil.Get<UIDraggablePanel>(pictures, "m_DragPanel").transform;
            // Each turn moves the panel by one cell, so the expected positions below are whole
            // multiples of this width.
            float cell = TestUtil.Get<UIDraggableGrid>(pictures, "m_PicGrid").CellWidth;
            TestUtil.Frames(5 * 30 + 5);        // five seconds on, the first turn is under way
            pictures.gameObject.SendMessage("OnPress", (object)true);
            pictures.gameObject.SendMessage("OnDrag", (object)new Vector2(5, 0));      // too short to turn back
            pictures.gameObject.SendMessage("OnPress", (object)false);
            // After the release, 60 frames let the turn settle at one cell left: x = −cell.
            TestUtil.Frames(60);
            Assert.Equal(-cell, panel.localPosition.x, 1);
            // Another five seconds plus 60 frames brings the next turn to completion: x = −2 ×
            // cell.
            TestUtil.Frames(5 * 30 + 60);
            Assert.Equal(-2 * cell, panel.localPosition.x, 1);
        }
        finally
        {
            AllActivityData.m_HotActList.Clear();
            UIMgr.DestoryAllUI();
            TestUtil.Frames(1);
        }
    }

    [Fact]
    public void TheOneYuanRoleDressesACopyOfThePlayerInItsClothOverFramesAndUnloadTakesItAway()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        BriefAttr boy = new BriefAttr();
        boy.m_bIsBoy = true;
        // A boy main player is set up first, since the role copies the main player.
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(boy, true, null, null, true);
        GameObject go = new GameObject("oneyuan");
        try
        {
            OneYuanUIRole role = go.AddComponent<OneYuanUIRole>();
            LoveDance.Client.Data.Item.CItemInfo cloth = ItemDataMgr.GetByID(10002);
            // A null slot sits beside the cloth; loading still completes and dresses the cloth.
            role.Cloth = new LoveDance.Client.Data.Item.CItemInfo[] { null, cloth };
            bool loaded = false;
            role.OnFinishLoad = delegate() { loaded = true; };
            role.Load();
            // Loading takes several frames; at most 50 are run, stopping once the callback fires.
            for (int i = 0; i < 50 && !loaded; i++)
            {
                EngineLoop.RunFrame();
            }
            Assert.True(loaded);
            PlayerBase model = role.PlayerModel;
            // The model is a separate copy, not the main player object.
            Assert.NotSame(CommonLogicData.MainPlayer, model);
            // The cloth ends up on the body part at its own clothing position.
            Assert.NotNull(model.GetBodyPart((ItemCloth_Type)cloth.GetClothPos()));

            role.Unload();
            TestUtil.Frames(1);
            Assert.Null(role.PlayerModel);
            // The local still holds its reference, so this passes only through Unity's equality,
            // which treats destroyed objects as null.
            Assert.True(model == null);
        }
        finally
        {
            Object.Destroy(go);
            // The main player and the engine loop are reset so the copied player does not reach
            // later tests.
            CommonLogicData.MainPlayer = null;
            EngineLoop.Reset();
        }
    }

    [Fact]
    public void TheDailyTabAsksForActivenessShowsThePointsTheServerSendsAndAClaimedTierShowsItsReward()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        // The activeness logic is registered before Start, which enables the observer after its
        // own logics.
        LoveDance.Client.Logic.Activeness.ActivenessLogic.CreateLogic(observer).RegistNetMessage();
        NetworkStream server = Start(listener, observer);
        try
        {
            // The quest window opens on its everyday tab, which asks the server for activeness
            // data.
            UIMgr.ShowUISync(UIFlag.ui_mishu, (int)MishuType.EVERYDAY);
            TestUtil.Frames(2);
            Assert.NotNull(TestServer.SentBody(server, GameMsgType.MSG_C2S_GetActivenessData));
            ActivenessUI_Controller panel = TestUtil.Get<ActivenessUI_Controller>(UIMgr.GetUIWnd(UIFlag.ui_mishu), "m_ActivenessCtrl");
            // Before any data arrives, the daily points read 0.
            Assert.Equal("0", TestUtil.Get<UILabel>(panel, "m_DailyActiveness").text);

            NetWriteBuffer data = TestServer.Frame(GameMsgType.MSG_S2C_GetActivenessDataRes);
            data.PutInt(30);                // today's points
            data.PutInt(120);               // this week's
            data.PutUShort(1);              // one daily tier: index 4 at 20 points, 100 coins, no items
            data.PutUShort(4);
            data.PutUInt(20);
            data.PutUInt(100);
            data.PutUInt(0);
            data.PutUShort(0);
            data.PutUShort(0);              // no weekly tier
            NetworkMgr.OnReceiveFrame(data.ToArray());
            Assert.Equal("30", TestUtil.Get<UILabel>(panel, "m_DailyActiveness").text);
            Assert.Equal("120", TestUtil.Get<UILabel>(panel, "m_WeekActiveness").text);
            UIWnd wnd = UIMgr.GetUIWnd(UIFlag.ui_mishu);
            // Switching to the side tab and back makes the daily tab lay out the tiers from the
            // data just received.
            TestUtil.Get<UICheckboxExtern>(wnd, "m_SideQuestExtren").gameObject.SendMessage("OnClick");
            TestUtil.Get<UICheckboxExtern>(wnd, "m_DailyQuestExtern").gameObject.SendMessage("OnClick");     // back: the tiers are laid out
            ActivenessReward tier = Assert.Single(panel.GetComponentsInChildren<ActivenessReward>(false));
            Assert.Equal("20", TestUtil.Get<UILabel>(tier, "m_ActivenessLabel").text);
            // Thirty points today is at least the tier's 20, so the tier shows as reached.
            Assert.True(TestUtil.Get<GameObject>(tier, "m_ReachedObj").activeSelf);
            Assert.Equal(120f, TestUtil.Get<UISprite>(panel, "m_ProgressSprite").transform.localScale.x);

            NetWriteBuffer claimed = TestServer.Frame(GameMsgType.MSG_S2C_GetActivenessRewardRes);
            // An empty string and false come first; the claimed tier index follows.
            claimed.PutString("");
            claimed.PutBool(false);
            // A claim naming a tier the data does not hold shows no reward window.
            claimed.PutUShort(5);           // no such tier: nothing to show
            NetworkMgr.OnReceiveFrame(claimed.ToArray());
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_reward));
            claimed = TestServer.Frame(GameMsgType.MSG_S2C_GetActivenessRewardRes);
            claimed.PutString("");
            claimed.PutBool(false);
            // Tier 4 exists, so its claim shows the reward window.
            claimed.PutUShort(4);
            NetworkMgr.OnReceiveFrame(claimed.ToArray());
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_reward));
        }
        finally
        {
            // Puts the activeness data back to zero points with no tiers for later tests.
            LoveDance.Client.Logic.Activeness.ActivenessData.SetActivenessData(0, 0, new System.Collections.Generic.List<LoveDance.Client.Logic.Activeness.ActivenessRewardInfo>(), null);
            Stop(listener, observer);
        }
    }

    // The server's activities (MSG_S2C_GetAllActivitiesInfoSuc): the daily top-up activity, not yet
    // looked at, the player topped up 300 today, one top-up tier of 100 (index 7) giving 100 coins;
    // then no hall pictures. cut drops the last bytes, as a frame broken on the way.
    static byte[] AllActivities(int cut)
    {
        NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc);
        frame.PutUShort(1);
        frame.PutByte((byte)ActivityType.Activity_ExpenseAndRecharge);
        frame.PutBool(false);
        frame.PutUInt(0);
        frame.PutUInt(0);
        frame.PutString("Daily top-up");
        frame.PutString("Top up today for rewards");
        frame.PutUInt(300);
        frame.PutUInt(0);
        frame.PutUShort(1);
        // The tier's index 7, award type, top-up target 100 and spend target 0.
        frame.PutInt(7);
        frame.PutInt((int)AwardType.Recharge);
        frame.PutUInt(100);
        frame.PutUInt(0);
        frame.PutBool(false);
        frame.PutUShort(0);
        frame.PutUInt(100);
        frame.PutUInt(0);
        // The final count of 0 is the empty hall picture list.
        frame.PutUShort(0);
        byte[] bytes = frame.ToArray();
        // Dropping cut bytes from the end leaves a frame that ends early. With 0 the frame is
        // whole.
        System.Array.Resize(ref bytes, bytes.Length - cut);
        return bytes;
    }

    [Fact]
    public void TheServersActivitiesOpenTheCentreFromTheWorldBarOnTheDailyTopUpPanelWhoseClaimReachesTheServer()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        // The activity logic is added to the observer that Start has already enabled, and it still
        // receives the frames below.
        ActivityLogic.CreateLogic(observer).RegistNetMessage();
        try
        {
            UIMgr.ShowUISync(UIFlag.ui_world);
            TestUtil.Frames(2);
            NetworkMgr.OnReceiveFrame(AllActivities(0));
            // The world bar's daily top-up button opens the centre straight on that activity.
            Click(UIMgr.GetUIWnd(UIFlag.ui_world).transform.Find("m_DailyRechargeSpendCtrl"));
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_activitycenter));
            Assert.Equal(ActivityType.Activity_ExpenseAndRecharge, TestUtil.Get<ActivityType>(UIMgr.GetUIWnd(UIFlag.ui_activitycenter), "m_CurActType"));
            Assert.True(TestUtil.Get<UIImageButton>(Row(7), "m_GetRewardBtn").isEnabled);     // 300 of 100 topped up

            // Reads past any earlier reward request before the click.
            TestServer.SentBody(server, GameMsgType.MSG_C2S_GetDailyRechargeSpendReward);
            Click(TestUtil.Get<UIImageButton>(Row(7), "m_GetRewardBtn"));
            // The claim request carries tier index 7.
            Assert.Equal(7, TestServer.SentBody(server, GameMsgType.MSG_C2S_GetDailyRechargeSpendReward).GetInt());
        }
        finally
        {
            AllActivityData.m_AllActList.Clear();
            AllActivityData.m_ExpenseAndRechargeDay = null;
            Stop(listener, observer);
        }
    }

    [Fact]
    public void AnActivitiesFrameStandsInPlaceOfTheLastOneAndACutFrameChangesNothing()
    {
        NetMsgObserver observer = new NetMsgObserver();
        ActivityLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        try
        {
            // A whole frame puts the daily top-up activity on.
            NetworkMgr.OnReceiveFrame(AllActivities(0));
            Assert.True(AllActivityData.isOpened(ActivityType.Activity_ExpenseAndRecharge));
            // A frame with no activities and no pictures replaces the earlier one, so the activity
            // goes off and its day info is cleared.
            NetWriteBuffer none = TestServer.Frame(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc);
            none.PutUShort(0);
            none.PutUShort(0);
            NetworkMgr.OnReceiveFrame(none.ToArray());
            Assert.False(AllActivityData.isOpened(ActivityType.Activity_ExpenseAndRecharge));
            Assert.Null(AllActivityData.m_ExpenseAndRechargeDay);
            // One byte short, the frame leaves the activity off: a cut frame does not restore the
            // whole frame's state.
            NetworkMgr.OnReceiveFrame(AllActivities(1));
            Assert.False(AllActivityData.isOpened(ActivityType.Activity_ExpenseAndRecharge));
        }
        finally
        {
            observer.Disable();
            AllActivityData.m_AllActList.Clear();
        }
    }

    [Fact]
    public void TheServersThemeConfigOpensTheThemeWindowFromTheWorldBarOnItsPageWithItsTimeAndRankings()
    {
        NetMsgObserver observer = HallObserver();
        // The switch and the unlock state are both set for the world bar to show the theme button;
        // both are reset in finally.
        LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.SetFunctionState(FunctionSwitch.ThemeActivity, true);
        LoveDance.Client.Logic.Guide.NewGuideData.SetUnlockState((uint)UnlockFuncType.ThemeActivity, true);
        try
        {
            UIMgr.ShowUISync(UIFlag.ui_world);
            TestUtil.Frames(2);
            NetWriteBuffer config = TestServer.Frame(GameMsgType.MSG_S2C_ThemeActivity_ConfigRes);
            config.PutBool(true);
            config.PutInt(2);       // the second page
            config.PutInt(1);       // the collecting ranking open
            // The start and end times, which the page shows below through the date helpers.
            config.PutUInt(1700000000);
            config.PutUInt(1700600000);
            config.PutString("Rose");
            config.PutString("theme_spring");
            // One reward entry, item 10002, then no further entries.
            config.PutUShort(1);
            config.PutUInt(10002);
            config.PutUShort(1);
            config.PutInt(-1);
            config.PutUShort(0);
            NetworkMgr.OnReceiveFrame(config.ToArray());
            Transform button = UIMgr.GetUIWnd(UIFlag.ui_world).transform.Find("m_ThemeActivityCtrl");
            Assert.True(button.gameObject.activeSelf);      // the bar shows the activity on
            Click(button);
            UIWnd theme = UIMgr.GetUIWnd(UIFlag.ui_theme_activity);
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_theme_activity));
            ThemeActivityUIControl page = TestUtil.Get<ThemeActivityUIControl>(theme, "m_ThemeActivityPage_2");
            Assert.True(page.gameObject.activeSelf);
            Assert.False(TestUtil.Get<ThemeActivityUIControl>(theme, "m_ThemeActivityPage_1").gameObject.activeSelf);
            Assert.True(TestUtil.Get<GameObject>(theme, "m_RankBtn_1").activeSelf);
            // The expected text is built from the same conversion helpers, joined by 至, rather
            // than written as a fixed string.
            string time = CommonFunc.GetActivityDateTime(CommonFunc.GetDateTimeByUnsignedInt32From1970(1700000000)) + "至" + CommonFunc.GetActivityDateTime(CommonFunc.GetDateTimeByUnsignedInt32From1970(1700600000));
            Assert.Equal(time, TestUtil.Get<UILabel>(page, "m_TimeLabel").text);
        }
        finally
        {
            LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.SetFunctionState(FunctionSwitch.ThemeActivity, false);
            LoveDance.Client.Logic.Guide.NewGuideData.SetUnlockState((uint)UnlockFuncType.ThemeActivity, false);
            // The theme data the config frame filled is static, so it is reset here.
            ThemeActivityData.m_nIsOpen = false;
            ThemeActivityData.m_isOpenRank = 0;
            ThemeActivityData.m_RewardParam = null;
            observer.Disable();
            UIMgr.DestoryAllUI();
            TestUtil.Frames(1);
        }
    }

    [Fact]
    public void TheTotalTopUpButtonsReadyTierIsClaimedFromTheServerAndTheTiersFollowItsTotalAndClaims()
    {
        NetMsgObserver observer = HallObserver();
        // A TestServer instance whose Sent() maps each message type the client sent to its body.
        TestServer server = new TestServer();
        try
        {
            NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc);
            frame.PutUShort(1);
            frame.PutByte((byte)ActivityType.Activity_ChargeReward);
            frame.PutBool(true);
            frame.PutString("Total top-up");
            frame.PutString("");
            frame.PutInt(300);      // topped up 300 so far; tiers of 100 and 500
            frame.PutUShort(2);
            // Each tier writes its target twice, not claimed, no items, 10 money and a trailing 0.
            foreach (int target in new int[] { 100, 500 })
            {
                frame.PutInt(target);
                frame.PutInt(target);
                frame.PutBool(false);
                frame.PutUShort(0);
                frame.PutInt(10);
                frame.PutInt(0);
            }
            frame.PutUShort(0);
            NetworkMgr.OnReceiveFrame(frame.ToArray());
            bool notAllGot;
            // Three hundred topped up reaches the 100 tier but not the 500, so one reward is
            // ready.
            Assert.Equal(1, AllActivityData.GetChargeRewardNum(out notAllGot));
            UIMgr.ShowUISync(UIFlag.ui_world);
            TestUtil.Frames(2);
            // The world bar's total top-up button opens the panel; the loop clicks claim on the
            // row for the 100 tier.
            Click(UIMgr.GetUIWnd(UIFlag.ui_world).transform.Find("m_CumulativeRechargeCtrl"));
            foreach (ActivityUI_ChargeRewardLevItem row in Object.FindObjectsOfType(typeof(ActivityUI_ChargeRewardLevItem)))
            {
                if (TestUtil.Get<ChargeRewardInfo>(row, "m_info").m_nIndex == 100)
                {
                    Click(TestUtil.Get<UIImageButton>(row, "m_GetRewardBtn"));
                }
            }
            // The claim request carries the tier's target, 100.
            Assert.Equal(100, server.Sent()[GameMsgType.MSG_C2S_GetCumulativeRechargeReward].GetInt());

            NetWriteBuffer total = TestServer.Frame(GameMsgType.MSG_S2C_UpdateCumulativeRechargeNum);
            // The total becomes 600, which reaches both tiers: 2 ready.
            total.PutInt(600);
            NetworkMgr.OnReceiveFrame(total.ToArray());
            Assert.Equal(2, AllActivityData.GetChargeRewardNum(out notAllGot));
            NetWriteBuffer claimed = TestServer.Frame(GameMsgType.MSG_S2C_GetCumulativeRechargeRewardSuc);
            // Claiming tier 100 leaves only the 500 tier ready, so 1 remains and notAllGot stays
            // true.
            claimed.PutInt(100);
            NetworkMgr.OnReceiveFrame(claimed.ToArray());
            Assert.Equal(1, AllActivityData.GetChargeRewardNum(out notAllGot));
            Assert.True(notAllGot);
            foreach (ActivityUI_ChargeRewardLevItem row in Object.FindObjectsOfType(typeof(ActivityUI_ChargeRewardLevItem)))
            {
                // Only shown rows are checked, so an inactive object of this type cannot fail the
                // assert.
                if (row.gameObject.activeInHierarchy && TestUtil.Get<ChargeRewardInfo>(row, "m_info").m_nIndex == 100)
                {
                    Assert.False(TestUtil.Get<UIImageButton>(row, "m_GetRewardBtn").isEnabled);      // the open panel shows it taken
                }
            }
        }
        finally
        {
            // The server is disposed and static data reset even when an assert fails.
            server.Dispose();
            observer.Disable();
            AllActivityData.m_AllActList.Clear();
            AllActivityData.m_ChargeRewardInfo = null;
            UIMgr.DestoryAllUI();
            TestUtil.Frames(1);
        }
    }

    [Fact]
    public void TheOnlineRewardButtonOpensTheCentreOnTheServersOnlineStepsWithTheirRewardsAndAReadyOneIsClaimed()
    {
        NetMsgObserver observer = HallObserver();
        TestServer server = new TestServer();
        try
        {
            NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc);
            frame.PutUShort(1);
            frame.PutByte((byte)ActivityType.Activity_OnLineTime);
            frame.PutBool(false);
            frame.PutInt(1);        // on step 1, its reward ready
            frame.PutUInt(0);
            frame.PutUShort(1);
            // Step 1 at 60, one item 10002 with its table row, then money 50, then a 0 count for
            // hall pictures.
            frame.PutInt(1);
            frame.PutUInt(60);
            frame.PutUShort(1);
            frame.PutUInt(10002);
            frame.PutUShort(1);
            frame.PutInt(-1);
            frame.PutInt(50);
            frame.PutUShort(0);
            NetworkMgr.OnReceiveFrame(frame.ToArray());
            UIMgr.ShowUISync(UIFlag.ui_world);
            TestUtil.Frames(2);
            Click(UIMgr.GetUIWnd(UIFlag.ui_world).transform.Find("m_OnlineRewardCtrl"));
            Assert.Equal(ActivityType.Activity_OnLineTime, TestUtil.Get<ActivityType>(UIMgr.GetUIWnd(UIFlag.ui_activitycenter), "m_CurActType"));
            // There is a single step, so the first object of this type is that step's row.
            ActivityUI_OnLineTimeRewardItem row = (ActivityUI_OnLineTimeRewardItem)Object.FindObjectsOfType(typeof(ActivityUI_OnLineTimeRewardItem))[0];
            Assert.True(TestUtil.Get<UIImageButton>(row, "m_GetRewardBtn").isEnabled);
            Assert.Equal(2, TestUtil.Get<UISimpleGrid>(row, "m_RewardsGrid").transform.childCount);     // the item and the money
            Click(TestUtil.Get<UIImageButton>(row, "m_GetRewardBtn"));
            Assert.True(server.Sent().ContainsKey(GameMsgType.MSG_C2S_GetOnlineReward));

            NetWriteBuffer claimed = TestServer.Frame(GameMsgType.MSG_S2C_GetOnlineRewardSuc);
            // The success frame moves the player to step 2, and the open panel updates after one
            // frame.
            claimed.PutInt(2);
            claimed.PutUInt(0);
            NetworkMgr.OnReceiveFrame(claimed.ToArray());
            TestUtil.Frames(1);
            Assert.False(TestUtil.Get<UIImageButton>(row, "m_GetRewardBtn").isEnabled);      // the open panel shows it taken
        }
        finally
        {
            server.Dispose();
            observer.Disable();
            AllActivityData.m_AllActList.Clear();
            AllActivityData.m_OnLineTimeInfo = new OnLineTimeInfo();
            UIMgr.DestoryAllUI();
            TestUtil.Frames(1);
        }
    }

    // The server's activities with one activity on (its type, not looked at), its panel's info as
    // fill writes it, and its picture in the activity hall.
    static byte[] OneActivity(ActivityType type, System.Action<NetWriteBuffer> fill)
    {
        NetWriteBuffer frame = TestServer.Frame(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc);
        frame.PutUShort(1);
        frame.PutByte((byte)type);
        // False marks the activity as not looked at, per the comment above; fill writes the
        // panel's fields next.
        frame.PutBool(false);
        fill(frame);
        // One hall picture for the same activity type, which OpenFromHall presses to reach the
        // panel.
        frame.PutUShort(1);
        frame.PutByte((byte)type);
        frame.PutString("hall_picture");
        return frame.ToArray();
    }

    // A reward line: item 10002 once (its table row), then the money.
    static void Rewards(NetWriteBuffer frame, int money)
    {
        // One item entry: id 10002, count 1 and the −1 table row field; the money follows. Each
        // reward line therefore gives two children in a reward grid.
        frame.PutUShort(1);
        frame.PutUInt(10002);
        frame.PutUShort(1);
        frame.PutInt(-1);
        frame.PutInt(money);
    }

    static string Date(uint seconds)
    {
        // The dates are formatted as the panels show them, so expected strings can be built from
        // the raw seconds.
        return CommonFunc.GetDateTimeByUnsignedInt32From1970(seconds).ToString("yyyy-MM-dd");
    }

    // From the world bar's activity button to the hall, whose picture (pressed and released, as
    // NGUI's camera sends a click) opens the centre on the server's activity.
    static ActivityCenterUI_Control OpenFromHall(byte[] activities)
    {
        // The activities frame goes in before the world window opens, so the bar and the hall both
        // have the activity.
        NetworkMgr.OnReceiveFrame(activities);
        UIMgr.ShowUISync(UIFlag.ui_world);
        TestUtil.Frames(2);
        Click(UIMgr.GetUIWnd(UIFlag.ui_world).transform.Find("m_ActivityEffectCtrl"));
        GameObject picture = UIMgr.GetUIWnd(UIFlag.ui_activity).transform.Find("m_PictureList").gameObject;
        picture.SendMessage("OnPress", (object)true);
        picture.SendMessage("OnPress", (object)false);
        // One frame lets the centre lay out its panel before the caller inspects it.
        TestUtil.Frames(1);
        return (ActivityCenterUI_Control)UIMgr.GetUIWnd(UIFlag.ui_activitycenter);
    }

    static NetMsgObserver HallObserver()
    {
        NetMsgObserver observer = new NetMsgObserver();
        // The activity logic is registered and enabled before windows are cleared and static data
        // loaded, ready for the frames each hall test sends.
        ActivityLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        UIMgr.DestoryAllUI();
        StaticData.LoadStaticData(StaticData.DataDir);
        return observer;
    }

    static void CloseHall(NetMsgObserver observer)
    {
        // An empty activities frame clears the activities and pictures, so later tests find none;
        // then the observer and windows are removed.
        NetWriteBuffer none = TestServer.Frame(GameMsgType.MSG_S2C_GetAllActivitiesInfoSuc);
        none.PutUShort(0);
        none.PutUShort(0);
        NetworkMgr.OnReceiveFrame(none.ToArray());
        observer.Disable();
        UIMgr.DestoryAllUI();
        TestUtil.Frames(1);
    }

    static T[] Shown<T>() where T : Component
    {
        System.Collections.Generic.List<T> shown = new System.Collections.Generic.List<T>();
        // Only objects active in the hierarchy are kept, so instances that are not shown are left
        // out.
        foreach (T row in Object.FindObjectsOfType(typeof(T)))
        {
            if (row.gameObject.activeInHierarchy)
            {
                shown.Add(row);
            }
        }
        return shown.ToArray();
    }

    [Fact]
    public void TheHallsHourlyPictureOpensTheHourlyPanelWithEachHourAndItsRewardsAndTheDatesOnce()
    {
        NetMsgObserver observer = HallObserver();
        try
        {
            ActivityCenterUI_Control centre = OpenFromHall(OneActivity(ActivityType.Activity_HourlyOnline, delegate(NetWriteBuffer f)
            {
                f.PutString("Hourly gifts");
                f.PutString("Be online on the hour");
                f.PutUShort(2);
                foreach (int hour in new int[] { 12, 20 })      // one period for both hours
                {
                    // Both hours share the same start and end, so the panel shows the dates just
                    // once.
                    f.PutUInt(1765000000);
                    f.PutUInt(1800000000);
                    f.PutInt(hour);
                    f.PutInt(0);
                    Rewards(f, 20);
                }
            }));
            Assert.Equal(ActivityType.Activity_HourlyOnline, TestUtil.Get<ActivityType>(centre, "m_CurActType"));
            ActivityUI_HourlyOnlineItem[] rows = Shown<ActivityUI_HourlyOnlineItem>();
            Assert.Equal(2, rows.Length);
            // The two rows are sorted by their hour label, since FindObjectsOfType gives no set
            // order.
            System.Array.Sort(rows, delegate(ActivityUI_HourlyOnlineItem a, ActivityUI_HourlyOnlineItem b)
            {
                return TestUtil.Get<UILabel>(a, "m_ActiveTriggerTime").text.CompareTo(TestUtil.Get<UILabel>(b, "m_ActiveTriggerTime").text);
            });
            Assert.Equal("12:00", TestUtil.Get<UILabel>(rows[0], "m_ActiveTriggerTime").text);
            Assert.Equal("20:00", TestUtil.Get<UILabel>(rows[1], "m_ActiveTriggerTime").text);
            UILabel dates = TestUtil.Get<UILabel>(rows[0], "m_ActiveTime");
            Assert.Equal(Date(1765000000) + " to " + Date(1800000000), dates.text);
            Assert.True(dates.gameObject.activeSelf);
            Assert.False(TestUtil.Get<UILabel>(rows[1], "m_ActiveTime").gameObject.activeSelf);     // the same period
            // Each hour's reward line gives two children: the item and the money.
            Assert.Equal(2, TestUtil.Get<UISimpleGrid>(rows[1], "m_RewardsGrid").transform.childCount);
        }
        finally
        {
            CloseHall(observer);
        }
    }

    [Fact]
    public void TheHallsPlainTextPictureOpensItsPanelWithItsTextAndRewardLines()
    {
        NetMsgObserver observer = HallObserver();
        try
        {
            OpenFromHall(OneActivity(ActivityType.Activity_PlainText, delegate(NetWriteBuffer f)
            {
                f.PutString("Spring notes");
                f.PutString("Dance every day this week");
                f.PutUShort(1);
                // One reward line, titled Top 10 get, with the item and 30 money.
                f.PutString("Top 10 get");
                Rewards(f, 30);
            }));
            ActivityUI_PlainTextControl panel = Assert.Single(Shown<ActivityUI_PlainTextControl>());
            Assert.Equal("Spring notes", TestUtil.Get<UILabel>(panel, "m_ActiveTitle").text);
            ActivityUI_PlainTextLevItem line = Assert.Single(Shown<ActivityUI_PlainTextLevItem>());
            Assert.Equal("Top 10 get", TestUtil.Get<UILabel>(line, "m_LevTitle").text);
            Assert.Equal(2, TestUtil.Get<UISimpleGrid>(line, "m_RewardsGrid").transform.childCount);
        }
        finally
        {
            CloseHall(observer);
        }
    }

    [Fact]
    public void TheHallsRedEnvelopePictureOpensItsPanelWithItsDatesAndATopUpRuleALine()
    {
        NetMsgObserver observer = HallObserver();
        try
        {
            OpenFromHall(OneActivity(ActivityType.Activity_RedEnvelope, delegate(NetWriteBuffer f)
            {
                f.PutUInt(1765000000);
                f.PutUInt(1800000000);
                f.PutString("Red envelopes");
                f.PutString("Top up and your group gets envelopes");
                // Two top-up rules follow, each an amount, a money type and the group's reward.
                f.PutUShort(2);
                // Topping up 600 gives the group 100 MB.
                f.PutInt(600);
                f.PutByte((byte)Money_Type.MB);
                f.PutInt(100);
                // Topping up 3000 gives the group 600 gold coupons.
                f.PutInt(3000);
                f.PutByte((byte)Money_Type.GoldCoin);
                f.PutInt(600);
            }));
            ActivityUI_RedEnvelopeControl panel = Assert.Single(Shown<ActivityUI_RedEnvelopeControl>());
            Assert.Equal(Date(1765000000) + " to " + Date(1800000000), TestUtil.Get<UILabel>(panel, "m_ActiveTime").text);
            // Each rule becomes one line ending in a newline, including the last.
            Assert.Equal("Top up 600: your dance group gets 100 MB\nTop up 3000: your dance group gets 600 gold coupons\n", TestUtil.Get<UILabel>(panel, "m_ActiveReward").text);
        }
        finally
        {
            CloseHall(observer);
        }
    }

    [Fact]
    public void TheReturningPlayersShareReachesTheServerAndAFailedShareIsTold()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = Start(listener, observer);
        // The activity logic joins the observer Start already enabled, so the share result frame
        // reaches it.
        ActivityLogic.CreateLogic(observer).RegistNetMessage();
        GameObject box = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
        try
        {
            OpenFromHall(OneActivity(ActivityType.Activity_OldUserReturn, delegate(NetWriteBuffer f)
            {
                f.PutString("Welcome back");
                f.PutString("Share your story");
                f.PutInt(1765000000);
                f.PutInt(1800000000);
                f.PutUShort(0);
                f.PutByte((byte)Money_Type.MB);
                f.PutInt(100);
            }));
            ActivityUI_OldUserReturnControl panel = Assert.Single(Shown<ActivityUI_OldUserReturnControl>());
            Assert.Equal(Date(1765000000) + " to " + Date(1800000000), TestUtil.Get<UILabel>(panel, "m_ActivityTime").text);
            // Reads past any earlier share request before the click.
            TestServer.SentBody(server, GameMsgType.MSG_C2S_PlayerReturnShare);
            Click(TestUtil.Get<UIImageButton>(panel, "m_BtnShare"));
            Assert.NotNull(TestServer.SentBody(server, GameMsgType.MSG_C2S_PlayerReturnShare));
            NetWriteBuffer failed = TestServer.Frame(GameMsgType.MSG_S2C_PlayerReturnShareResult);
            // A nonzero result is a failed share, and its message appears in the tips box.
            failed.PutInt(1);
            NetworkMgr.OnReceiveFrame(failed.ToArray());
            Assert.True(box.activeSelf);
            Assert.Equal("The story could not be shared.", box.transform.Find("m_TipsLabel").GetComponent<UILabel>().text);
        }
        finally
        {
            Object.Destroy(box);
            // CloseHall clears the activities before Stop closes the connection and the listener.
            CloseHall(observer);
            Stop(listener, observer);
        }
    }

    [Fact]
    public void TheHallsInviteSharePictureOpensItsPanelWithTheInvitesAndEachTargetsRewards()
    {
        NetMsgObserver observer = HallObserver();
        try
        {
            OpenFromHall(OneActivity(ActivityType.Activity_InviteShare, delegate(NetWriteBuffer f)
            {
                f.PutString("Invite friends");
                f.PutString("Invite old friends back");
                f.PutInt(1765000000);
                f.PutInt(1800000000);
                f.PutInt(1);        // one friend back so far; targets of 1 and 3
                f.PutUShort(2);
                foreach (int target in new int[] { 1, 3 })
                {
                    // Each target is written with not claimed, no items and MB money of 50 ×
                    // target: 50 for target 1 and 150 for target 3.
                    f.PutInt(target);
                    f.PutBool(false);
                    f.PutUShort(0);
                    f.PutByte((byte)Money_Type.MB);
                    f.PutInt(50 * target);
                }
            }));
            ActivityUI_OldUserShareControl panel = Assert.Single(Shown<ActivityUI_OldUserShareControl>());
            Assert.Equal("Friends invited back: 1", TestUtil.Get<UILabel>(panel, "m_ActivityInviteCount").text);
            System.Collections.Generic.List<string> targets = new System.Collections.Generic.List<string>();
            foreach (ActivitUI_OldUserShareRewardItem row in Shown<ActivitUI_OldUserShareRewardItem>())
            {
                targets.Add(TestUtil.Get<UILabel>(row, "m_RewardTarget").text);
            }
            // The labels are sorted, since the order of the rows found is not fixed.
            targets.Sort();
            Assert.Equal(new string[] { "Reward 1: invite 1 friends back", "Reward 2: invite 3 friends back" }, targets.ToArray());
        }
        finally
        {
            CloseHall(observer);
        }
    }

    // The adventure window lists quests the player may not hold (no quest item: the row's progress
    // is then hidden); quest 101's song goal reads as no song danced rather than failing the row.
    [Fact]
    public void AnAdventureQuestThePlayerDoesNotHoldCountsNoSongDancedYet()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        // Quest 101's song condition from the loaded quest table.
        IQuestComplete songs = LoveDance.Client.Logic.MiShu.QuestData.GetLocalDataByID(101).Complete[Quest_Complete_Type.UseMusic];
        // With no quest item (null), the count of songs danced is 0 rather than an error.
        Assert.Equal(0, Quest_Uitl.GetCompleteCount(songs, null));
        // The progress string uses that 0 and the condition's target count, also read with null.
        Assert.Equal(string.Format(CompleteString.Instance.cs_UseMusicCount, 0, Quest_Uitl.GetTargetCount(songs, null)), Quest_Uitl.GetCompleteString(songs, null));
    }
}
