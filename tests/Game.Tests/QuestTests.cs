/*
 * Checks the client's quest feature piece by piece: the item preview control dressing and
 * undressing a model, a horn goal's reading and progress text, the quest table in
 * StaticData.DataDir, server quest messages filling QuestData, the table loader stopping at a goal
 * it can't read, and the quest window and a quest item sending a claim over a loopback socket.
 * Frame builds a server message as a ushort type followed by ushort values, and OnReceiveFrame
 * hands it to the client directly. StartQuests resets the shared static state, connects, loads the
 * table, registers the quest logic and pushes one state for quest 101. TestServer.SentBody then
 * reads what the client wrote to the accepted stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Network;
using UnityEngine;
using Xunit;

public class QuestTests
{
    /// <summary>
    /// Previews item 10002 and checks three things: the full-screen panel appears, the model wears
    /// the item's part and the model is in the full-show style. OnClickBack then hides the panel
    /// and strips the part. A second preview must reuse the same model object.
    /// </summary>
    [Fact]
    public void AnItemPreviewDressesTheModelShowsItFullScreenAndBackTakesTheItemOff()
    {
        // ItemDataMgr.GetByID below only finds item 10002 once the static data is loaded.
        StaticData.LoadStaticData(StaticData.DataDir);
        CItemInfo cloth = ItemDataMgr.GetByID(10002);
        // The body slot the item occupies, used to look the worn part up on the model.
        ItemCloth_Type part = (ItemCloth_Type)cloth.GetClothPos();
        GameObject go = new GameObject("preview");
        // Unity defers Awake and OnEnable of components on an inactive object, so the control's
        // start-up only runs at SetActive(true), after its private fields are set.
        go.SetActive(false);
        GlobUI_PreviewControl ctrl = go.AddComponent<GlobUI_PreviewControl>();
        FullScreen_FullShowPlayer show = new GameObject("show").AddComponent<FullScreen_FullShowPlayer>();
        TestUtil.Set(ctrl, "m_PreviewCtrl", go.AddComponent<PlayerLoaderHelper>());
        TestUtil.Set(ctrl, "m_FullShow", show);
        TestUtil.Set(ctrl, "m_StrRoleName", "QuestPreview");
        go.SetActive(true);
        // The panel must start hidden, so that the assertion after the click proves the preview
        // showed it.
        Assert.False(show.gameObject.activeSelf);

        ctrl.OnClickPreview(cloth);
        // Loading and dressing the model spans frames, so five are run before the model is read.
        TestUtil.Frames(5);
        // The control keeps its model in the private m_Player field, read here through reflection.
        PlayerBase model = TestUtil.Get<PlayerBase>(ctrl, "m_Player");
        Assert.True(show.gameObject.activeSelf);
        Assert.NotNull(model.GetBodyPart(part));
        Assert.Equal(PlayerStyleType.PST_FullShow, model.CurrentStyle);

        // Calls the panel's OnClickBack handler the way its back button would.
        show.SendMessage("OnClickBack");
        TestUtil.Frames(2);
        Assert.False(show.gameObject.activeSelf);
        Assert.Null(model.GetBodyPart(part));

        ctrl.OnClickPreview(cloth);     // the same model, dressed again
        TestUtil.Frames(5);
        // Assert.Same proves the control keeps its PlayerBase between previews rather than
        // building a new one.
        Assert.Same(model, TestUtil.Get<PlayerBase>(ctrl, "m_Player"));
        Assert.NotNull(model.GetBodyPart(part));
        // The model, the control's object and the panel are three separate objects, so each is
        // destroyed on its own.
        Object.Destroy(model.gameObject);
        Object.Destroy(go);
        Object.Destroy(show.gameObject);
    }

    /// <summary>
    /// Loads a horn goal from bytes and sets the quest's completed count to 2. The goal must then
    /// report 2 of 3 in its text, its count and its target.
    /// </summary>
    [Fact]
    public void AHornGoalReadsItsCountAndHornTypeAndShowsTheQuestsProgress()
    {
        XQFileStream fs = new XQFileStream();
        fs.Open(new byte[] { 3, 0, 0, 0, 1, 0 });      // 3 horns, a big horn
        QuestCompleteHornKeyword goal = new QuestCompleteHornKeyword();
        goal.Load(fs);
        QuestItem quest = new QuestItem();
        // GetCompleteCount reads the quest's progress from m_CompleteCountDic under the
        // horn-keyword key. Setting 2 here, with the target 3 loaded from the stream, gives the
        // "(2/3)" text.
        quest.m_CompleteCountDic[CompleteString.Instance.jsonKey_HornKeywordCount] = 2;

        Assert.Equal("Send big horns with \"\" (2/3)", goal.GetCompleteString(quest));
        Assert.Equal(2, goal.GetCompleteCount(quest));
        Assert.Equal(3, goal.GetCompleteTarget(quest));
    }

    /// <summary>
    /// Pins quests 101 and 102 from the data directory: 101's name, type, jump target and single
    /// music goal, and both quests' reward lists. The quest window and quest item tests below rely
    /// on the same values, such as "Dance Twice" and 0/2.
    /// </summary>
    [Fact]
    public void TheShippedQuestTableGivesAQuestsGoalsAndRewards()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        CQuestDocNew dance = StaticData.QuestDocMgr.GetByID(101);
        QuestItem quest = new QuestItem();

        Assert.Equal("Dance Twice", dance.m_strName);
        Assert.Equal(EQuestType.EVERYDAY, dance.m_QuestType);
        Assert.Equal(JumpType.Target_MusicList, dance.m_JumpTarget);
        // Assert.Single requires quest 101 to have exactly one goal, and IsType requires it to be
        // a music goal.
        QuestCompleteUseMusic songs = Assert.IsType<QuestCompleteUseMusic>(Assert.Single(dance.Complete).Value);
        // Entry 1 of the music list asks for 2 dances, with a difficulty 3 condition and a mode 1
        // condition.
        CompleteMusicInfo song = songs.MusicList[1];
        Assert.Equal(2, song.CompleteCount);
        Assert.Equal(3, ((MusicCompleteDiff)song.MusicQuest[Quest_Complete_Type.UseMusicDiff]).Diff);
        Assert.Equal(1, ((MusicCompleteModel)song.MusicQuest[Quest_Complete_Type.UseMusicModel]).Model);
        // Only the prefix is checked here. The quest item test shows the whole condition: "Dance 1
        // on difficulty 3 in mode 1: (0/2)".
        Assert.EndsWith(" on difficulty 3 in mode 1: ", Quest_Uitl.PreGetCompleteString(dance.Complete, quest));
        // A fresh QuestItem has no progress, so the text is 0 against the goal's count of 2.
        Assert.Equal("(0/2)", Quest_Uitl.GetCompleteString(songs, quest));
        Assert.Equal(2, Quest_Uitl.GetTargetCount(songs, quest));

        // The male list holds four rewards in this order: 100 exp, money, a VIP numerical, and one
        // item.
        List<object> male = dance.GetRewardInfoList(Sex_Type.Male);
        Assert.Equal(4, male.Count);
        CQuestNumerical exp = Assert.IsType<CQuestNumerical>(male[0]);
        Assert.Equal(ItemNumerical_Type.EXP, exp.m_ItemType);
        Assert.Equal(100, exp.Value);
        Assert.False(exp.m_IsVIP);
        Assert.Equal(ItemNumerical_Type.Money, ((CQuestNumerical)male[1]).m_ItemType);
        Assert.True(((CQuestNumerical)male[2]).m_IsVIP);
        Assert.Equal(1, Assert.IsType<CQuestItem>(male[3]).QuantityRequired);
        // The female list differs at index 3, where the item's quantity is 2 instead of 1.
        Assert.Equal(2, ((CQuestItem)dance.GetRewardInfoList(Sex_Type.Female)[3]).QuantityRequired);

        // Quest 102's male rewards open with a VIP medal of id 7, followed by two card frames.
        List<object> flowers = StaticData.QuestDocMgr.GetByID(102).GetRewardInfoList(Sex_Type.Male);
        QuestMedalItem medal = Assert.IsType<QuestMedalItem>(flowers[0]);
        Assert.Equal(7, medal.m_MedalId);
        Assert.True(medal.m_IsVIP);
        // Both card ids sit in one array comparison, so their order 3 then 7 is part of the check.
        Assert.Equal(new uint[] { 3, 7 }, new uint[] { ((QuestCardFrameItem)flowers[1]).CardId, ((QuestCardFrameItem)flowers[2]).CardId });
    }

    /// <summary>
    /// Frame(MSG_S2C_UnRewardQuest, 1, 103) writes the type, then 1 and 103 as ushorts, in
    /// NetWriteBuffer's encoding.
    /// </summary>
    static byte[] Frame(GameMsgType type, params ushort[] values)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)type);
        for (int i = 0; i < values.Length; i++)
        {
            frame.PutUShort(values[i]);
        }
        return frame.ToArray();
    }

    /// <summary>
    /// Feeds three server messages: a quest push, a state response and an unrewarded list. Checks
    /// what QuestData holds afterwards and how often its reward-change callback fired.
    /// </summary>
    [Fact]
    public void QuestMessagesFromTheServerFillQuestData()
    {
        StaticData.LoadStaticData(StaticData.DataDir);
        NetMsgObserver observer = new NetMsgObserver();
        // The logic's handlers hang on this observer and only receive frames while it is enabled,
        // from Enable to the Disable after the third message.
        QuestLogic.CreateLogic(observer).RegistNetMessage();
        int changes = 0;
        // The three messages below are expected to raise this callback 3 times in total.
        Callback onChange = delegate { changes++; };
        QuestData.RegisterOnChangeReward(onChange);
        observer.Enable();

        // The push gives a count of 2, the ids 102 and 999, then a string. Only ids found in the
        // loaded table are kept.
        NetWriteBuffer push = new NetWriteBuffer();
        push.PutUShort((ushort)GameMsgType.MSG_S2C_PushNewQuest);
        push.PutUShort(2);
        push.PutUShort(102);
        push.PutUShort(999);                // not in the local table: not kept
        push.PutString("new");
        NetworkMgr.OnReceiveFrame(push.ToArray());
        // A state response for two quests: 101 can be claimed, and 103 is in progress.
        NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_GetQuestStateRes, 2, 101, (ushort)QuestState.CanGetReward, 103, (ushort)QuestState.Doing));
        // The unrewarded list names one quest, 103.
        NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_UnRewardQuest, 1, 103));
        observer.Disable();
        QuestData.UnRegisterOnChangeReward(onChange);

        Assert.Equal(3, changes);
        QuestItem flowers = QuestData.GetQuestByID(102);
        Assert.Equal("Send Flowers", flowers.m_strName);
        // Quest 102 was pushed but got no state, so it stays UnRead. Its kind, MARRIAGE, comes
        // from the table.
        Assert.Equal((byte)QuestState.UnRead, flowers.m_nState);
        Assert.Equal((byte)EKindType.MARRIAGE, flowers.m_nType);
        Assert.Null(QuestData.GetQuestByID(999));
        // The push of a side quest raises HasNewSidePush.
        Assert.True(QuestData.HasNewSidePush);
        Assert.Equal(new ushort[] { 102 }, QuestData.GetQuestListByType(EQuestType.NORMAL, EKindType.MARRIAGE).ToArray());
        Assert.Empty(QuestData.GetQuestListByType(EQuestType.NORMAL, EKindType.MAIN));
        Assert.True(QuestData.GetTaskOptionsStrList(EQuestType.NORMAL).ContainsKey((int)EKindType.MARRIAGE));
        Assert.Equal(JumpType.Target_MusicList, QuestData.GetQuestByID(101).m_JumpTarget);
        // After these messages both the daily and the activity reward counts are 1.
        Assert.Equal(1, QuestData.DailyRewardCount);
        Assert.Equal(1, QuestData.ActivityRewardCount);
        List<ushort> all = new List<ushort>();
        QuestData.GetQuests(ref all);
        // GetQuests fills the list passed by ref. The unknown 999 is absent and the ids come in
        // the order 101, 102, 103.
        Assert.Equal(new ushort[] { 101, 102, 103 }, all.ToArray());
    }

    /// <summary>
    /// Writes a three-quest table by hand. Quest 202's goal type has no reader, so Load returns
    /// true but keeps only quest 201.
    /// </summary>
    [Fact]
    public void AQuestOfAnUnknownGoalTypeEndsTheTableThere()
    {
        MemoryStream bytes = new MemoryStream();
        BinaryWriter w = new BinaryWriter(bytes);
        // The record count comes first, followed by the records.
        w.Write((ushort)3);
        foreach (ushort id in new ushort[] { 201, 202, 203 })
        {
            w.Write(id);
            w.Write((ushort)0);             // no name
            w.Write((byte)EQuestType.EVERYDAY);
            w.Write((byte)EKindType.EVERYDAY);
            w.Write((byte)JumpType.None);
            w.Write((ushort)0);
            w.Write((ushort)1);
            // 202's goal has no reader, so its bytes and 203 after them can't be read
            w.Write((byte)(id == 202 ? Quest_Complete_Type.Quest_Complete_Level : Quest_Complete_Type.EQuest_Complete_StarShow_Flowers));
            // This int is read back as the flowers goal's Value of 5 in the first assertion below.
            w.Write(5);
            w.Write((ushort)0);
        }
        XQFileStream file = new XQFileStream();
        file.Open(bytes.ToArray());
        CQuestDocMgr table = new CQuestDocMgr();

        // Load still reports success although it stopped reading at quest 202.
        Assert.True(table.Load(file));
        Assert.Equal(5, table.GetByID(201).Complete[Quest_Complete_Type.EQuest_Complete_StarShow_Flowers].Value);
        Assert.Null(table.GetByID(202));
        Assert.Null(table.GetByID(203));
    }

    // The client connected to a listening "server", the quest table loaded and the quest logic
    // receiving, as the start sets them going; the server says quest 101 is in the state.
    static NetworkStream StartQuests(TcpListener listener, NetMsgObserver observer, QuestState state101)
    {
        // Clears the engine loop, every window and any open connection, so that no state from an
        // earlier test reaches this one.
        EngineLoop.Reset();
        UIMgr.DestoryAllUI();
        NetworkMgr.Close();
        listener.Start();
        // The listener is bound to port 0, so the port the system picked is read back from
        // LocalEndpoint.
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        StaticData.LoadStaticData(StaticData.DataDir);
        QuestLogic.CreateLogic(observer).RegistNetMessage();
        observer.Enable();
        // The state arrives through OnReceiveFrame, locally, and not over the socket.
        NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_GetQuestStateRes, 1, 101, (ushort)state101));
        // AcceptTcpClient takes the connection made by Connect above. The returned stream carries
        // everything the client sends.
        return listener.AcceptTcpClient().GetStream();
    }


    /// <summary>
    /// Opens the quest window on its everyday tab with quest 101 unawarded. Checks the quest's row
    /// and its four rewards, and that clicking the exp tile logs no exception. Claiming then sends
    /// the id, and the server's result opens the reward window and asks for the states again.
    /// </summary>
    [Fact]
    public void TheQuestWindowShowsTheDailyQuestsAndClaimingOneAsksTheServerAndShowsTheReward()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = StartQuests(listener, observer, QuestState.UnAward);

        // The window opens synchronously on the everyday tab.
        UIMgr.ShowUISync(UIFlag.ui_mishu, (int)MishuType.EVERYDAY);
        TestUtil.Frames(5);
        DailyQuestItem dance = null;
        // Inactive rows may exist too, so only active ones count. The loop keeps the last active
        // row found.
        foreach (DailyQuestItem item in Object.FindObjectsOfType(typeof(DailyQuestItem)))
        {
            dance = item.gameObject.activeInHierarchy ? item : dance;
        }
        Assert.Equal("Dance Twice", TestUtil.Get<UILabel>(dance, "m_QuestTitle").text);
        Assert.Equal("Daily", TestUtil.Get<UILabel>(dance, "m_QuestType").text);
        Assert.Equal("0/2", TestUtil.Get<UILabel>(dance, "m_Progress").text);
        Assert.True(TestUtil.Get<GameObject>(dance, "m_GetRewardBtn").activeSelf);
        int rewards = 0;
        DailyRewardItem exp = null;
        foreach (DailyRewardItem reward in Object.FindObjectsOfType(typeof(DailyRewardItem)))
        {
            rewards += reward.gameObject.activeInHierarchy ? 1 : 0;
            // A reward tile counts as the exp tile only if it is active and its m_NumericalInfo is
            // set.
            exp = reward.gameObject.activeInHierarchy && TestUtil.Get<object>(reward, "m_NumericalInfo") != null ? reward : exp;
        }
        Assert.Equal(4, rewards);           // exp, money, VIP bound coins and the item
        // Console.Error is captured while the tile is clicked, so that any exception logged there
        // can be searched for. It is restored right after.
        StringWriter log = new StringWriter();
        TextWriter err = System.Console.Error;
        System.Console.SetError(log);
        TestUtil.Get<GameObject>(exp, "m_ItemArea").SendMessage("OnClick");       // a number tile has no item to show
        System.Console.SetError(err);
        Assert.DoesNotContain("Exception", log.ToString());

        TestServer.SentBody(server, GameMsgType.MSG_C2S_GetReward);
        TestUtil.Get<GameObject>(dance, "m_GetRewardBtn").SendMessage("OnClick");     // as a player clicks it
        // The claim message's body starts with the quest id, 101, as a ushort.
        Assert.Equal(101, TestServer.SentBody(server, GameMsgType.MSG_C2S_GetReward).GetUShort());
        NetWriteBuffer result = new NetWriteBuffer();
        result.PutUShort((ushort)GameMsgType.MSG_S2C_GetQuestRewardResult);
        // The result byte 0 is followed by two effects: the reward window opens and the client
        // asks for the quest states again.
        result.PutByte(0);
        NetworkMgr.OnReceiveFrame(result.ToArray());
        Assert.True(UIMgr.IsUIShowing(UIFlag.ui_rewardwithvip));
        Assert.NotNull(TestServer.SentBody(server, GameMsgType.MSG_C2S_GetQuestState));     // the states asked again

        // Teardown runs in order: the observer stops, the windows go, one frame runs, then the
        // connection closes and the listener stops.
        observer.Disable();
        UIMgr.DestoryAllUI();
        TestUtil.Frames(1);
        NetworkMgr.Close();
        listener.Stop();
    }

    /// <summary>
    /// Adds a T to a new object named after the field, and stores it in the item's private field of
    /// that name. Returns it so its state can be asserted.
    /// </summary>
    static T Part<T>(GlobUI_QuestItem item, string field) where T : Component
    {
        T part = new GameObject(field).AddComponent<T>();
        TestUtil.Set(item, field, part);
        return part;
    }

    /// <summary>
    /// Builds a quest item from bare parts. In state Doing it shows quest 101 with the jump button
    /// and no claim button. After a state change to UnAward, RefreshItem swaps the jump for
    /// "Claim", and clicking it sends the claim for 101.
    /// </summary>
    [Fact]
    public void AQuestItemShowsItsQuestWithTheJumpWhileDoingAndTheClaimOnceDoneAndClaimsIt()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        NetMsgObserver observer = new NetMsgObserver();
        NetworkStream server = StartQuests(listener, observer, QuestState.Doing);
        GlobUI_QuestItem item = new GameObject("quest").AddComponent<GlobUI_QuestItem>();
        UILabel title = Part<UILabel>(item, "m_QuestTitle");
        UILabel condition = Part<UILabel>(item, "m_Condition");
        UILabel progress = Part<UILabel>(item, "m_Progress");
        TestUtil.Set(item, "m_PregressObj", new GameObject("progress"));
        UIImageButton claim = Part<UIImageButton>(item, "m_GetRewardBtn");
        UIImageButton jump = Part<UIImageButton>(item, "m_JumpBtn");
        UILabel claimText = Part<UILabel>(item, "m_GetRewardLbl");

        // With 101 in state Doing, the item fills the title and the condition with its progress,
        // and shows the progress alone.
        item.InitItem((ushort)101);
        Assert.Equal("Dance Twice", title.text);
        Assert.Equal("Dance 1 on difficulty 3 in mode 1: (0/2)", condition.text);
        Assert.Equal("0/2", progress.text);
        Assert.True(jump.gameObject.activeSelf);
        Assert.False(claim.gameObject.activeSelf);

        // The server moves quest 101 to UnAward, and RefreshItem then redraws the item from that
        // state.
        NetworkMgr.OnReceiveFrame(Frame(GameMsgType.MSG_S2C_GetQuestStateRes, 1, 101, (ushort)QuestState.UnAward));
        item.RefreshItem();
        Assert.False(jump.gameObject.activeSelf);
        Assert.Equal("Claim", claimText.text);
        TestServer.SentBody(server, GameMsgType.MSG_C2S_GetReward);
        // OnClickGetReward is the handler behind the claim button, and it sends MSG_C2S_GetReward.
        item.SendMessage("OnClickGetReward");
        Assert.Equal(101, TestServer.SentBody(server, GameMsgType.MSG_C2S_GetReward).GetUShort());

        observer.Disable();
        Object.Destroy(item.gameObject);
        NetworkMgr.Close();
        listener.Stop();
    }
}
