using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Chat;
using LoveDance.Client.Logic.Mail;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.DanceGroup;
using UnityEngine;
using Xunit;

public class SocialTests : System.IDisposable
{
    TestServer m_Server;
    /// <summary>
    /// One observer serves both the chat and mail logics; it is enabled once here and disabled in
    /// Dispose.
    /// </summary>
    NetMsgObserver m_Observer = new NetMsgObserver();
    List<string> m_Tips = new List<string>();

    // A boy named Tom connected to a listening "server", the tables loaded and the chat and mail
    // logics receiving, as the start sets them going.
    public SocialTests()
    {
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        m_Server = new TestServer();
        StaticData.LoadStaticData(StaticData.DataDir);
        BriefAttr boy = new BriefAttr();
        boy.m_bIsBoy = true;
        boy.m_strRoleName = "Tom";
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(boy, true, null, null, true);
        ChatLogic.CreateLogic(m_Observer).RegistNetMessage();
        MailLogic.CreateLogic(m_Observer).RegistNetMessage();
        m_Observer.Enable();
        // Chat skin and unread count are static, so they start at 0 in each test; 0 is the skin
        // the lock test expects to stay.
        ChatData.SetCurSkin(ChatChannel.World, 0);
        MailData.UpdateNewMailCount(0);
        // Captures the texts of tip boxes. It is removed in Dispose with the same handler, so no
        // finished test keeps collecting.
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", OnTip);
    }

    public void Dispose()
    {
        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", OnTip);
        m_Observer.Disable();
        m_Server.Dispose();
        UIMgr.DestoryAllUI();
        EngineLoop.Reset();
    }

    void OnTip(string tip, CallBKNoData ok)
    {
        m_Tips.Add(tip);
    }

