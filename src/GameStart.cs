using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Json;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Adventure;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.GrowMonthCard;
using LoveDance.Client.Logic.MonthCard;
using LoveDance.Client.Logic.MsgBox;
using LoveDance.Client.Logic.MusicList;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Logic.Vehicle;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;

/// <summary>
/// The first scene's script. Start loads the settings and the static data, checks the download
/// configs, puts the server list in the server picker and picks the player's last server (or the
/// first), connects to it, creates the main player and enters the world (its scene and window).
/// Its NetObserver carries the processors of the game's logics. As IUnityLogic it serves the logic's requests to the
/// Unity side: roles, children, windows and scenes.
/// </summary>
public class GameStart : NetMonoBehaviour, IUnityLogic
{
    /// <summary>
    /// The server list, beside the download configs.
    /// </summary>
    private const string SERVER_LIST = "serverlist.json";

    private UIFlag m_MainUI = UIFlag.ui_world;

    IEnumerator Start()
    {
        DontDestroyOnLoad(gameObject);
        ServerSetting.InitServerSetting(Application.dataPath + "/");
        PlayerSetting.InitPlayerSetting(Application.persistentDataPath + "/");
        AutoChatSetting.InitAutoChatSetting(Application.persistentDataPath + "/");
        StaticData.LoadStaticData(StaticData.DataDir);
        // The labels' font is art, which is missing here: a blank font that measures text.
        GlobalValue.s_UIFont = (UIFont)Resources.Load("UI/Font/UIFont", typeof(UIFont));
        CommonLogicData.UnityLogic = this;
        gameObject.AddComponent<NetworkMgr>();
        LoveDance.Client.Logic.Role.PlayerLogic.CreateLogic(NetObserver).RegistNetMessage();
        SystemSettingLogic.CreateLogic(NetObserver).RegistNetMessage();
        MsgBoxLogic.CreateLogic(NetObserver).RegistNetMessage();
        ChildLogic.CreateLogic(NetObserver).RegistNetMessage();
        GrowMonthCardLogic.CreateLogic(NetObserver).RegistNetMessage();
        MonthCardLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.GiftPack.GiftPackLogic.CreateLogic(NetObserver).RegistNetMessage();
        MusicListLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Room.RoomLogic.CreateLogic(NetObserver).RegistNetMessage();
        AdventureLogic.CreateLogic(NetObserver).RegistNetMessage();
        SelectionLogic.CreatLogic(NetObserver).RegistNetMessage();
        VehicleLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Medal.MedalLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.DiamondLeague.DiamondLeagueLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.ClothDecompose.ClothDecomposeLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.CatTreasure.CatTreasureLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.LWStar.LWStarLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.StarLevel.StarLevelLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.MiShu.QuestLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.MiShu.PushFuncLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Activeness.ActivenessLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Guide.NewGuideLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Mall.MallLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Title.TitleLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Dyeing.DyeingLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Chat.ChatLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Mail.MailLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.MagicArray.MagicArrayLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Activity.ActivityLogic.CreateLogic(NetObserver).RegistNetMessage();
        LoveDance.Client.Logic.Amusement.HitDuckLogic.CreateLogic(NetObserver).RegistNetMessage();
        Instantiate(Resources.Load("UI/TipsBoxControlTemp"));

        DownLoadControl.InitDownLoadControl();
        IEnumerator itor = DownLoadControl.StartDownloadConfig();
        while (itor.MoveNext())
        {
            yield return null;
        }

        WWW www = new WWW(ServerSetting.WWWDownLoadUrl + SERVER_LIST);
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("GameStart: no server list: " + www.error);
            yield break;
        }
        CParserServerInfo serverInfo = new CParserServerInfo();
        serverInfo.Parse(JsonNode.Parse(www.text) as JsonNode_Object);
        List<CParserServerInfo.ServerInfo> servers = serverInfo.GetServerList();
        if (servers.Count == 0)
        {
            Debug.LogError("GameStart: the server list is empty");
            yield break;
        }
        CParserServerInfo.ServerInfo lastServer = serverInfo.GetServerInfoById(PlayerSetting.LastServerID);
        if (lastServer == null)
        {
            lastServer = servers[0];
        }

