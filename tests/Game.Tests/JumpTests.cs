/*
 * Checks that GotoTarget on the jump controls opens the window a JumpType names, shows the jump
 * error for a closed feature instead of opening it, and, for the cat treasure, asks the server
 * first. Receive builds an incoming frame, the ushort message type followed by the body, and hands
 * it to NetworkMgr.OnReceiveFrame as if it came off the socket. The constructor closes every
 * window and runs a frame, so each test starts with no UI left over.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.CatTreasure;
using LoveDance.Client.Logic.Puzzle;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class JumpTests
{
    public JumpTests()
    {
        UIMgr.DestoryAllUI();
        // A frame is run after closing so the destruction can finish before the test opens
        // anything.
        EngineLoop.RunFrame();
    }

    static void Receive(GameMsgType type, NetWriteBuffer body)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)type);
        // Body bytes are copied one at a time after the type, so the frame is type then body with
        // no length field.
        foreach (byte b in body.ToArray())
        {
            frame.PutByte(b);
        }
        NetworkMgr.OnReceiveFrame(frame.ToArray());
    }

    /// <summary>
    /// Builds the body that starts the bind-coin treasure: a byte 1, an int 0, then the start, end
    /// and now values as ints.
    /// </summary>
    static NetWriteBuffer BindMBTreasure(int start, int end, int now)
    {
        NetWriteBuffer body = new NetWriteBuffer();
        body.PutByte(1);
        body.PutInt(0);
        body.PutInt(start);
        body.PutInt(end);
        body.PutInt(now);
        return body;
    }

    [Fact]
    public void AQuestJumpOpensTheWindowItNamesOverThePanel()
    {
        UIMgr.ShowUISync(UIFlag.ui_mishu);
        GlobUI_GoToTargetControl jump = new GameObject("jump").AddComponent<GlobUI_GoToTargetControl>();
        // m_PreUIFlag names the window the jump comes from. The test expects that window hidden
        // and recorded as PreWndID of the window opened.
        TestUtil.Set(jump, "m_PreUIFlag", UIFlag.ui_mishu);

        // The jump byte a quest carries for the magic workshop, under the name the table uses.
        jump.GotoTarget(JumpType.Target_MagicWorkShop);

        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_clotheffect));
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_mishu));
        Assert.Equal(UIFlag.ui_mishu, UIMgr.GetUIWnd(UIFlag.ui_clotheffect).PreWndID);
        Object.Destroy(jump.gameObject);
    }

    [Fact]
    public void AJumpToAClosedFeatureShowsTheJumpErrorAndOpensNothing()
    {
        string shown = null;
        Callback<string, CallBKNoData> onTips = delegate(string tips, CallBKNoData ok) { shown = tips; };
        // The listener receives the tip box request and keeps its text. It is removed right after
        // the jump so it cannot catch tips from other tests.
        Messenger<string, CallBKNoData>.AddListener("TIPBOX_SHOW_OK_PARAM2", onTips);
        GoToTargetControl jump = new GameObject("jump").AddComponent<GoToTargetControl>();

        // With the puzzle flag off, the jump must raise the error tip and leave ui_puzzle closed.
        PuzzleData.m_PuzzleOpen = false;
        jump.GotoTarget(JumpType.Target_Puzzle);
        Messenger<string, CallBKNoData>.RemoveListener("TIPBOX_SHOW_OK_PARAM2", onTips);

        Assert.Equal("This is not open yet.", shown);
        Assert.False(UIMgr.IsUIShowing(UIFlag.ui_puzzle));
        Object.Destroy(jump.gameObject);
    }

    [Fact]
    public void ACatTreasureJumpAsksForTheOpenBindCoinTreasureAndItsInfoOpensTheWindow()
    {
        NetMsgObserver observer = new NetMsgObserver();
        // The logic registers its handlers on the observer, and the observer is enabled, before
        // any frame is received, so the frames below reach those handlers.
        CatTreasureLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        GlobUI_ListenJumpMsgControl listen = new GameObject("listen").AddComponent<GlobUI_ListenJumpMsgControl>();
        TestUtil.Set(listen, "m_PreUIFlag", UIFlag.ui_mishu);
        GoToTargetControl jump = listen.gameObject.AddComponent<GoToTargetControl>();
        // One frame lets the added components start before the jump.
        EngineLoop.RunFrame();

        // now 150 lies between start 100 and end 200, so the bind-coin treasure is open when the
        // jump decides which treasure to ask for.
        Receive(GameMsgType.MSG_S2C_BindMBTreasureStart, BindMBTreasure(100, 200, 150));
        jump.GotoTarget(JumpType.Target_CatTreasure);
        Assert.Equal(CatTreasureType.BindMBTreasure, CatTreasureData.TreasureType);

        // Info body: a rules string, two ushorts, a bool, then two ushorts left at 0. Its arrival
        // is what is expected to open ui_cattreasure.
        NetWriteBuffer info = new NetWriteBuffer();
        info.PutString("rules");
        info.PutUShort(3);
        info.PutUShort(5);
        info.PutBool(true);
        info.PutUShort(0);
        info.PutUShort(0);
        Receive(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc, info);
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_cattreasure));

        // Once the bind-coin treasure has ended its free shake no longer counts.
        int free;
        CatTreasureData.HasFreeTimes(out free);
        Assert.Equal(1, free);
        // now 250 is past end 200, so the same free shake now counts 0.
        Receive(GameMsgType.MSG_S2C_BindMBTreasureStart, BindMBTreasure(100, 200, 250));
        CatTreasureData.HasFreeTimes(out free);
        Assert.Equal(0, free);

        observer.Disable();
        Object.Destroy(listen.gameObject);
    }

    [Fact]
    public void ALobbyJumpOpensTheLobbyOnTheRoomsItNames()
    {
        GoToTargetControl jump = new GameObject("jump").AddComponent<GoToTargetControl>();

        // The lantern lobby target both opens ui_lobby and sets the lobby's room type to
        // LanternRoom.
        jump.GotoTarget(JumpType.Target_LanternLobby);

        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_lobby));
        Assert.Equal(LobbyRoomType.LanternRoom, LobbyUI_Ctrl.lobbycontrol.CurLobbyType);
        Object.Destroy(jump.gameObject);
    }
}