    /// <summary>
    /// Each field is written by its boxed type: byte as one byte, ushort as two, anything else
    /// unboxed as uint. An int such as a plain 2 therefore throws.
    /// </summary>
    static void Receive(GameMsgType type, params object[] fields)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)type);
        foreach (object f in fields)
        {
            if (f is byte) frame.PutByte((byte)f);
            else if (f is ushort) frame.PutUShort((ushort)f);
            else frame.PutUInt((uint)f);
        }
        NetworkMgr.OnReceiveFrame(frame.ToArray());
        TestUtil.Frames(3);
    }

    static T Load<T>(string prefab) where T : Component
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load("UI/" + prefab));
        go.SetActive(true);
        // Two frames let the new window's Start run before it is used.
        TestUtil.Frames(2);
        return go.GetComponent<T>();
    }

    static void Click(Component owner, string path)
    {
        Transform t = owner.transform.Find(path);
        Assert.NotNull(t);
        // DontRequireReceiver lets a click on an object with no OnClick handler pass without an
        // error.
        t.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        TestUtil.Frames(2);
    }

    ChatUI_SkinItem SkinItem(ChatUI_SkinCtrl ctrl, short skin)
    {
        foreach (ChatUI_SkinItem item in ctrl.GetComponentsInChildren<ChatUI_SkinItem>(false))
        {
            if (TestUtil.Get<LoveDance.Client.Data.Chat.CChatSkinInfo>(item, "m_SkinInfo").Key == skin)
            {
                return item;
            }
        }
        return null;
    }

    [Fact]
    public void PickingAWorldSkinAsksTheServerAndItsSuccessMakesItTheChannelsSkin()
    {
        ChatUI_SkinCtrl ctrl = Load<ChatUI_SkinCtrl>("ChatUI_Skin");
        ctrl.ShowSkin(ChatChannel.World);
        TestUtil.Frames(2);
        ChatUI_SkinItem rose = SkinItem(ctrl, 2);
        Assert.NotNull(rose);
        Assert.NotNull(SkinItem(ctrl, 3));
        Assert.Null(SkinItem(ctrl, 1));

        rose.SendMessage("OnClick");
        Assert.True(ctrl.IsChoose(2));
        Click(ctrl, "ConfirmBtn");
        // The request body is the channel as a byte, then the skin as a ushort.
        NetReadBuffer sent = m_Server.Sent()[GameMsgType.MSG_C2S_ChangeChatSkin];
        Assert.Equal((byte)ChatChannel.World, sent.GetByte());
        Assert.Equal(2, sent.GetUShort());

        // Result 0 is success: the window closes and the skin becomes the channel's.
        Receive(GameMsgType.MSG_S2C_ChangeChatSkin, (byte)0);
        Assert.False(ctrl.gameObject.activeSelf);
        Assert.Equal(2, ChatData.GetCurSkin(ChatChannel.World));
    }

    [Fact]
    public void ALockedSkinIsNotChosenAndAFailedChangeKeepsTheOldSkin()
    {
        ChatUI_SkinCtrl ctrl = Load<ChatUI_SkinCtrl>("ChatUI_Skin");
        ctrl.ShowSkin(ChatChannel.World);
        TestUtil.Frames(2);

        SkinItem(ctrl, 3).SendMessage("OnClick");
        // A locked skin leaves the choice on 0 and only shows a tip.
        Assert.True(ChatData.IsLockSkin(3));
        Assert.True(ctrl.IsChoose(0));
        Assert.Single(m_Tips);

        // no skin is no skin of the channel: confirming it only tells so
        Click(ctrl, "ConfirmBtn");
        Assert.Empty(m_Server.Sent());
        Assert.Equal(2, m_Tips.Count);

        SkinItem(ctrl, 2).SendMessage("OnClick");
        Click(ctrl, "ConfirmBtn");
        Assert.True(m_Server.Sent().ContainsKey(GameMsgType.MSG_C2S_ChangeChatSkin));
        // Result 3 is a failure: the window stays, the skin stays 0 and a tip is shown.
        Receive(GameMsgType.MSG_S2C_ChangeChatSkin, (byte)3);
        Assert.True(ctrl.gameObject.activeSelf);
        Assert.Equal(0, ChatData.GetCurSkin(ChatChannel.World));
        Assert.Equal(3, m_Tips.Count);
    }

    [Fact]
    public void AnEmojiFromTheMenuGoesToTheServerAndItsAnswerStartsTheCooldown()
    {
        EmojiList list = Load<EmojiList>("EmojiList");
        Click(list, "MenuBtn");
        EmojiItem[] items = list.GetComponentsInChildren<EmojiItem>(false);
        // The menu lists two emojis; the first sends id 101.
        Assert.Equal(2, items.Length);

        items[0].SendMessage("OnClick");
        NetReadBuffer sent = m_Server.Sent()[GameMsgType.MSG_C2S_SendHeadEmoji];
        Assert.Equal(101u, sent.GetUInt());
        Assert.Equal(1, sent.GetByte());

        Receive(GameMsgType.MSG_S2C_SendHeadEmoji, (byte)0);
        UISprite coolDown = TestUtil.Get<UISprite>(items[1], "m_CoolDown");
        Assert.True(coolDown.gameObject.activeSelf);
        Assert.True(coolDown.fillAmount < 1f);

        // a click while cooling down only tells so
        items[1].SendMessage("OnClick");
        Assert.Empty(m_Server.Sent());
        Assert.Single(m_Tips);

        // 100 frames are enough for the cooldown to run out and hide.
        TestUtil.Frames(100);
        Assert.False(coolDown.gameObject.activeSelf);
    }

    [Fact]
    public void ThePersonalBoardShowsThePlayerAndTheServersUnreadMail()
    {
        UIWnd world = new GameObject("ui_world").AddComponent<UIWnd>();
        PersonalBoard_MainControl board = Load<PersonalBoard_MainControl>("PersonalBoard");
        board.SetBelongUI(world);
        Assert.Equal("Tom", TestUtil.Get<UILabel>(board, "m_LabelName").text);
        Assert.Equal("Lv 1", TestUtil.Get<UILabel>(board, "m_LabelLevel").text);
        GameObject mailTips = TestUtil.Get<GameObject>(board, "m_GoMailTips");
        Assert.False(mailTips.activeSelf);

        // Two unread mails from the server show both the mail and message tips.
        Receive(GameMsgType.MSG_S2C_UNREADMAIL, (ushort)2);
        Assert.True(mailTips.activeSelf);
        Assert.True(TestUtil.Get<GameObject>(board, "m_GoMsgTips").activeSelf);

        mailTips.SendMessage("OnClick");
        Assert.False(mailTips.activeSelf);
        Assert.False(MailData.HasUnReadMail());

        TestUtil.Get<UIImageButton>(board, "m_BtnShowBoard").SendMessage("OnClick");
        PersonalBoard_BoardControl big = TestUtil.Get<PersonalBoard_BoardControl>(board, "m_BoardControl");
        Assert.Equal("Tom", TestUtil.Get<UILabel>(big, "m_LabelName").text);
        Assert.True(TestUtil.Get<GameObject>(big, "m_GoBoard").activeSelf);

        // The board's show animation ends and Tom, who has no partner, is shown alone; another
        // window's answer about a player does not break it.
        board.SendMessage("FinishShowBoard");
        TestUtil.Frames(2);
        NetWriteBuffer person = TestServer.Frame(GameMsgType.MSG_S2C_GetPersonInfoResult);
        person.PutUInt(11);
        person.PutString("Ann");
        person.PutByte((byte)Sex_Type.Female);
        person.PutByte(1);          // skin
        person.PutUShort(0);        // no items
        person.PutUShort(0);        // no genes
        TestServer.Receive(person);
        Assert.Null(TestUtil.Get<PlayerBase>(TestUtil.Get<PersonalBoard_ShowControl>(board, "m_ShowControl"), "m_CouplePlayer"));
    }

    [Fact]
    public void ApplicantsArePagedAndAcceptedOrRefusedByRole()
    {
        MyDanceGroupUI_Manage_Application wnd = Load<MyDanceGroupUI_Manage_Application>("DanceApplication");
        List<ApplyMemberInfo> applicants = new List<ApplyMemberInfo>();
        for (uint i = 1; i <= 3; i++)
        {
            ApplyMemberInfo info = new ApplyMemberInfo();
            info.m_nRoleID = i;
            info.m_strRoleName = "Dancer" + i;
            applicants.Add(info);
        }
        DanceApplyGrid grid = TestUtil.Get<DanceApplyGrid>(wnd, "m_ApplyGrid");
        grid.DanceUseCases.SetDataSource(applicants);
        // Three applicants, two to a page, give page 1 of 2, with Dancer1 and Dancer2 shown.
        grid.ShowGrid(2);
        TestUtil.Frames(10);
        Assert.Equal("1/2", TestUtil.Get<UILabel>(wnd, "m_LabelPage").text);
        MyDanceGroupUI_Manage_ApplyItem[] items = wnd.GetComponentsInChildren<MyDanceGroupUI_Manage_ApplyItem>(false);
        Assert.Equal(2, items.Length);
        Assert.Equal("Dancer1", TestUtil.Get<UILabel>(items[0], "m_LabelName").text);

        TestUtil.Get<GameObject>(items[0], "m_BtnAccept").SendMessage("OnClick");
        TestUtil.Get<GameObject>(items[1], "m_BtnRefuse").SendMessage("OnClick");
        Assert.True(wnd.ItemMarkDic[1]);
        Assert.False(wnd.ItemMarkDic[2]);
        // Only clicked applicants get a mark: true for accepted, false for refused.
        Assert.False(wnd.ItemMarkDic.ContainsKey(3));
        Assert.True(TestUtil.Get<GameObject>(items[0], "m_GoAccepted").activeSelf);
    }

    [Fact]
    public void TheBannerScrollsOneQueuedBroadcastAtATimeOverTheWorld()
    {
        ChatUI_ScrollAnCtrl banner = Load<ChatUI_ScrollAnCtrl>("ChatUI_ScrollAn");
        ChatInfo first = new ChatInfo();
        first.SendRoleName = "Ann";
        // The newline is dropped in the banner, so "Hello\nall" shows as "Helloall" after the name
        // and colon.
        first.Txt = "Hello\nall";
        ChatInfo second = new ChatInfo();
        second.SendRoleName = "Bob";
        second.Txt = "Bye";
        ChatData.AddAdminChat(first);
        ChatData.AddAdminChat(second);

        // no banner while no lobby-type screen shows
        TestUtil.Frames(2);
        Assert.Same(first, ChatData.GetAdminChatFirst());

        UIMgr.ShowUISync(UIFlag.ui_world);
        TestUtil.Frames(2);
        UILabel label = TestUtil.Get<UILabel>(banner, "m_ContentLabel");
        Assert.True(label.gameObject.activeSelf);
        Assert.Equal("Ann" + LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("All_Colon") + "Helloall", label.text);
        Assert.Same(second, ChatData.GetAdminChatFirst());

        // 1800 frames let the first banner finish and the second take its place, leaving the queue
        // empty.
        TestUtil.Frames(30 * 60);
        Assert.Null(ChatData.GetAdminChatFirst());
        Assert.StartsWith("Bob", label.text);
    }

    [Fact]
    public void TheSharePhotoShowsItsBackdropForThePlayerAndReleasesIt()
    {
        MallUI_SharePhotoCtrl share = Load<MallUI_SharePhotoCtrl>("MallUI_SharePhoto");
        UITexture bg = TestUtil.Get<UITexture>(share, "m_BGTexture");
        share.StartCoroutine(share.InitSharePhoto());
        TestUtil.Frames(3);
        Assert.True(bg.gameObject.activeSelf);
        Assert.NotNull(bg.mainTexture);

        share.ReleaseBGTexture();
        Assert.Null(bg.mainTexture);

        CommonLogicData.MainPlayer = null;
        // With no main player the backdrop stays hidden.
        share.StartCoroutine(share.InitSharePhoto());
        TestUtil.Frames(3);
        Assert.False(bg.gameObject.activeSelf);
    }
}
