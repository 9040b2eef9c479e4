/*
 * Drives the magic array window end to end. Each test feeds a server config frame through
 * TestServer and opens the window. It clicks buttons by hierarchy path, then checks both the
 * frames the client sent and what the window shows after a scripted server reply. The constructor
 * registers the magic array logic on m_Observer before enabling it, so received frames reach the
 * data the window reads. Dispose undoes the setup in reverse order. Before a click, the tests call
 * m_Server.Sent() and drop its result. They then read the next call's result by message type.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.MagicArray;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class MagicArrayTests : System.IDisposable
{
    /// <summary>
    /// Sent() returns a dictionary keyed by message type, so a test reads at most one body per type
    /// from each call.
    /// </summary>
    TestServer m_Server;
    /// <summary>
    /// It is enabled only after the logic has registered on it, and it is disabled first in Dispose
    /// so that frames stop reaching the logic before the server goes away.
    /// </summary>
    NetMsgObserver m_Observer = new NetMsgObserver();

    // A player with 100 MB connected to a listening "server", the tables loaded and the magic
    // array logic receiving, as the start sets them going.
    public MagicArrayTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        m_Server = new TestServer();
        StaticData.LoadStaticData(StaticData.DataDir);
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, null, null, true);
        // 100 is more than the 90 that ten calls cost in Config.
        CommonLogicData.MainPlayer.RoleAttr.Pt = 100;
        MagicArrayLogic.CreateLogic(m_Observer).RegistNetMessage();
        m_Observer.Enable();
    }

    public void Dispose()
    {
        m_Observer.Disable();
        m_Server.Dispose();
        UIMgr.DestoryAllUI();
        EngineLoop.Reset();
    }

    // The server's config: open, the arrays of index 1 and 2 paid in MB (10 a call, 90 for ten),
    // the first's next free call freeIn seconds away, the second's a minute.
    static NetWriteBuffer Config(int freeIn)
    {
        NetWriteBuffer f = TestServer.Frame(GameMsgType.MSG_S2C_SyncMagicArrayConfig);
        f.PutBool(true);
        f.PutUInt(30003);                   // the exchange item
        // This is the count of arrays that follow, matching the two PutArray calls below.
        f.PutUShort(2);
        PutArray(f, 1, "Starry array", freeIn);
        PutArray(f, 2, "Golden array", 60);
        return f;
    }

    static void PutArray(NetWriteBuffer f, ushort index, string title, int freeIn)
    {
        f.PutUShort(index);
        f.PutString(title);
        f.PutString("Call for a dress");
        f.PutByte(1);
        // The cost of one call, followed by the cost of ten.
        f.PutInt(10);
        f.PutInt(90);
        f.PutFloat(1f);
        // Seconds until the next free call. 0 makes a call free at once, which the free-call test
        // relies on.
        f.PutInt(freeIn);
        f.PutInt(3600);
        f.PutByte(1);
        f.PutInt(5);
        f.PutUShort(0);                     // no call items
        f.PutUShort(1);
        f.PutString("A new dress is in the array");
        // Two model entries, with only the first flagged true, and each carrying no model id and
        // an empty list.
        for (int model = 0; model < 2; model++)
        {
            f.PutBool(model == 0);
            f.PutUInt(0);                   // no model shown
            f.PutUShort(0);
        }
        f.PutUInt(0);
    }

    /// <summary>
    /// The config is received before the window is shown, so the title is already set when the test
    /// reads it. Three frames let the window lay out before it is looked up.
    /// </summary>
    MagicArray_ControlWnd OpenMagicArray(int freeIn)
    {
        TestServer.Receive(Config(freeIn));
        UIMgr.ShowUISync(UIFlag.ui_magicarray);
        TestUtil.Frames(3);
        return (MagicArray_ControlWnd)UIMgr.GetUIWnd(UIFlag.ui_magicarray);
    }

    static void Click(Component owner, string path)
    {
        // Transform.Find returns null on a wrong path, so a renamed child fails the test here with
        // a null reference.
        owner.transform.Find(path).gameObject.SendMessage("OnClick");
        TestUtil.Frames(2);
    }

    [Fact]
    public void ACallAsksFirstThenGoesToTheServerAndItsRewardsAreShown()
    {
        MagicArray_ControlWnd wnd = OpenMagicArray(60);
        Assert.Equal("Starry array", TestUtil.Get<UILabel>(TestUtil.Get<MagicArray_MainUIControl>(wnd, "m_MainUICtrl"), "m_labelTitle").text);
        // Drops the frames sent while opening, so the checks below see only what the click caused.
        m_Server.Sent();

        Click(wnd, "CallOnceBtn");
        MagicArray_TipsControl tips = TestUtil.Get<MagicArray_TipsControl>(wnd, "m_TipsCtrl");
        Assert.True(tips.gameObject.activeSelf);
        // A paid call opens the tips box without sending anything. Only its Yes button sends the
        // request.
        Assert.False(m_Server.Sent().ContainsKey(GameMsgType.MSG_C2S_RequestCallMagicArray));
        Click(tips, "m_BtnYes");
        NetReadBuffer call = m_Server.Sent()[GameMsgType.MSG_C2S_RequestCallMagicArray];
        // The index is 1 because the first array is the one shown. The byte after it is 0 for a
        // single call, against 1 for ten in the switch test.
        Assert.Equal(1, call.GetUShort());
        Assert.Equal(0, call.GetByte());

        NetWriteBuffer res = TestServer.Frame(GameMsgType.MSG_S2C_RequestCallMagicArrayRes);
        res.PutByte(0);
        res.PutUShort(1);
        res.PutUInt(60);
        res.PutUInt(30003);
        res.PutUShort(1);
        res.PutUShort(1);
        res.PutUInt(30002);
        res.PutUShort(1);
        res.PutInt(0);
        TestServer.Receive(res);
        MagicArray_RewardControl reward = TestUtil.Get<MagicArray_RewardControl>(wnd, "m_RewardCtrl");
        Assert.True(reward.gameObject.activeSelf);
        GlobUI_GoodsItem[] items = TestUtil.Get<GlobUI_GoodsItem[]>(reward, "m_RewardItems");
        // The reply carries one reward, so only the first reward slot is active.
        Assert.True(items[0].gameObject.activeSelf);
        Assert.False(items[1].gameObject.activeSelf);
    }

    [Fact]
    public void AFreeCallGoesStraightToTheServerAndTheServersNoticeMakesTheNextCallFree()
    {
        // freeIn 0 makes the first array's call free, so the tips box never opens.
        MagicArray_ControlWnd wnd = OpenMagicArray(0);
        m_Server.Sent();
        Click(wnd, "CallOnceBtn");
        Assert.False(TestUtil.Get<MagicArray_TipsControl>(wnd, "m_TipsCtrl").gameObject.activeSelf);
        Assert.True(m_Server.Sent().ContainsKey(GameMsgType.MSG_C2S_RequestCallMagicArray));

        // A config with the free call 60 s away clears the free state. The notice for index 1 then
        // sets it back.
        TestServer.Receive(Config(60));
        Assert.False(MagicArrayData.HasFreeCall());
        NetWriteBuffer notice = TestServer.Frame(GameMsgType.MSG_S2C_NoticeFreeCallMagicArray);
        notice.PutUShort(1);
        TestServer.Receive(notice);
        Assert.True(MagicArrayData.HasFreeCallByIndex(1));
    }

    [Fact]
    public void TheExchangeAsksForItsListAndTheServersListIsPaged()
    {
        MagicArray_ControlWnd wnd = OpenMagicArray(60);
        m_Server.Sent();
        Click(wnd, "m_ExchangeBtn");
        Assert.False(m_Server.Sent()[GameMsgType.MSG_C2S_RequestExchangeList].GetBool());    // MB, not bound

        NetWriteBuffer list = TestServer.Frame(GameMsgType.MSG_S2C_RequestExchangeListRes);
        list.PutUShort(3);
        // Three entries with indexes 1 to 3 and counts 5, 10 and 15.
        for (ushort i = 1; i <= 3; i++)
        {
            list.PutUShort(i);
            list.PutUInt(5u * i);
            list.PutUInt(30002);
            list.PutUShort(1);
            list.PutInt(0);
        }
        TestServer.Receive(list);
        // Page 1 with two rows per page skips entries 1 and 2. It leaves only entry 3, with count
        // 15.
        List<LoveDance.Client.Network.MagicArray.MagicArrayExchangeInfo> second = MagicArrayData.GetExchangListBytePage(1, 2);
        Assert.Equal(3, Assert.Single(second).m_nIndex);
        Assert.Equal(15u, second[0].m_nLwCoinCount);
    }

    [Fact]
    public void TheSwitchShowsTheArrayOfTheClickedTypeAndItsCallsGoToIt()
    {
        MagicArray_ControlWnd wnd = OpenMagicArray(60);
        MagicSwitchControl switcher = TestUtil.Get<MagicSwitchControl>(wnd, "m_SwitchControl");
        // Element 1 of the switch's checkbox array is the second array's entry, so clicking it
        // shows index 2.
        object golden = TestUtil.Get<System.Array>(switcher, "m_ChkArray").GetValue(1);
        TestUtil.Get<UICheckboxExtern>(golden, "m_Chk").gameObject.SendMessage("OnClick");
        TestUtil.Frames(2);
        Assert.Equal(2, wnd.LastArrayIndex);
        Assert.Equal("Golden array", TestUtil.Get<UILabel>(TestUtil.Get<MagicArray_MainUIControl>(wnd, "m_MainUICtrl"), "m_labelTitle").text);

        m_Server.Sent();
        Click(wnd, "CallTenBtn");
        Click(TestUtil.Get<MagicArray_TipsControl>(wnd, "m_TipsCtrl"), "m_BtnYes");
        NetReadBuffer call = m_Server.Sent()[GameMsgType.MSG_C2S_RequestCallMagicArray];
        Assert.Equal(2, call.GetUShort());
        // Index 2 is the array chosen by the switch. Byte 1 marks the ten-call button.
        Assert.Equal(1, call.GetByte());
    }

    [Fact]
    public void TheLuckyStarsOfTheShownArrayAreAskedAndListed()
    {
        MagicArray_ControlWnd wnd = OpenMagicArray(60);
        m_Server.Sent();
        Click(wnd, "LuckyStarBtn");
        // The request names array 1, the one shown when the window opens.
        Assert.Equal(1, m_Server.Sent()[GameMsgType.MSG_C2S_GetLuckyStarInfo].GetUShort());

        NetWriteBuffer stars = TestServer.Frame(GameMsgType.MSG_S2C_GetLuckyStarResult);
        stars.PutUShort(1);
        stars.PutUInt(42);
        stars.PutString("Lucky Lin");
        stars.PutByte((byte)Sex_Type.Female);
        stars.PutUShort(0);
        stars.PutUInt(30002);
        stars.PutUShort(1);
        stars.PutInt(0);
        TestServer.Receive(stars);
        // GetComponentsInChildren(false) counts only active items, so exactly one listed star
        // means one row for the one entry in the reply.
        MagicArray_LuckyStarItem star = Assert.Single(wnd.GetComponentsInChildren<MagicArray_LuckyStarItem>(false));
        Assert.Equal("Lucky Lin", TestUtil.Get<UILabel>(star, "m_labelRoleName").text);
    }

    [Fact]
    public void ThePreviewAsksForTheArraysRewardsAndListsTheGeneralOnes()
    {
        MagicArray_ControlWnd wnd = OpenMagicArray(60);
        m_Server.Sent();
        Click(wnd, "PreviewBtn");
        // The preview needs three more frames before its request has gone out.
        TestUtil.Frames(3);
        NetReadBuffer ask = m_Server.Sent()[GameMsgType.MSG_C2S_RequestPreviewReward];
        Assert.Equal(1, ask.GetUShort());

        NetWriteBuffer page = TestServer.Frame(GameMsgType.MSG_S2C_RequestPreviewRewardRes);
        page.PutUShort(1);
        page.PutByte((byte)LoveDance.Client.Network.MagicArray.MagicArrayRewardLevel.MAREWLV_General);
        page.PutInt(0);
        page.PutInt(1);
        page.PutUShort(1);
        page.PutUShort(1);
        page.PutUInt(30002);
        page.PutUShort(1);
        page.PutInt(0);
        page.PutUShort(0);
        page.PutUShort(0);
        TestServer.Receive(page);
        // A single general-level reward group yields a single active preview item.
        Assert.Single(wnd.GetComponentsInChildren<MagicArray_PreviewItem>(false));
    }
}