        GameObject picker = (GameObject)Instantiate(Resources.Load("UI/ServerInfoCtrl"));
        picker.GetComponentInChildren<LoginUI_Control>().InitServerList(serverInfo);
        ServerInfoCtrl serverCtrl = picker.GetComponent<ServerInfoCtrl>();
        serverCtrl.Show(true, servers, lastServer.m_ServerName, lastServer.m_ServerId);
        // No one is at the screen: the player's last server is picked, as a click on its row would.
        serverCtrl.OnClickItem(lastServer);

        if (!NetworkMgr.Connect(ServerSetting.ServerIP, ServerSetting.ServerPort))
        {
            yield break;
        }
        Debug.Log("GameStart: connected to " + lastServer.m_ServerName + " at " + ServerSetting.ServerIP + ":" + ServerSetting.ServerPort);

        BriefAttr attr = new BriefAttr();
        CommonLogicData.MainPlayer = PlayerManager.CreateLogic(attr, true, null, null, true);
        MainLogic.FirstEnterWorld = true;
        itor = SceneSwitchMgr.SwitchToScence(new WorldSceneSwitch(UIFlag.ui_world, null));
        while (itor.MoveNext())
        {
            yield return itor.Current;
        }
        Debug.Log("GameStart: the world window is " + (UIMgr.IsUIShowing(UIFlag.ui_world) ? "open" : "not open"));
    }

    // Roles -------------------------------------------------------------------------------------

    public PlayerBase CreateRoleLogic(BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf)
    {
        return PlayerManager.CreateLogic(briefAttr, bVisible, itemBuf, geneBuf);
    }

    public PlayerBase CreateRoleLogic(BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf, bool dontDestroyOnLoad)
    {
        return PlayerManager.CreateLogic(briefAttr, bVisible, itemBuf, geneBuf, dontDestroyOnLoad);
    }

    public PlayerBase CreateRoleLogic(GameObject targetObject, BriefAttr briefAttr, bool bVisible, NetReadBuffer itemBuf, NetReadBuffer geneBuf, bool dontDestroyOnLoad)
    {
        return PlayerManager.CreateLogic(targetObject, briefAttr, bVisible, itemBuf, geneBuf, dontDestroyOnLoad);
    }

    public PlayerBase CopyLogic(PlayerBase srcPlayer, GameObject targetGO)
    {
        return PlayerManager.CopyLogic(srcPlayer, targetGO, null);
    }

    public IEnumerator RevertMainPlayer(UIFlag uiFlag)
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null)
        {
            mainPlayer.gameObject.SetActive(true);
        }
        return UIMgr.ShowUIAsync(uiFlag, null);
    }

    // Children ----------------------------------------------------------------------------------

    public void CreatNewChild(PlayerBase newPlayer)
    {
        ChildManager.CreatNewChild(newPlayer);
    }

    public void CreatChildByMsg(ChildAttr getChildInfo, PlayerBase curPlayer, GameLayer layerType, ChildStageState state, bool creatTitle, bool isLeft)
    {
        ChildManager.CreatChildByMsg(getChildInfo, curPlayer, layerType, state, creatTitle, isLeft);
    }

    public void CreatChildByMsg(ChildAttr getChildInfo, PlayerBase curPlayer, GameLayer layerType, ChildStageState state, bool creatTitle, bool isLeft, Callback<NewChild> onCreateFinish)
    {
        ChildManager.CreatChildByMsg(getChildInfo, curPlayer, layerType, state, creatTitle, isLeft, onCreateFinish);
    }

    public void RemoveChild(PlayerBase curPlayer)
    {
        ChildManager.RemoveChild(curPlayer);
    }

    public void DisableChild(NewPlayer curPlayer, bool isShow)
    {
        ChildManager.DanceShowChild(curPlayer, isShow);
    }

    public List<NewPlayer> GetNewPlayByID(uint roleID)
    {
        return ChildManager.GetNewPlayByID(roleID);
    }

    public void ChangeOutChild(ChildAttr refreshAttr)
    {
        ChildManager.ChangeOutChild(refreshAttr);
    }

    public void RefreshChildCloth(ChildAttr refreshAttr)
    {
        ChildManager.RefreshChildCloth(refreshAttr);
    }

    public void ChangeChildStyleType(PlayerBase curPlayer, ChildStateType styleType)
    {
        ChildManager.ChangeChildStyleType(curPlayer, styleType);
    }

    public void RemoveChildByDivorced(uint roleID)
    {
        ChildManager.RemoveChildByDivorced(roleID);
    }

    // Windows -----------------------------------------------------------------------------------

    public List<UIFlag> GetShowUIIDList()
    {
        List<UIFlag> shown = new List<UIFlag>();
        foreach (UIFlag flag in System.Enum.GetValues(typeof(UIFlag)))
        {
            if (UIMgr.IsUIShowing(flag))
            {
                shown.Add(flag);
            }
        }
        return shown;
    }

    public void ShowUISync(UIFlag showID, object exData)
    {
        UIMgr.ShowUISync(showID, exData);
    }

    public void ShowUISync(UIFlag showID, object exData, UIFlag hideID)
    {
        UIMgr.ShowUISync(showID, exData, hideID);
    }

    public void ShowUISync(UIFlag showID, UIFlag preID, object exData, UIFlag hideID)
    {
        UIMgr.ShowUISync(showID, preID, exData, hideID);
    }

    public IEnumerator ShowUIAsync(UIFlag showID, object exData)
    {
        return UIMgr.ShowUIAsync(showID, exData);
    }

    public IEnumerator PrepareUIAsync(UIFlag showID)
    {
        return UIMgr.PrepareUIAsync(showID);
    }

    public IEnumerator SwitchUIAsync(UIFlag showID, object exData)
    {
        return UIMgr.SwitchUIAsync(showID, exData);
    }

    public void HideUI(UIFlag hideID)
    {
        UIMgr.HideUI(hideID);
    }

    public IEnumerator DestoryAllUIAsync()
    {
        return UIMgr.DestoryAllUIAsync();
    }

    public void DestoryAllUI()
    {
        UIMgr.DestoryAllUI();
    }

    public bool IsInShowUI(UIFlag uiFlag)
    {
        return UIMgr.IsUIShowing(uiFlag);
    }

    public bool IsUIShowing(UIFlag flag)
    {
        return UIMgr.IsUIShowing(flag);
    }

    /// <summary>
    /// Loaded but not on screen.
    /// </summary>
    public bool IsUICaching(UIFlag flag)
    {
        return UIMgr.GetUIWnd(flag) != null && !UIMgr.IsUIShowing(flag);
    }

    public void SetMainUI(UIFlag flag)
    {
        m_MainUI = flag;
    }

    public void ShowToast(string toast)
    {
        DynamicPrefabMgr.Instance.ToastTips.ShowToast(toast);
    }

    public void AddUICamera(GameObject go)
    {
        go.AddComponent<Camera>();
    }

    public Vector2 GetLastTouchPosition()
    {
        return Input.mousePosition;
    }

    // Scenes ------------------------------------------------------------------------------------

    /// <summary>
    /// Back to the world: every window goes, the world scene comes (the player enters it), then the
    /// given window (else the main one) opens.
    /// </summary>
    public IEnumerator BackToWorld(UIFlag flag, BackToWorldData data)
    {
        IEnumerator itor = UIMgr.DestoryAllUIAsync();
        while (itor.MoveNext())
        {
            yield return itor.Current;
        }
        itor = EnterWorldScene();
        while (itor.MoveNext())
        {
            yield return itor.Current;
        }
        itor = UIMgr.ShowUIAsync(flag != UIFlag.none ? flag : m_MainUI, data);
        while (itor.MoveNext())
        {
            yield return itor.Current;
        }
    }

    /// <summary>
    /// No engine scene file is loaded here, so the world scene is made as its file would hold it:
    /// a root object carrying the scene's behaviour, then the world map's script (its Awake reads
    /// the behaviour). The scene left before goes, as loading a scene unloads the last one.
    /// </summary>
    private IEnumerator EnterWorldScene()
    {
        CSceneBehaviour current = CSceneBehaviour.Current;
        if (current != null && current.CurScene is WorldScene)
        {
            yield break;
        }
        if (current != null)
        {
            Destroy(current.gameObject);
        }
        GameObject root = new GameObject("WorldScene");
        CSceneBehaviour behaviour = root.AddComponent<CSceneBehaviour>();
        WorldScene world = root.AddComponent<WorldScene>();
        behaviour.CurScene = world;
        IEnumerator itor = world.IEPlayerEnterScene(true);
        while (itor.MoveNext())
        {
            yield return itor.Current;
        }
    }

    public IScenceType AddCompent(ScenceType type)
    {
        // The guide and ceremony scripts read their scene's behaviour on their own object
        // (Awake), so they go on the root object of their scene.
        CSceneBehaviour current = CSceneBehaviour.Current;
        switch (type)
        {
            case ScenceType.Novice:
                return LoadScene(type).AddComponent<GuideScene>();
            case ScenceType.CeremonyIn_Scene:
                return LoadScene(type).AddComponent<CeremonyInScene>();
            case ScenceType.CeremonyOut_Scene:
                return LoadScene(type).AddComponent<CeremonyOutScene>();
            case ScenceType.StarShow_Scene:
                // Its headlines (StarShowSceneEvent) look for it on the current scene's object.
                return current != null ? current.gameObject.AddComponent<StarShowScene>() : null;
            case ScenceType.ChildCG:
                // The cutscene's scene (Scene/ChildCG: a place by Sex_Type value on its stand), then
                // the cutscene and the scene script that reads both when it wakes.
                GameObject cutscene = LoadScene(type);
                cutscene.AddComponent<ChildCGBehaviour>();
                return cutscene.AddComponent<ChildCGScene>();
        }
        GameObject scene = new GameObject(type.ToString());
        switch (type)
        {
            case ScenceType.Fairy_Scene:
                return scene.AddComponent<FairyScene>();
            default:
                Debug.LogError("GameStart: no scene script of type " + type + " in this client");
                Destroy(scene);
                return null;
        }
    }

    /// <summary>
    /// The scene of that type as its file holds it (Scene/TYPE: the scene logic with the stands and
    /// links its script reads), in place of the scene left before, as loading a scene unloads it.
    /// </summary>
    private GameObject LoadScene(ScenceType type)
    {
        CSceneBehaviour current = CSceneBehaviour.Current;
        if (current != null)
        {
            Destroy(current.gameObject);
        }
        GameObject scene = (GameObject)Instantiate(Resources.Load("Scene/" + type));
        scene.name = type.ToString();
        return scene;
    }

    /// <summary>
    /// This client loads no dance stage, so the player is never on one.
    /// </summary>
    public bool JudgeInStage()
    {
        return false;
    }

    public IEnumerator LoadMatch(byte[] stageInfo)
    {
        Debug.LogError("GameStart: this client loads no dance stage");
        yield break;
    }

    public IEnumerator DownLoadMatch()
    {
        // No dance stage here (see JudgeInStage), so there is nothing to download for one.
        yield break;
    }

    public IEnumerator ShowSwitching(bool isShowProgress, int nPercentCount)
    {
        return SwitchingControl.ShowSwitching(isShowProgress, nPercentCount);
    }

    public void HideSwitching()
    {
        SwitchingControl.HideSwitching();
    }

    public void OnSwitchLineCallback()
    {
        UIMgr.ShowUISync(m_MainUI);
    }

    // The device and the platform's services -----------------------------------------------------

    public void IOSSavePhotos(string path, string filename)
    {
        PCommonLogic.CallPlatformMethod("SavePhoto", new string[] { path, filename });
    }

    public void MobclickAgentEvent(string eventName)
    {
        PCommonLogic.CallPlatformMethod("MobclickAgentEvent", new string[] { eventName });
    }

    /// <summary>
    /// The engine here plays no animation events, so there is nothing to add one to.
    /// </summary>
    public void AddAnimationEvent(string clipName, Animation ani, GameObject bindGo, GameObject target, string funcName)
    {
    }
}
