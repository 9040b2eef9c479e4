/*
 * Enters scenes in one of two ways, through SceneSwitchMgr or by adding a scene script to a
 * hand-built scene root. Either way the entry coroutine runs to its end with no frames between.
 * Checks where each player stands, the style they take, where dance effects hang and what the
 * camera follows. Player builds a player and finishes its physics at once; Stand gives places at x
 * = 10, 20 and so on; SceneRoot adds a one-place and a two-place stand and two effects. The
 * constructor installs an inactive GameStart. Dispose clears the main and NPC players and the
 * ceremony and wedding static lists, so scenes built by one test don't reach another.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.DanceGroup;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.WeddingBlessCard;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Couple;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Wedding;
using LoveDance.Client.Network.Wedding;
using LoveDance.Client.Network.DanceGroup;
using UnityEngine;
using Xunit;

public class SceneTests : IDisposable
{
    GameObject m_Logic;

    // The game's logic host, as the start sets it going, and no scene yet.
    public SceneTests()
    {
        EngineLoop.Reset();
        m_Logic = new GameObject("GameStart");
        m_Logic.SetActive(false);           // its start-up is not run, only its scene services
        CommonLogicData.UnityLogic = m_Logic.AddComponent<GameStart>();
    }

    public void Dispose()
    {
        CommonLogicData.UnityLogic = null;
        CommonLogicData.MainPlayer = null;
        CommonLogicData.NpcPlayer = null;
        CommonLogicData.MainPlayerID = 0;
        MyWeddingRoomData.m_WeddingType = 0;
        DanceGroupCeremonyData.m_ListShowPlayers.Clear();
        DanceGroupCeremonyData.m_ApplicantInfo = null;
        DanceGroupCeremonyData.m_ListRookieInfos.Clear();
        MyWeddingRoomData.m_GuestList.Clear();
        MyWeddingRoomData.m_WeddingPlayer.Clear();
        MyWeddingRoomData.m_WeddingInPlayer.Clear();
        MyWeddingRoomData.m_ListIDs.Clear();
        EngineLoop.Reset();
    }

    static PlayerBase Player(uint roleId)
    {
        BriefAttr attr = new BriefAttr();
        attr.m_nRoleID = roleId;
        // CreatePhysics is a coroutine, drained here in one go, so the player is complete before
        // it is returned.
        PlayerBase player = PlayerManager.CreateLogic(attr);
        IEnumerator itor = player.CreatePhysics(false);
        while (itor.MoveNext())
        {
        }
        return player;
    }

    // A stand of the scene with its places for the dancers, at x = 10, 20, ...
    static IStandPlayerPosition Stand(Transform parent, int places)
    {
        GameObject go = new GameObject("stand" + places);
        go.transform.parent = parent;
        Transform[] positions = new Transform[places];
        for (int i = 0; i < places; i++)
        {
            positions[i] = new GameObject("pos" + i).transform;
            positions[i].parent = go.transform;
            // Place i sits at x = 10 * (i + 1) and z = 5. A two-place stand thus gives (10, 0, 5)
            // and (20, 0, 5).
            positions[i].position = new Vector3(10 * (i + 1), 0, 5);
        }
        IStandPlayerPosition stand = go.AddComponent<IStandPlayerPosition>();
        TestUtil.Set(stand, "m_PlayerPosition", positions);
        return stand;
    }

    // A scene root as its scene file would hold it: the scene's behaviour with a stand for one
    // dancer and one for two, and a dance effect for each of two dancers.
    static T SceneRoot<T>(string name) where T : CSceneBehaviour
    {
        GameObject root = new GameObject(name);
        T behaviour = root.AddComponent<T>();
        // Stand 0 has one place and stand 1 has two, the two-place stand the guide scene uses for
        // its two dancers.
        TestUtil.Set(behaviour, "m_StandPlayerPosition", new IStandPlayerPosition[] { Stand(root.transform, 1), Stand(root.transform, 2) });
        TestUtil.Set(behaviour, "m_DanceEffect", new PlayMakerFSM[] { new GameObject("fx0").AddComponent<PlayMakerFSM>(), new GameObject("fx1").AddComponent<PlayMakerFSM>() });
        return behaviour;
    }

    static void Enter(ScenceType type)
    {
        // Runs the whole switch coroutine without yielding to frames, so the scene is in place
        // when Enter returns.
        IEnumerator itor = SceneSwitchMgr.SwitchToScence(new ScenceTypeSwitch(type));
        while (itor.MoveNext())
        {
        }
    }

    // The scene's script on the root of its scene, as the switch puts it, and the player entering.
    static T Enter<T>(CSceneBehaviour scene) where T : IScenceType
    {
        // The script is added to the scene root as the switch would add it, then its player-enter
        // coroutine runs to the end.
        T script = scene.gameObject.AddComponent<T>();
        IEnumerator itor = script.IEPlayerEnterScene(true);
        while (itor.MoveNext())
        {
        }
        return script;
    }

    [Fact]
    public void SwitchingToTheGuideLoadsItsSceneInTheWorldsPlaceAndStandsThePlayerInFront()
    {
        GameObject world = new GameObject("WorldScene");
        world.AddComponent<CSceneBehaviour>();
        // The guide entry places this main player, id 5, and gives it the guide style.
        CommonLogicData.MainPlayer = Player(5);

        Enter(ScenceType.Novice);
        TestUtil.Frames(1);

        Assert.True(world == null);             // the world scene goes as the guide's comes
        Assert.NotNull(CSceneBehaviour.Current.GetComponent<GuideScene>());
        // The player stands at (0, 0, -1).
        Assert.Equal(new Vector3(0, 0, -1), CommonLogicData.MainPlayer.cachedTransform.position);
        Assert.Equal(PlayerStyleType.Guide, CommonLogicData.MainPlayer.CurrentStyle);
    }

    [Fact]
    public void TheGuideScenePutsTheGuideAndThePlayerOnTheTwoDancerStandWithTheirEffects()
    {
        CSceneBehaviour scene = SceneRoot<CSceneBehaviour>("GuideScene");
        CommonLogicData.MainPlayer = Player(5);
        CommonLogicData.NpcPlayer = Player(900);

        GuideScene guide = Enter<GuideScene>(scene);
        TestUtil.Frames(1);

        // The NPC stands on place 0 of the two-place stand. The player takes place 1's x of 20 but
        // z = -1 instead of 5.
        Assert.Equal(new Vector3(10, 0, 5), CommonLogicData.NpcPlayer.cachedTransform.position);
        Assert.Equal(new Vector3(20, 0, -1), CommonLogicData.MainPlayer.cachedTransform.position);   // the player stands in front
        Assert.Equal(PlayerStyleType.Guide, CommonLogicData.MainPlayer.CurrentStyle);
        Assert.Equal(PlayerStyleType.Guide, CommonLogicData.NpcPlayer.CurrentStyle);
        // The effects go, in order, to the NPC's and the player's PivotLookCamera, matching their
        // places on the stand.
        Assert.Same(CommonLogicData.NpcPlayer.RolePivot.PivotLookCamera, scene.DanceEffect[0].transform.parent);
        Assert.Same(CommonLogicData.MainPlayer.RolePivot.PivotLookCamera, scene.DanceEffect[1].transform.parent);
        Assert.True(scene.IsCameraFixed);

        // Destroying the guide script, one frame later, leaves the effects without a parent.
        UnityEngine.Object.Destroy(guide);
        TestUtil.Frames(1);
        Assert.Null(scene.DanceEffect[0].transform.parent);      // the effects leave the dancers with the scene
    }

    [Fact]
    public void TheCeremonyOutsideStandsThePlayerAtTheDoorAndTheOthersWhereTheyWereAndTheCameraFollowsHim()
    {
        CSceneBehaviour scene = SceneRoot<CSceneBehaviour>("CeremonyOut");
        CSceneCamera sceneCamera = new GameObject("camera").AddComponent<CSceneCamera>();
        sceneCamera.transform.parent = scene.transform;
        // The spring control is set so the camera has something to follow; its PlayerTran must
        // become the main player's transform.
        TestUtil.Set(sceneCamera, "m_SpringControl", sceneCamera.gameObject.AddComponent<SpringCameraControl>());
        CommonLogicData.MainPlayer = Player(5);
        CommonLogicData.MainPlayerID = 5;
        PlayerBase guest = Player(6);
        // This guest keeps the position and facing in his RoleAttr. He ends up at (3, 0.01, 4),
        // raised by 0.01, facing 90 degrees.
        guest.RoleAttr.RolePosition = new Vector3(3, 0, 4);
        guest.RoleAttr.RoleOrient = 90;
        DanceGroupCeremonyData.m_ListShowPlayers.Add(CommonLogicData.MainPlayer);
        DanceGroupCeremonyData.m_ListShowPlayers.Add(guest);

        Enter<CeremonyOutScene>(scene);

        // The main player stands on the first stand's only place, (10, 0, 5).
        Assert.Equal(new Vector3(10, 0, 5), CommonLogicData.MainPlayer.cachedTransform.position);
        Assert.Equal(new Vector3(3, 0.01f, 4), guest.cachedTransform.position);
        // Angles are compared to 3 decimal places.
        Assert.Equal(90f, guest.cachedTransform.rotation.eulerAngles.y, 3);
        Assert.Equal(PlayerStyleType.CeremonyOut, guest.CurrentStyle);
        Assert.Same(CommonLogicData.MainPlayer.cachedTransform, sceneCamera.SpringControl.PlayerTran);
    }

    [Fact]
    public void TheCeremonyInsideSeatsTheApplicantAndTheRookiesInSeatOrderAndStartsWithTheirIndexes()
    {
        // Builds the inside ceremony with stands for the applicant and two rookies, and a UI root
        // that starts hidden. The rookies are listed out of seat order and only one of them has a
        // player.
        CeremonySceneBehaviour scene = SceneRoot<CeremonySceneBehaviour>("CeremonyIn");
        GameObject ui = new GameObject("ui");
        ui.SetActive(false);
        Transform applicantStand = new GameObject("applicant").transform;
        Transform[] rookieStands = new Transform[] { new GameObject("rookie0").transform, new GameObject("rookie1").transform };
        TestUtil.Set(scene, "m_UIRoot", ui);
        TestUtil.Set(scene, "m_TransApplicant", applicantStand);
        TestUtil.Set(scene, "m_TransRookies", rookieStands);
        CommonLogicData.MainPlayer = Player(5);
        CommonLogicData.MainPlayerID = 5;
        PlayerBase applicant = Player(7);
        CeremonyRoomPlayer second = new CeremonyRoomPlayer();
        second.m_nRookieIndex = 1;
        second.m_Player = Player(8);
        CeremonyRoomPlayer first = new CeremonyRoomPlayer();
        first.m_nRookieIndex = 0;
        DanceGroupCeremonyData.m_ApplicantInfo = new CeremonyRoomPlayer();
        DanceGroupCeremonyData.m_ApplicantInfo.m_Player = applicant;
        DanceGroupCeremonyData.m_ListRookieInfos.Add(second);
        DanceGroupCeremonyData.m_ListRookieInfos.Add(first);        // a rookie with no player keeps his seat index
        DanceGroupCeremonyData.m_ListShowPlayers.Add(applicant);
        DanceGroupCeremonyData.m_ListShowPlayers.Add((PlayerBase)second.m_Player);
        DanceGroupCeremonyData.m_ListShowPlayers.Add(Player(9));    // someone outside, not on the stage

        Enter<CeremonyInScene>(scene);
        TestUtil.Frames(1);

        // The applicant is on the applicant stand and rookie index 1's player is on
        // rookieStands[1]. Index 0 has no player, so its stand stays empty.
        Assert.NotNull(applicantStand.GetComponent<PlayerBase>());
        Assert.NotNull(rookieStands[1].GetComponent<PlayerBase>());
        Assert.Null(rookieStands[0].GetComponent<PlayerBase>());
        Assert.Empty(DanceGroupCeremonyData.m_ListShowPlayers);         // the players outside are gone
        // The applicant from the show list has been destroyed, so Unity's overloaded == compares
        // it equal to null. A PlayerBase still stands on the applicant stand.
        Assert.True(applicant == null);
        // The rookie indexes come out as 0, 1, although the rookies were added as 1 then 0.
        Assert.Equal(new List<int> { 0, 1 }, TestUtil.Get<List<int>>(scene, "m_RookieIndexList"));
        Assert.True(ui.activeSelf);
        // Entering shows the ceremony UI and hides the main player; HideCeremonyUI below hides the
        // UI again.
        Assert.False(CommonLogicData.MainPlayer.IsToShow);

        scene.GetComponent<CeremonyInScene>().HideCeremonyUI();
        Assert.False(ui.activeSelf);
    }

    /// <summary>
    /// Builds a wedding guest with the given id, name and role, always at x 7 facing 45 degrees.
    /// </summary>
    static WeddingRoomPlayer Guest(uint roleId, EWeddingPlayerType type, string name)
    {
        WeddingRoomPlayer guest = new WeddingRoomPlayer();
        guest.m_RoleId = roleId;
        guest.m_RoleName = name;
        guest.m_PlayerType = (byte)type;
        guest.m_fPosX = 7;
        guest.m_fOrient = 45;
        return guest;
    }

    [Fact]
    public void EnteringTheWeddingOutsideStandsThePlayerAtTheDoorAndTheGuestsWhereTheServerSaysTheyAre()
    {
        GameObject root = new GameObject("WeddingOut");
        root.AddComponent<CSceneBehaviour>();
        WeddingOutScene wedding = root.AddComponent<WeddingOutScene>();
        CommonLogicData.MainPlayer = Player(5);
        CommonLogicData.MainPlayerID = 5;
        // The main player is given a position of (4, 0, 4), which entry ignores: he ends up at the
        // door.
        CommonLogicData.MainPlayer.RoleAttr.RolePosition = new Vector3(4, 0, 4);
        PlayerBase guest = Player(6);
        guest.RoleAttr.RolePosition = new Vector3(7, 0, 0);
        guest.RoleAttr.RoleOrient = 45;
        MyWeddingRoomData.m_WeddingPlayer.Add(CommonLogicData.MainPlayer);
        MyWeddingRoomData.m_WeddingPlayer.Add(guest);

        IEnumerator itor = wedding.IEPlayerEnterScene(true);
        while (itor.MoveNext())
        {
        }

        Assert.Equal(new Vector3(0, 0.01f, 0), CommonLogicData.MainPlayer.cachedTransform.position);   // not where he was
        // At the door the main player faces 180 degrees.
        Assert.Equal(180f, CommonLogicData.MainPlayer.cachedTransform.rotation.eulerAngles.y, 3);
        // The other guest stands where his RoleAttr puts him, (7, 0, 0) raised to y 0.01, facing
        // 45 degrees, in the wedding-out style.
        Assert.Equal(new Vector3(7, 0.01f, 0), guest.cachedTransform.position);
        Assert.Equal(45f, guest.cachedTransform.rotation.eulerAngles.y, 3);
        Assert.Equal(PlayerStyleType.WeddingOut, guest.CurrentStyle);
    }

    [Fact]
    public void TheWeddingInsideStandsTheCoupleAndABestManAndGivesTheMinisterToAnNpcWhenNoGuestIsOne()
    {
        GameObject root = new GameObject("WeddingIn");
        root.AddComponent<CSceneBehaviour>();
        WeddingSceneBehaviour stage = root.AddComponent<WeddingSceneBehaviour>();
        Transform[] audience = new Transform[] { new GameObject("a0").transform, new GameObject("a1").transform, new GameObject("a2").transform };
        TestUtil.Set(stage, "m_StandGroomPlayer", new GameObject("groom").transform);
        TestUtil.Set(stage, "m_StandBridePlayer", new GameObject("bride").transform);
        TestUtil.Set(stage, "m_StandMinisterPlayer", new GameObject("minister").transform);
        TestUtil.Set(stage, "m_StandAudiencePlayer", audience);
        PlayMakerFSM names = new GameObject("names").AddComponent<PlayMakerFSM>();
        TestUtil.Set(stage, "m_NameFSM", names);
        CommonLogicData.MainPlayer = Player(5);
        CommonLogicData.MainPlayerID = 5;
        // The wedding type is a static value, set back to 0 in Dispose.
        MyWeddingRoomData.m_WeddingType = 1;
        WeddingRoomPlayer groom = Guest(5, EWeddingPlayerType.Groom, "Bo");
        groom.m_Player = CommonLogicData.MainPlayer;
        WeddingRoomPlayer bride = Guest(6, EWeddingPlayerType.Bride, "Ann");
        bride.m_Player = Player(6);
        WeddingRoomPlayer bestMan = Guest(7, EWeddingPlayerType.BestMan, "Cy");
        bestMan.m_Player = Player(7);
        WeddingRoomPlayer guest = Guest(8, EWeddingPlayerType.Audience, "Di");
        guest.m_Player = Player(8);
        // The groom is the main player, id 5. There is a bride, a best man and one guest, and no
        // bridesmaid or minister.
        MyWeddingRoomData.m_GuestList.AddRange(new WeddingRoomPlayer[] { groom, bride, bestMan, guest });
        WeddingInScene wedding = root.AddComponent<WeddingInScene>();

        IEnumerator itor = wedding.IEPlayerEnterScene(true);
        while (itor.MoveNext())
        {
        }

        Assert.NotNull(stage.StandGroomPlayer.GetComponent<PlayerBase>());
        Assert.NotNull(stage.StandBridePlayer.GetComponent<PlayerBase>());
        Assert.NotNull(stage.StandMinisterPlayer.GetComponent<PlayerBase>());      // the NPC minister
        Assert.NotNull(audience[0].GetComponent<PlayerBase>());                     // the best man's place
        Assert.NotNull(audience[1].GetComponent<PlayerBase>());                     // no bridesmaid: the guest takes her seat
        Assert.Null(audience[2].GetComponent<PlayerBase>());
        // The name effect's string variables "boyname" and "girlname" get the groom's and the
        // bride's names.
        Assert.Equal("Bo", names.FsmVariables.GetFsmString("boyname").Value);
        Assert.Equal("Ann", names.FsmVariables.GetFsmString("girlname").Value);
        Assert.False(CommonLogicData.MainPlayer.IsToShow);
    }

    /// <summary>
    /// A person-info reply: the type, role id, name and sex, a skin byte of 1, and zero items and
    /// zero genes.
    /// </summary>
    static byte[] PersonInfoFrame(uint roleId, string name, Sex_Type sex)
    {
        NetWriteBuffer frame = new NetWriteBuffer();
        frame.PutUShort((ushort)GameMsgType.MSG_S2C_GetPersonInfoResult);
        frame.PutUInt(roleId);
        frame.PutString(name);
        frame.PutByte((byte)sex);
        frame.PutByte(1);           // skin
        frame.PutUShort(0);         // no items
        frame.PutUShort(0);         // no genes
        return frame.ToArray();
    }

    /// <summary>
    /// Opens the bless card for role ids 11 and 12, and checks that it asks the server for both in
    /// that order. The two answers, sent in reverse order, still become the groom and the bride by
    /// id. The separate button opens the separate window only once a couple exists, and the close
    /// button hides the card.
    /// </summary>
    [Fact]
    public void TheBlessCardAsksForBothPlayersBuildsThemFromTheAnswersAndItsButtonsSeparateAndClose()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        NetworkMgr.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        NetworkStream server = listener.AcceptTcpClient().GetStream();
        // The finally block puts the couple flags, the windows and the connection back even when
        // an assertion fails.
        try
        {
            StaticData.LoadStaticData(StaticData.DataDir);
            WeddingBlessCardInfo card = new WeddingBlessCardInfo();
            card.m_StyleId = 2;
            card.m_maleRoleId = 11;
            card.m_femaleRoleId = 12;
            UIMgr.ShowUISync(UIFlag.ui_weddingblesscard, card);
            TestUtil.Frames(3);
            WeddingBlessCard_Control wnd = (WeddingBlessCard_Control)UIMgr.GetUIWnd(UIFlag.ui_weddingblesscard);
            // The loading marker is shown while the players are still being asked for.
            Assert.True(TestUtil.Get<GameObject>(wnd, "m_PlayerLoading").activeSelf);

            Thread.Sleep(20);
            List<uint> asked = new List<uint>();
            while (server.DataAvailable)
            {
                int length = server.ReadByte() | (server.ReadByte() << 8);
                byte[] frame = new byte[length];
                for (int n = 0; n < length; )
                {
                    n += server.Read(frame, n, length - n);
                }
                Assert.Equal(GameMsgType.MSG_C2S_GetPersonInfo, (GameMsgType)(frame[0] | (frame[1] << 8)));
                // Each request must be a person-info request, with the role id read right after
                // its two-byte type.
                asked.Add(new NetReadBuffer(frame, 2, length - 2).GetUInt());
            }
            // The requests go out male first, then female.
            Assert.Equal(new List<uint> { 11, 12 }, asked);

            // The answers arrive bride first, yet each player is matched to the groom or the bride
            // by role id.
            NetworkMgr.OnReceiveFrame(PersonInfoFrame(12, "Ann", Sex_Type.Female));
            NetworkMgr.OnReceiveFrame(PersonInfoFrame(11, "Bo", Sex_Type.Male));
            TestUtil.Frames(10);
            Assert.Equal("Bo", TestUtil.Get<PlayerBase>(wnd, "m_GroomPlayer").RoleAttr.RoleName);
            Assert.Equal("Ann", TestUtil.Get<PlayerBase>(wnd, "m_BridePlayer").RoleAttr.RoleName);

            GameObject separate = wnd.transform.Find("SeparateBtn").gameObject;
            separate.SendMessage("OnClick");        // no couple: nothing to separate
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_couple_separate));
            // With m_HasCouple set and a couple info present, the same click opens the separate
            // window.
            CoupleData.m_HasCouple = true;
            CoupleData.m_MyCoupleInfo = new CoupleInfo();
            separate.SendMessage("OnClick");
            Assert.True(UIMgr.IsUIShowing(UIFlag.ui_couple_separate));

            // Closes the card through its CloseBtn child, the way a click would.
            wnd.transform.Find("CloseBtn").gameObject.SendMessage("OnClick");
            Assert.False(UIMgr.IsUIShowing(UIFlag.ui_weddingblesscard));
        }
        finally
        {
            CoupleData.m_HasCouple = false;
            CoupleData.m_MyCoupleInfo = null;
            UIMgr.DestoryAllUI();
            NetworkMgr.Close();
            listener.Stop();
        }
    }
}
