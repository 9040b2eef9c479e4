/*
 * Tests the dyeing, title, star-level, star-show and star-hall windows against a loopback TCP
 * listener that stands in as the server. Requests the client sends are read off the accepted
 * socket stream with SentBody. The server's answers are built by ServerSends and handed straight
 * to NetworkMgr.OnReceiveFrame, so their handlers have run by the time the next assertion reads
 * the result. The constructor and Dispose reset the network, the UI, the dye data and the main
 * player around every test, because all of these are reached statically. Windows are opened
 * through UIMgr or built by hand with Child, and they are driven by sending "OnClick" and similar
 * messages.
 */
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Dyeing;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class ClothTests : System.IDisposable
{
    /// <summary>
    /// Port 0 lets the system pick a free port, which the constructor reads back from
    /// LocalEndpoint.
    /// </summary>
    TcpListener m_Listener = new TcpListener(IPAddress.Loopback, 0);
    NetworkStream m_Server;
    NetMsgObserver m_Logics = new NetMsgObserver();
    /// <summary>
    /// A single confirmation box per test. ClickYes and ClickOk press its buttons, and the tests
    /// read its state.
    /// </summary>
    GameObject m_TipsBox;

    // The client connected to a listening "server", the tables loaded, the cloth logics receiving
    // and a main player owning the items (column, item id, count), as the start sets them going.
    public ClothTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        // Drops any connection an earlier test left, so Connect below starts a fresh one.
        NetworkMgr.Close();
        // The listener must be started before Connect. AcceptTcpClient then blocks until the
        // client's connection arrives.
        m_Listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)m_Listener.LocalEndpoint).Port);
        m_Server = m_Listener.AcceptTcpClient().GetStream();
        StaticData.LoadStaticData(StaticData.DataDir);
        DyeingLogic.CreateLogic(m_Logics).RegistNetMessage();
        LoveDance.Client.Logic.Title.TitleLogic.CreateLogic(m_Logics).RegistNetMessage();
        LoveDance.Client.Logic.StarLevel.StarLevelLogic.CreateLogic(m_Logics).RegistNetMessage();
        m_Logics.Enable();
        DyeingData.SaveDyedClothData(null, null);      // nothing dyed and no plan until the server says
        // Made after the logics are registered and destroyed in Dispose, so each test gets its own
        // box.
        m_TipsBox = (GameObject)Object.Instantiate(Resources.Load("UI/TipsBoxControlTemp"));
    }

    public void Dispose()
    {
        // Turns the handlers off first, so nothing reacts while the UI and the player are torn
        // down.
        m_Logics.Disable();
        UIMgr.DestoryAllUI();
        // Only some tests set a main player, so this is null-checked and nulled after use, leaving
        // the next test none.
        if (CommonLogicData.MainPlayer != null)
        {
            Object.Destroy(CommonLogicData.MainPlayer.gameObject);
            CommonLogicData.MainPlayer = null;
        }
        Object.Destroy(m_TipsBox);
        // Object.Destroy takes effect at the end of a frame, so one frame runs before the
        // connection closes.
        TestUtil.Frames(1);
        NetworkMgr.Close();
        m_Listener.Stop();
    }

    /// <summary>
    /// Takes the items as triples of column, item id and count, so the length must be a multiple of
    /// 3. For example, (2, 10002, 1, 1, 30003, 3) gives one item 10002 in column 2 and three of
    /// 30003 in column 1.
    /// </summary>
    static void MainPlayerOwns(params uint[] columnItemCount)
    {
        NetWriteBuffer items = new NetWriteBuffer();
        items.PutUShort((ushort)(columnItemCount.Length / 3));
        for (int i = 0; i < columnItemCount.Length; i += 3)
        {
            items.PutByte((byte)columnItemCount[i]);
            // Writes the triple's offset i (0, 3, 6, …) as the slot, which keeps each item's slot
            // distinct.
            items.PutUShort((ushort)i);
            items.PutUInt(columnItemCount[i + 1]);
            items.PutUShort((ushort)columnItemCount[i + 2]);
            items.PutInt(-1);           // never expires
            items.PutBool(false);
            items.PutUInt(0);
        }
        // The player's bag is read from these bytes when the player is created.
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, new NetReadBuffer(items.ToArray()), null, true);
    }

    /// <summary>
    /// Writes the type first, then each field at the width of its boxed type, so literals must be
    /// cast to the width the client reads. For example, (ushort)2 gives 2 bytes and a plain 0 gives
    /// an int.
    /// </summary>
    static void ServerSends(GameMsgType type, params object[] fields)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)type);
        foreach (object f in fields)
        {
            if (f is byte) frame.PutByte((byte)f);
            else if (f is ushort) frame.PutUShort((ushort)f);
            else if (f is int) frame.PutInt((int)f);
            else if (f is uint) frame.PutUInt((uint)f);
            else if (f is bool) frame.PutBool((bool)f);
            else frame.PutString((string)f);
        }
        // Goes straight into the client's receive path with no socket involved.
        NetworkMgr.OnReceiveFrame(frame.ToArray());
    }

    // The body of the first frame of the type the client has sent since the last call.
    NetReadBuffer SentBody(GameMsgType type)
    {
        return TestServer.SentBody(m_Server, type);
    }

    /// <summary>
    /// Reads a private field of a component by name.
    /// </summary>
    static T Part<T>(Component owner, string field)
    {
        return TestUtil.Get<T>(owner, field);
    }

    static void Click(Component button)
    {
        button.gameObject.SendMessage("OnClick");
    }

    void ClickYes()
    {
        m_TipsBox.transform.Find("m_YesButton").gameObject.SendMessage("OnClick");
    }

    // The dyeing window on the colour page of the white shirt, the player owning three star crystals.
    static DyeingCtrl DyeingPageOfTheWhiteShirt()
    {
        // The shirt 10002 sits in column 2 and three star crystals 30003 in column 1.
        MainPlayerOwns(2, 10002, 1, 1, 30003, 3);
        UIMgr.ShowUISync(UIFlag.ui_dyeing, null);
        TestUtil.Frames(3);
        DyeingCtrl dyeing = (DyeingCtrl)UIMgr.GetUIWnd(UIFlag.ui_dyeing);
        DyeingClothItem shirt = null;
        foreach (DyeingClothItem item in dyeing.GetComponentsInChildren<DyeingClothItem>(true))
        {
            // Keeps the last active cloth item, which is the shirt because it is the only cloth
            // owned.
            shirt = item.gameObject.activeInHierarchy ? item : shirt;
        }
        Click(Part<UICheckboxExtern>(shirt, "m_Checkbox"));
        // The dyeing button moves the window to its colour page. Two frames let that page come up.
        Click(Part<UIImageButton>(dyeing, "m_DyeingBtn"));
        TestUtil.Frames(2);
        return dyeing;
    }

    [Fact]
    public void DyeingAClothSendsItsPartAndColourAndTheServersAnswerKeepsTheColour()
    {
        DyeingCtrl dyeing = DyeingPageOfTheWhiteShirt();
        Assert.True(Part<GameObject>(dyeing, "m_HSVPage").activeSelf);
        DyeingCheckbox picker = Part<DyeingCheckbox>(dyeing, "m_DyeCheckbox");
        Click(Part<UICheckboxExtern[]>(dyeing, "m_CheckParts")[1]);         // the shirt's second part
        Click(Part<Transform>(picker, "m_ColorItemParent").Find("04"));       // the cyan swatch
        Assert.Equal("180", Part<UILabel>(picker, "m_HueLbl").text);
        int mats = 0;
        foreach (DyeingMatItem mat in dyeing.GetComponentsInChildren<DyeingMatItem>(false))
        {
            mats++;
            Assert.Equal("3/1", Part<UILabel>(mat, "m_Num").text);         // three crystals owned, one wanted
        }
        Assert.Equal(1, mats);

        // Called first to drop earlier requests, so the next call returns the one from the confirm
        // click.
        SentBody(GameMsgType.MSG_C2S_DyeClothReq);
        Click(Part<UIImageButton>(dyeing, "m_ConfirmBtn"));
        // The request goes out only after the box's Yes.
        ClickYes();
        NetReadBuffer req = SentBody(GameMsgType.MSG_C2S_DyeClothReq);
        Assert.Equal(10002u, req.GetUInt());
        // The part byte is 1, matching the second entry of m_CheckParts (index 1).
        Assert.Equal(1, req.GetByte());

        // The answer's fields are: result 0, item, part, and the colour as an int.
        ServerSends(GameMsgType.MSG_S2C_DyeClothRes, (byte)0, 10002u, (byte)1, 0x00ffffff);
        Color kept;
        Assert.True(DyeingData.GetDyeingColor(10002, 1, out kept));
        // The colour kept is the one the server's answer carried, and a success also opens the
        // reward window.
        Assert.Equal(new Color32(0, 255, 255, 255), (Color32)kept);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_reward));
    }

    // The star crystal's row names the star show (jump 7) among the ways to get it.
    [Fact]
    public void TheDyeMaterialsTipJumpsToTheStarShowWhoseCloseGoesBackToDyeing()
    {
        DyeingCtrl dyeing = DyeingPageOfTheWhiteShirt();
        // The only active material row, the star crystal. Clicking it opens the item tip.
        Click(dyeing.GetComponentsInChildren<DyeingMatItem>(false)[0]);
        TestUtil.Frames(1);
        ItemTips_control tip = (ItemTips_control)UIMgr.GetUIWnd(UIFlag.ui_itemtip);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_itemtip));
        ItemTips_jumpItem jump = Assert.Single(tip.GetComponentsInChildren<ItemTips_jumpItem>(false));
        Assert.Equal("jump-7", Part<UILabel>(jump, "m_title").text);

        Click(jump);
        // Jumping opens the star show and closes both the tip and the dyeing window.
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_starshow));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_itemtip));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_dyeing));
        Click(UIMgr.GetUIWnd(UIFlag.ui_starshow).transform.Find("m_CloseBtn"));
        // After the close, two frames let the dyeing window come back.
        TestUtil.Frames(2);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_dyeing));
    }

    [Fact]
    public void ADyePlanOfTheServerColoursThePartAndSavingOneSendsThePlanAndItsColour()
    {
        MainPlayerOwns(2, 10002, 1);
        // no dyed cloth; plan 1 empty, plan 2 holds red
        ServerSends(GameMsgType.MSG_S2C_DyedClothDataRes, (ushort)0, (ushort)2, (ushort)1, 0, (ushort)2, unchecked((int)0xff0000ff));
        UIMgr.ShowUISync(UIFlag.ui_dyeing, null);
        TestUtil.Frames(3);
        DyeingCtrl dyeing = (DyeingCtrl)UIMgr.GetUIWnd(UIFlag.ui_dyeing);
        // Only the shirt is owned, so clicking every active item's checkbox selects just it.
        foreach (DyeingClothItem item in dyeing.GetComponentsInChildren<DyeingClothItem>(false))
        {
            Click(Part<UICheckboxExtern>(item, "m_Checkbox"));
        }
        Click(Part<UIImageButton>(dyeing, "m_DyeingBtn"));
        TestUtil.Frames(2);
        DyeingPlanItem[] plans = dyeing.GetComponentsInChildren<DyeingPlanItem>(false);
        Assert.Equal(2, plans.Length);
        Assert.False(Part<UIImageButton>(plans[0], "m_UseBtn").isEnabled);      // nothing saved in plan 1

        Click(Part<UIImageButton>(plans[1], "m_UseBtn"));
        DyeingCheckbox picker = Part<DyeingCheckbox>(dyeing, "m_DyeCheckbox");
        // Plan 2's red gives hue 0 and saturation 100.
        Assert.Equal("0", Part<UILabel>(picker, "m_HueLbl").text);
        Assert.Equal("100", Part<UILabel>(picker, "m_SaturationLbl").text);
        Assert.True(Part<UIImageButton>(dyeing, "m_ConfirmBtn").isEnabled);     // red differs from the white worn

        SentBody(GameMsgType.MSG_C2S_SaveDyePlan);
        // Clicking the plan row itself, not its Use button, asks to save the current colour into
        // that plan after Yes.
        Click(plans[0]);
        ClickYes();
        NetReadBuffer save = SentBody(GameMsgType.MSG_C2S_SaveDyePlan);
        // The save request carries the plan id 1.
        Assert.Equal(1u, save.GetUInt());
        // The answer's fields are: result 0, plan id 1, and the colour. After it, plan 1's Use
        // button is enabled.
        ServerSends(GameMsgType.MSG_S2C_SaveDyePlanRes, (byte)0, 1u, unchecked((int)0xff0000ff));
        Assert.True(Part<UIImageButton>(dyeing.GetComponentsInChildren<DyeingPlanItem>(false)[0], "m_UseBtn").isEnabled);
        Assert.Equal(Color.red, DyeingData.GetColorByPlanId(1));
    }

    /// <summary>
    /// Searches only the active rows and returns null when no row has that name, which the Fame tab
    /// check relies on.
    /// </summary>
    static UITitleItem TitleRow(UITitleCtrl titles, string name)
    {
        foreach (UITitleItem row in titles.GetComponentsInChildren<UITitleItem>(false))
        {
            if (Part<UILabel>(row, "m_LName").text == name)
            {
                return row;
            }
        }
        return null;
    }

    [Fact]
    public void TheTitlesWindowListsATabsTitlesAndPickingOneAsksTheServerToWearIt()
    {
        // Sent before the window opens, so it shows 101 as worn from the start.
        ServerSends(GameMsgType.MSG_S2C_ChangeTitleResult, (byte)0, 101u);     // wearing Dance Rookie
        UIMgr.ShowUISync(UIFlag.ui_title, null);
        TestUtil.Frames(3);
        UITitleCtrl titles = (UITitleCtrl)UIMgr.GetUIWnd(UIFlag.ui_title);
        // The window opens on tab 2, the tab that holds Dance Rookie.
        Assert.Equal(2u, titles.CurrentTabID);
        UITitleItem rookie = TitleRow(titles, "Dance Rookie");
        // An alpha of 1 on m_Selected marks the worn title.
        Assert.Equal(1f, Part<UISprite>(rookie, "m_Selected").alpha);
        Assert.Equal(SystemTipsText("ChengHao_Forever"), Part<UILabel>(titles, "m_StrUseTimes").text);

        UITitle_TabItem fame = null;
        foreach (UITitle_TabItem tab in titles.GetComponentsInChildren<UITitle_TabItem>(false))
        {
            fame = Part<UILabel>(tab, "m_labelBtnContext").text == "Fame" ? tab : fame;
        }
        // Clicking the Fame tab's checkbox swaps the list, so Dance Rookie disappears and Rising
        // Star shows.
        Click(Part<UICheckboxExtern>(fame, "m_checkBoxExtern"));
        UITitleItem star = TitleRow(titles, "Rising Star");
        Assert.Null(TitleRow(titles, "Dance Rookie"));
        Assert.True(Part<UISprite>(star, "m_SpriteLock").gameObject.activeSelf);     // not owned
        Assert.Equal(SystemTipsText("ChengHao_NoHave"), Part<UILabel>(titles, "m_StrUseTimes").text);

        SentBody(GameMsgType.MSG_C2S_ChangeTitle);
        // The preview button sends the change request for the title it belongs to.
        Part<GameObject>(star, "m_PreviewBtn").SendMessage("OnClick");
        Assert.Equal(102u, SentBody(GameMsgType.MSG_C2S_ChangeTitle).GetUInt());
        ServerSends(GameMsgType.MSG_S2C_ChangeTitleResult, (byte)0, 102u);
        // The row is marked only once the server's answer comes back.
        Assert.Equal(1f, Part<UISprite>(star, "m_Selected").alpha);
        Assert.Equal(102u, LoveDance.Client.Logic.Title.TitleData.CurrentTitle);
        Assert.Equal(SystemTipsText("ChengHao_Forever"), Part<UILabel>(titles, "m_StrUseTimes").text);
    }

    [Fact]
    public void AClothOfTheStarLevelBagTakesCrystalsAndRisesAStarOnTheServersWord()
    {
        MainPlayerOwns(2, 10005, 1, 1, 30003, 30);     // the crystal coat, thirty star crystals
        UIMgr.ShowUISync(UIFlag.ui_starlevel, null);
        TestUtil.Frames(2);
        StarLevelCtrl starLevel = (StarLevelCtrl)UIMgr.GetUIWnd(UIFlag.ui_starlevel);
        // m_JiaoHao is a GameObject, so its transform is passed because Click takes a Component.
        // Clicking it opens the bag.
        Click(Part<GameObject>(starLevel, "m_JiaoHao").transform);
        TestUtil.Frames(2);
        StarLevelBagItem[] bag = starLevel.GetComponentsInChildren<StarLevelBagItem>(false);
        Assert.Equal(10005u, Assert.Single(bag).CurItemBase.ItemType);
        Click(bag[0]);
        // Picking the coat closes the bag. Levelling up stays off until crystals are fused.
        Assert.False(Part<StarLevelBagCtrl>(starLevel, "m_BagCtrl").gameObject.activeSelf);
        Assert.False(Part<UIImageButton>(starLevel, "m_StarLevelUpBtn").isEnabled);

        Click(Part<UIImageButton>(starLevel, "m_FusionBtn"));
        ItemBagMutipleUse use = Part<ItemBagMutipleUse>(starLevel, "m_MutipleUse");
        Part<UIInput>(use, "m_CountInput").text = "15";            // the coat's first star: 10 crystals x 1.5 for a body part
        SentBody(GameMsgType.MSG_C2S_RequestFusion);
        // The label click confirms the count typed into the input.
        Click(Part<UILabel>(use, "m_BtnLabel"));
        NetReadBuffer fusion = SentBody(GameMsgType.MSG_C2S_RequestFusion);
        Assert.Equal(10005u, fusion.GetUInt());
        Assert.Equal(15u, fusion.GetUInt());
        // The answer's fields are: result 0, item, and count 15. After it, the star can rise.
        ServerSends(GameMsgType.MSG_S2C_RequestFusionRes, (byte)0, 10005u, 15u);
        Assert.True(Part<UIImageButton>(starLevel, "m_StarLevelUpBtn").isEnabled);

        Click(Part<UIImageButton>(starLevel, "m_StarLevelUpBtn"));
        Assert.Equal(10005u, SentBody(GameMsgType.MSG_C2S_RequestStarLevelUp).GetUInt());
        // The answer's fields are: result 0, item, the new star 1, and 0.
        ServerSends(GameMsgType.MSG_S2C_RequestStarLevelUpRes, (byte)0, 10005u, (byte)1, (byte)0);
        Assert.Equal(1, LoveDance.Client.Logic.StarLevel.StarLevelData.GetStarLevelInfoByID(10005).m_StarLevel);
        Assert.Equal("t_xing", Part<UISprite[]>(starLevel, "m_LeftStarSpriteArr")[0].spriteName);
        Assert.True(Part<UIImageButton>(starLevel, "m_FusionBtn").isEnabled);     // the next star wants crystals again
    }

    /// <summary>
    /// Creates a child object with a T on it and writes it into the owner's field, so a window can
    /// be built without a prefab.
    /// </summary>
    static T Child<T>(Component owner, string field) where T : Component
    {
        GameObject go = new GameObject(field);
        go.transform.parent = owner.transform;
        T part = go.AddComponent<T>();
        TestUtil.Set(owner, field, part);
        return part;
    }

    [Fact]
    public void TheFamePanelAsksTheServerForTheRankingPageAndShowsItsRoles()
    {
        GameObject go = new GameObject("fame");
        // Left inactive so the component's Awake waits until the fields set below are in place.
        // Unity runs Awake when the object becomes active.
        go.SetActive(false);
        UILWStar_FameCtrl fame = go.AddComponent<UILWStar_FameCtrl>();
        UILWStar_RankingDetailGrid grid = Child<UILWStar_RankingDetailGrid>(fame, "mRankingDetailGrid");
        UILWStar_RankingDetailUnit unit = Child<UILWStar_RankingDetailUnit>(grid, "m_Unit");
        TestUtil.Set(fame, "mRankingDetailUnit", unit);
        UILabel[] names = new UILabel[] { new GameObject("n1").AddComponent<UILabel>(), new GameObject("n2").AddComponent<UILabel>() };
        TestUtil.Set(unit, "m_NameLabels", names);
        UILabel page = Child<UILabel>(grid, "m_PageLabel");
        GameObject detail = new GameObject("detail");
        TestUtil.Set(fame, "m_RankingDetail", detail);
        go.SetActive(true);
        // Called after activation. The ranking detail must still be hidden one frame later.
        fame.InitUI(null);
        TestUtil.Frames(1);
        Assert.False(detail.activeSelf);

        SentBody(GameMsgType.MSG_C2S_LWStar_SeeRankingList);
        go.SendMessage("OnClickBtnRanking");
        NetReadBuffer ask = SentBody(GameMsgType.MSG_C2S_LWStar_SeeRankingList);
        Assert.Equal(0, ask.GetInt());          // the first page
        Assert.Equal(2, ask.GetInt());          // of the rows a page shows
        // The answer's fields are: page 0, total 3, 2 rows, then an id and name for each row.
        ServerSends(GameMsgType.MSG_S2C_LWStar_SeeRankingList, 0, 3, (ushort)2, 7u, "Ann", 8u, "Bo");
        Assert.True(detail.activeSelf);
        Assert.Equal("Ann", names[0].text);
        Assert.Equal("Bo", names[1].text);
        Assert.Equal("1/2", page.text);         // three roles fill two pages of two

        // The next page asks for page 1.
        grid.SendMessage("OnClickNextPage");
        ask = SentBody(GameMsgType.MSG_C2S_LWStar_SeeRankingList);
        Assert.Equal(1, ask.GetInt());
        ServerSends(GameMsgType.MSG_S2C_LWStar_SeeRankingList, 1, 3, (ushort)1, 9u, "Cy");
        Assert.Equal("Cy", names[0].text);
        // A page with one row hides the second name label.
        Assert.False(names[1].gameObject.activeSelf);
        // The detail object and the name labels are not under go, so each one is destroyed on its
        // own.
        Object.Destroy(go);
        Object.Destroy(detail);
        Object.Destroy(names[0].gameObject);
        Object.Destroy(names[1].gameObject);
    }

    [Fact]
    public void AWornTitleLastsTheServersDurationAndExpiringTakesItOff()
    {
        ServerSends(GameMsgType.MSG_S2C_ChangeTitleResult, (byte)0, 102u);
        Assert.Equal(-1f, LoveDance.Client.Logic.Title.TitleData.GetSurplusTime(102));     // forever until told
        // The duration in seconds.
        ServerSends(GameMsgType.MSG_S2C_SyncTitleInfo, 3600u);
        float left = LoveDance.Client.Logic.Title.TitleData.GetSurplusTime(102);
        // The range allows for time passing between the sync and the read.
        Assert.InRange(left, 3590f, 3600f);
        ServerSends(GameMsgType.MSG_S2C_ChangeTitleResult, (byte)3, 101u);                // refused: still wearing 102
        Assert.Equal(102u, LoveDance.Client.Logic.Title.TitleData.CurrentTitle);

        // A duration of 0 takes the title off and drops it from the owned titles.
        ServerSends(GameMsgType.MSG_S2C_SyncTitleInfo, 0u);
        Assert.Equal(0u, LoveDance.Client.Logic.Title.TitleData.CurrentTitle);
        Assert.Equal(0, LoveDance.Client.Logic.Title.TitleData.FindTitleResult(102));      // no longer owned
    }

    [Fact]
    public void ADyeTheServerRefusesShowsWhyAndKeepsTheClothsColour()
    {
        MainPlayerOwns(2, 10002, 1);
        UIMgr.ShowUISync(UIFlag.ui_dyeing, null);
        TestUtil.Frames(2);
        // Result 1 is a refusal, sent for the shirt's part 1.
        ServerSends(GameMsgType.MSG_S2C_DyeClothRes, (byte)1, 10002u, (byte)1, 0x00ff00ff);
        // The confirmation box is shown with the reason for the refusal.
        Assert.True(m_TipsBox.activeSelf);
        Color kept;
        Assert.False(DyeingData.GetDyeingColor(10002, 1, out kept));
        Assert.Equal(new Color32(40, 80, 200, 255), (Color32)kept);      // the dye table's colour of part 2
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_reward));
    }

    [Fact]
    public void TheStarShowWindowMarksTheTabClicked()
    {
        UIMgr.ShowUISync(UIFlag.ui_starshow, null);
        TestUtil.Frames(2);
        StarShowCtrl show = (StarShowCtrl)UIMgr.GetUIWnd(UIFlag.ui_starshow);
        StarShowTabItem[] tabs = Part<StarShowTabItem[]>(show, "m_Tabs");
        Assert.True(Part<GameObject>(tabs[0], "m_GoCheckedIcon").activeSelf);     // it opens on the agent tab

        tabs[1].SendMessage("OnClick");
        // The tab that was clicked becomes the window's current tab, and its check mark moves over
        // from tab 0.
        Assert.Equal(LoveDance.Client.Logic.StarShow.StarShowTabType.Announce, TestUtil.Get<LoveDance.Client.Logic.StarShow.StarShowTabType>(show, "m_CurTab"));
        Assert.True(Part<GameObject>(tabs[1], "m_GoCheckedIcon").activeSelf);
        Assert.False(Part<GameObject>(tabs[0], "m_GoCheckedIcon").activeSelf);
    }

    [Fact]
    public void TheMedalExchangeTakesTheServersDiscountAndTheMedalTakenTurnsItsButtonOff()
    {
        MainPlayerOwns(2, 10002, 1);
        GameObject go = new GameObject("titlecloth");
        // Inactive for the same reason as the fame panel: the field is set before Awake runs.
        go.SetActive(false);
        UILWStar_TitleCloth exchange = go.AddComponent<UILWStar_TitleCloth>();
        UIImageButton reward = Child<UIImageButton>(exchange, "mRewardBtn");
        go.SetActive(true);
        exchange.InitUI(null);
        TestUtil.Frames(1);
        // InitUI asks for the exchange list straight away.
        Assert.NotNull(SentBody(GameMsgType.MSG_C2S_LWStar_GetExchangeCloth));
        // Cleared so the answer below sees the medal as not yet taken and enables the reward
        // button.
        LoveDance.Client.Logic.LWStar.LWStarData.IsGainMedal = false;

        // The answer's fields are: 5 extra medals, an 80 percent discount, 600, one listed item,
        // and its id 10002.
        ServerSends(GameMsgType.MSG_S2C_LWStar_GetExchangeClothRes, 5, 80, 600, (ushort)1, 10002u);
        // 199 × 80 / 100 = 159.2, which is cut down to 159.
        Assert.Equal(159, exchange.GetDiscountPrice(10002, 199));        // 80 percent, cut down
        Assert.Equal(199, exchange.GetDiscountPrice(10003, 199));        // not on the discount list
        Assert.Equal(5, exchange.ExtraMedal);
        Assert.True(reward.isEnabled);

        // The count 3 goes out as a ushort.
        exchange.SendExchangeReq(null, 3, null);
        Assert.Equal(3, SentBody(GameMsgType.MSG_C2S_LWStar_Exchange).GetUShort());

        // Registered only here, so the medal answer below reaches its handler.
        LoveDance.Client.Logic.LWStar.LWStarLogic.CreateLogic(m_Logics).RegistNetMessage();
        ServerSends(GameMsgType.MSG_S2C_LWStar_GetMedalRes, (byte)0);
        Assert.False(reward.isEnabled);
        // The flag is static, so it is reset to keep it from reaching later tests.
        LoveDance.Client.Logic.LWStar.LWStarData.IsGainMedal = false;
        exchange.HideUI();
        Object.Destroy(go);
    }

    [Fact]
    public void AHeadlineClickedInTheStarShowSceneReachesTheSceneOnceItIsEntered()
    {
        GameObject host = new GameObject("GameStart");
        host.SetActive(false);              // only its scene services, as the start sets them going
        CommonLogicData.UnityLogic = host.AddComponent<GameStart>();
        GameObject root = new GameObject("StarShow");
        root.AddComponent<CSceneBehaviour>();
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(new BriefAttr(), true, null, null, true);
        StarShowSceneEvent headline = new GameObject("headline").AddComponent<StarShowSceneEvent>();
        TestUtil.Set(headline, "m_SexType", Sex_Type.Female);
        TestUtil.Set(headline, "m_Index", (byte)2);
        // Both console streams go into one writer, so the log lines can be checked in order.
        System.IO.StringWriter log = new System.IO.StringWriter();
        System.IO.TextWriter err = System.Console.Error, output = System.Console.Out;
        System.Console.SetError(log);
        System.Console.SetOut(log);
        try
        {
            headline.SendMessage("OnClick");        // the scene is not entered yet
            System.Collections.IEnumerator itor = LoveDance.Client.Logic.Scene.SceneSwitchMgr.SwitchToScence(
                new LoveDance.Client.Logic.Scene.ScenceTypeSwitch(ScenceType.StarShow_Scene));
            // Runs the scene switch to its end within this call.
            while (itor.MoveNext())
            {
            }
            headline.SendMessage("OnClick");        // looked up again, found on the scene's object
        }
        finally
        {
            // Restored even if a step throws, so later tests write to the real console again.
            System.Console.SetError(err);
            System.Console.SetOut(output);
            CommonLogicData.UnityLogic = null;
        }
        Assert.NotNull(root.GetComponent<StarShowScene>());
        Assert.Equal(PlayerStyleType.World, CommonLogicData.MainPlayer.CurrentStyle);
        string[] lines = log.ToString().Split('\n');
        // The first line logged comes from the first click, made before any scene was entered.
        Assert.Contains("m_CurScene can not be null", lines[0]);
        // The second click reaches the scene with the sex and index set on the headline.
        Assert.Contains(lines, delegate(string l) { return l.Contains("headline Female 2"); });
        Object.Destroy(headline.gameObject);
        Object.Destroy(root);
        Object.Destroy(host);
    }

    // The star picker of two rounds as the item bag picker holds it: the picker, its item list
    // (with the list's camera) and the star's panel.
    [Fact]
    public void TheStarPickerStartsOnlyWhenEveryRoundIsSavedWithOwnedClothAndGivesEachRoundsOutfit()
    {
        MainPlayerOwns(2, 10002, 1);
        // Gets the body position of the shirt 10002, which indexes the outfits below.
        ItemCloth_Type body = (ItemCloth_Type)LoveDance.Client.Data.ItemDataMgr.GetByID(10002).GetClothPos();
        UIItemBagPickGrid picker = new GameObject("ui_itembagpick").AddComponent<UIItemBagPickGrid>();
        UIItemBagPickGrid_ItemCtrl items = new GameObject("items").AddComponent<UIItemBagPickGrid_ItemCtrl>();
        items.transform.parent = picker.transform;
        new GameObject("2_SecondUI").AddComponent<Camera>().transform.parent = items.transform;
        TestUtil.Set(picker, "m_ItemCtrl", items);
        UILWStar_ItemBagPick star = new GameObject("star").AddComponent<UILWStar_ItemBagPick>();
        star.transform.parent = picker.transform;
        LoveDance.Client.Logic.LWStar.LWStarItemBagPickOtherData data = new LoveDance.Client.Logic.LWStar.LWStarItemBagPickOtherData();
        data.m_nRoleId = 7;
        // Two rounds, each needing its own saved outfit.
        data.m_nSession = 2;
        // A round starts with nothing (item 0) on this position.
        data.m_DefaultShow[body] = 0;
        uint pickedFor = 0;
        System.Collections.Generic.List<System.Collections.Generic.Dictionary<ItemCloth_Type, uint>> picked = null;
        // Records what the picker hands back, and for which role. The variable stays null until
        // the picker finishes.
        data.mSelectClothCallBack = delegate(uint role, System.Collections.Generic.List<System.Collections.Generic.Dictionary<ItemCloth_Type, uint>> outfits) { pickedFor = role; picked = outfits; };
        star.OnShow(data);

        items.Fitting.CurrentFittingCloths[body] = 10002;
        star.SendMessage("OnClickSaveBtn");
        star.SendMessage("OnClickStartBtn");        // round 2 is not saved: OK goes to it
        // OK on the unsaved-round box moves the picker to round 2.
        ClickOk();
        TestUtil.Frames(3);
        Assert.Equal(1, Part<int>(star, "mCurIndex"));
        Assert.Equal(0u, items.Fitting.CurrentFittingCloths[body]);     // round 2 starts from the default

        items.Fitting.CurrentFittingCloths[body] = 10005;       // the crystal coat is not in the bag: not saved
        star.SendMessage("OnClickSaveBtn");
        star.SendMessage("OnClickStartBtn");
        ClickYes();         // only the OK box of the unsaved round is up, so nothing starts
        ClickOk();
        // Nothing started, so the callback was never called.
        Assert.Null(picked);

        items.Fitting.CurrentFittingCloths[body] = 10002;
        star.SendMessage("OnClickSaveBtn");
        star.SendMessage("OnClickStartBtn");
        ClickYes();
        // The callback gets role 7 and one outfit for each round.
        Assert.Equal(7u, pickedFor);
        Assert.Equal(2, picked.Count);
        Assert.Equal(10002u, picked[0][body]);
        Assert.Equal(10002u, picked[1][body]);
        // The item list and the star panel are children of the picker and are destroyed with it.
        Object.Destroy(picker.gameObject);
    }

    void ClickOk()
    {
        m_TipsBox.transform.Find("m_OkButton").gameObject.SendMessage("OnClick");
    }

    static string SystemTipsText(string key)
    {
        return LoveDance.Client.Data.Tips.SystemTips.GetTipsContent(key);
    }

    // The charm level sets the star hall's title and daily medals (UILWStar_TitleCloth); the star
    // hall table that maps a level to them carries no rows, so the level itself is what shows here.
    [Fact]
    public void TheSyncedCharmInfoSetsTheCharmLevelTheStarHallReads()
    {
        LoveDance.Client.Logic.LWStar.LWStarLogic.CreateLogic(m_Logics).RegistNetMessage();
        ServerSends(GameMsgType.MSG_S2C_LWStar_SyncCharmInfoRes, 3);
        Assert.Equal(3, LoveDance.Client.Logic.LWStar.LWStarData.CharmLevel);
        // CharmLevel is static, so it is reset for later tests.
        LoveDance.Client.Logic.LWStar.LWStarData.CharmLevel = 0;
    }
}
