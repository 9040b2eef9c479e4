/*
 * Runs the lantern book screen and moves it between three states: a closed book, a main menu with
 * a picture list, and a section list for either the main or the themed plot. The OnClick handlers
 * send server requests and start MsgWaitMgr waits. The handlers registered in Start then carry the
 * flow on: stage list, then zone info, then a scene fade or map change, then a camera move, then a
 * story check. Static LanternData flags (m_IsChooseMainPlot, m_IsChooseThemedPlot, chosen zone and
 * stage) hold the chosen mode, so _InitWnd can restore it on show or refresh. m_GoBlocking is
 * turned on while a scene tween or camera move runs and off in the callback that ends it.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Lantern;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.Scene;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Lantern;
using LoveDance.Client.Logic.Tips;
using System.Collections.Generic;
using UnityEngine;

public class LanternControl : UIMenuWnd
{
    #region Serializable
    /// <summary>
    /// Placed on the scene's first stand position by SetTransformToScene and moved to the scene UI
    /// layer, as is m_TransSectionUI.
    /// </summary>
    [SerializeField]
    private Transform m_TransMainUI = null;
    [SerializeField]
    private Transform m_TransSectionUI = null;
    [SerializeField]
    private LanternInfomation m_LanternInfo = null;
    [SerializeField]
    private LanternBoard m_LanternBoard = null;
    [SerializeField]
    private LanternNews m_LanternNews = null;
    [SerializeField]
    private LanternSection m_LanternSection = null;

    [SerializeField]
    private UISprite m_SpriteNewMainPlot = null;
    [SerializeField]
    private UISprite m_SpriteNewThemed = null;

    /// <summary>
    /// Input blocker, active while the book opens, a fade tween runs, the map changes or the camera
    /// moves; the finishing callbacks (ShowMainUI, ShowSection, FinishMoveCamera) hide it again.
    /// </summary>
    [SerializeField]
    private GameObject m_GoBlocking = null;
    [SerializeField]
    private GameObject m_GoMainCover = null;
    [SerializeField]
    private GameObject m_GoMainExistBtn = null;
    [SerializeField]
    private GameObject m_GoShowPicturePrefab = null;
    [SerializeField]
    private LanternGuideMgr m_LanternGuideMgr = null;

    [SerializeField]
    private Transform m_LanternInfoBar = null;
    /// <summary>
    /// Local position of the info bar when OnInfoBarMove gets false; m_BarRightPos is used for
    /// true.
    /// </summary>
    [SerializeField]
    private Vector3 m_BarCenterPos = Vector3.zero;
    [SerializeField]
    private Vector3 m_BarRightPos = Vector3.zero;
    /// <summary>
    /// Particles under the info bar; the active ones are hidden, cleared and shown again each time
    /// the bar moves.
    /// </summary>
    [SerializeField]
    private ParticleSystem[] m_Particles = null;
    [SerializeField]
    private CreatePrefab m_PrefabLanternVit = null;
    [SerializeField]
    private CreatePrefab m_PrefabChat = null;


    #endregion

    /// <summary>
    /// Created on first use in ShowPictureList from m_GoShowPicturePrefab and destroyed in
    /// OnHideWnd, so each show of the window builds a new one.
    /// </summary>
    private LanternPictureList m_PictureList = null;
    /// <summary>
    /// Which plot the section view serves; ShowSection and the plot buttons copy it into the
    /// LanternData flags.
    /// </summary>
    private bool m_bIsMainPlot;
    /// <summary>
    /// Last result of GetCameraDirection; OnClickBackBtn resets it to 0, and ShowSection passes it
    /// to InitSectionList.
    /// </summary>
    private int m_nCurCameraDir;
    /// <summary>
    /// True once ShowSection has run and false again after ShowMainUI; OnGetInstanceZoneInfo uses
    /// it to choose between a map change and a full fade.
    /// </summary>
    private bool m_bBookOpened = false;

    private ChatUI_HSCtrl m_ChatUI_HSCtrl = null;

    #region Base
    /// <summary>
    /// Taken from the window's ExData on show: 0 means no story request, 1 runs the dust button on
    /// the info panel, 2 enters the current zone.
    /// </summary>
    private byte mStoryType;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_lanternworld;
        }
    }

    public LanternGuideMgr LanternGuideMgr
    {
        get { return m_LanternGuideMgr; }
    }

    /// <summary>
    /// The lantern vit control is created and not kept; the chat control is kept and reset by
    /// InitChatUI, which hides it until ShowSection shows it.
    /// </summary>
    private void CreatePrefab()
    {
        m_PrefabLanternVit.CreateItemPrefab<LanternVitControlOld>();
        m_ChatUI_HSCtrl = m_PrefabChat.CreateItemPrefab<ChatUI_HSCtrl>();
        // 初始化聊天 
        this.InitChatUI();
        
    }

    /// <summary>
    /// Runs on every show, so the prefabs are created again each time before _InitWnd reads the
    /// restored state.
    /// </summary>
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        this.CreatePrefab();
        mStoryType = 0;

        // ExData has to hold a boxed byte, because unboxing any other type throws
        // InvalidCastException; a null window data or ExData leaves mStoryType at 0.
        if (wndData != null && wndData.ExData != null)
        {
            mStoryType = (byte)wndData.ExData;
        }

        _InitWnd();
    }

    /// <summary>
    /// Tears down the section list and picture list so the next show starts fresh.
    /// </summary>
    public override void OnHideWnd()
    {
        if (m_LanternSection.gameObject.activeSelf)
        {
            m_LanternSection.ClearSectionList();
            m_LanternSection.gameObject.SetActive(false);
        }

        if (m_PictureList != null)
        {
            // Unity's Destroy takes effect at the end of the frame, so ClearPictureList on the
            // next line still runs on a live component.
            Object.Destroy(m_PictureList.gameObject);
            m_PictureList.ClearPictureList();
            m_PictureList = null;
        }

        base.OnHideWnd();
    }

    /// <summary>
    /// Reruns the full state restore before the base refresh, so a refresh follows the same paths
    /// as a first show.
    /// </summary>
    public override void OnRefreshWnd()
    {
        _InitWnd();
        base.OnRefreshWnd();
    }

    // 界面的处理
    private void _InitWnd()
    {
        // 魔法书关闭状态
        bool bBookCloseState = true;

        // The first guide step is tied to the main camera on every init, before any view is
        // chosen.
        if (m_LanternGuideMgr != null)
        {
            m_LanternGuideMgr.AttachCamera(LanternGuideSmallStep.SingleMainStory, Camera.main);
        }
        else
        {
            Debug.LogError("Lantern guideMgr is null");
        }

        // Chat stays hidden in the book and main-menu states; only ShowSection shows it.
        UIUtils.SetActive<ChatUI_HSCtrl>(this.m_ChatUI_HSCtrl, false);

        // bBookCloseState stays true only when neither plot flag is set and mStoryType is 0. For
        // example, a first show with both flags false and no ExData opens the book through
        // OnClickBook. With m_IsChooseMainPlot set, the main menu is shown and the stage list is
        // requested again.
        m_LanternInfo.InitToHide();
        // 刷新的时候
        if (LanternData.m_IsChooseMainPlot)
        {
            //点击过主线剧情或者准备进入主线剧情
            bBookCloseState = false;
            m_bIsMainPlot = true;
            ShowWholeUI();
            // Sends the main stage list request again; its response leads on to the zone info and
            // the section view.
            OnClickMainPlotBtn();
        }
        else if (LanternData.m_IsChooseThemedPlot)
        {
            //点击过专题剧情或者准备进入专题剧情
            bBookCloseState = false;
            m_bIsMainPlot = false;
            ShowWholeUI();
            ShowSection();
        }

        // Runs after the plot flags are restored, so m_bIsMainPlot is already set. If neither flag
        // was set, it keeps its earlier value, which is false on first show.
        if (mStoryType != 0)
        {
            bBookCloseState = false;
            // Type 1 clears the stardust story flag before it runs the info panel's dust handler;
            // the DontRequireReceiver option keeps this from failing when no handler exists.
            if (mStoryType == 1)
            {
                // Stardust
                LanternData.m_StarDustStroy = false;
                m_LanternInfo.SendMessage("OnClickDustBtn", SendMessageOptions.DontRequireReceiver);
            }
            else if (mStoryType == 2)
            {
                // 关卡剧情
                if (LanternData.m_CurZoneInfo != null)
                {
                    // In main mode the screen fades straight to the section view; otherwise the
                    // zone window opens with the current stage as both its current and its next
                    // stage.
                    if (m_bIsMainPlot)
                    {
                        List<LanternTweenAlphaType> list = new List<LanternTweenAlphaType>()
                        {
                            LanternTweenAlphaType.Map,
                            LanternTweenAlphaType.Lantern,
                            LanternTweenAlphaType.BookAll
                        };
                        DoFadeOutToSection(list, false);
                    }
                    else
                    {
                        LanternZoneWndParam param = new LanternZoneWndParam();
                        param.m_EnterZoneType = (int)LanternEnterZoneType.Clicked;
                        param.m_CurStage = LanternData.m_CurZoneInfo.m_CurStageIndex;
                        param.m_NextStage = LanternData.m_CurZoneInfo.m_CurStageIndex;
                        param.m_AutoStart = false;

                        UIMgr.ShowUISync(UIFlag.ui_lanternzone, param);
                    }
                }
            }
        }

        // Turns the exit button on and then calls OnClickBook, which turns it off again while the
        // book opens.
        if (bBookCloseState)
        {
            m_GoBlocking.SetActive(true);
            m_GoMainExistBtn.SetActive(true);
            OnClickBook();
        }
        else
        {
            m_GoBlocking.SetActive(false);
        }
    }

    /// <summary>
    /// The message listeners exist only while the component is enabled; OnDisable removes the same
    /// pair so no handler outlives the window.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        Messenger.AddListener("LanternGuide_QuitStoryUI", OnContinueGuide);
        Messenger<bool>.AddListener("RECOMPENSTATEMOVE", OnInfoBarMove);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        Messenger.RemoveListener("LanternGuide_QuitStoryUI", OnContinueGuide);
        Messenger<bool>.RemoveListener("RECOMPENSTATEMOVE", OnInfoBarMove);
    }

    /// <summary>
    /// Network handlers are registered here, once per component, and fire whenever those messages
    /// arrive, whichever view is showing.
    /// </summary>
    private void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestMainStageListRes, OnGetMainStageList);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestThemedStageListRes, OnGetThemedStageList);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendInstanceZoneInfo, OnGetInstanceZoneInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendInstanceZoneInfoFail, OnGetInstanceZoneInfoFail);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestLanternStoryRes, OnGetLanternStory);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestLanternStoryFail, OnGetLanternStoryFail);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendZoneStageInfo, OnGetZoneStageInfo);
    }

    /// <summary>
    /// Passes a new camera direction to the guide and shows the guide again, so highlights match
    /// the visible stage group.
    /// </summary>
    public void RefreshGuide(int cameraDir)
    {
        if (m_LanternGuideMgr != null)
        {
            m_LanternGuideMgr.RefreshStageCameraDir(cameraDir);
            m_LanternGuideMgr.ShowCurrentGuide();
        }
    }

    // 打开魔法书界面
    private void OnClickBook()
    {
        // Acts only when the current scene carries a LanternScene; ShowWholeUI runs as the
        // callback once the book-opening animation ends.
        if (CSceneBehaviour.Current != null)
        {
            LanternScene scene = CSceneBehaviour.Current.GetComponent<LanternScene>();
            if (scene != null)
            {
                m_GoBlocking.SetActive(true);
                m_GoMainExistBtn.SetActive(false);
                scene.OpenMagicBook(this.ShowWholeUI);
            }
        }
    }

    // 附加摄像机
    public void AttachGuideCamera(LanternGuideSmallStep step, Camera cam)
    {
        if (m_LanternGuideMgr != null)
        {
            m_LanternGuideMgr.AttachCamera(step, cam);
        }
    }

    // 附加transform
    public void AttachGuideTransform(LanternGuideSmallStep step, Transform trans, Transform[] tlbr)
    {
        if (m_LanternGuideMgr != null)
        {
            m_LanternGuideMgr.AttachTransform(step, trans, tlbr);
        }
    }

    /// 主线剧情模式
    private void OnClickMainPlotBtn()
    {
        // Completes the main-story guide step only while it is the current step.
        if (LanternData.CurentGuideSmallStep == LanternGuideSmallStep.SingleMainStory && m_LanternGuideMgr != null)
        {
            m_LanternGuideMgr.FinishedGuide(LanternGuideSmallStep.SingleMainStory);
        }

        m_bIsMainPlot = true;
        LanternData.m_HasNewMainStage = false;
        LanternData.m_IsChooseMainPlot = m_bIsMainPlot;
        LanternData.m_IsChooseThemedPlot = !m_bIsMainPlot;
        // The chosen zone and stage start at the player's best progress; RequestZoneInfo and the
        // zone info response may change them.
        LanternData.m_ChoosedZone = LanternData.m_MyBestZone;
        LanternData.m_ChoosedStage = LanternData.m_MyBestStage;
        GameMsg_C2S_RequestMainStageList msg = new GameMsg_C2S_RequestMainStageList();
        NetworkMgr.SendMsg(msg);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RequestMainStageListRes);
    }

    private void OnClickStageBtn()
    {
        LanternData.Go2NextGuide();
    }

    /// <summary>
    /// Requests main-stage zone info. Moving to another zone resets the chosen stage to 0, so
    /// OnGetInstanceZoneInfo fills it from the server. For example, zone 2 with stage 5 chosen,
    /// then a request for zone 3, sets the stage to 0, and the response sets it to zone 3's current
    /// stage. A request for zone 2 again keeps stage 5.
    /// </summary>
    public void RequestZoneInfo(byte zone)
    {
        if (LanternData.m_ChoosedZone != zone)
        {
            LanternData.m_ChoosedStage = 0;
        }
        NetworkMgr.SendMsg(new GameMsg_C2S_RequestInstanceZoneInfo() { m_IsMainStage = true, m_ZoneIndex = zone });
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_SendInstanceZoneInfo, GameMsgType.MSG_S2C_SendInstanceZoneInfoFail);
    }

    /// 专题模式
    private void OnClickThemedAreaBtn()
    {
        // Themed mode opens only when the server function switch allows it; otherwise an OK tip
        // built from a tips key is shown.
        if (LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.MagicLampTheme))
        {
            m_bIsMainPlot = false;
            LanternData.m_HasNewThemedStage = false;
            LanternData.m_IsChooseMainPlot = m_bIsMainPlot;
            LanternData.m_IsChooseThemedPlot = !m_bIsMainPlot;
            GameMsg_C2S_RequestThemedStageList msg = new GameMsg_C2S_RequestThemedStageList();
            NetworkMgr.SendMsg(msg);
            MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RequestThemedStageListRes);
        }
        else
        {
            string text = SystemTips.GetTipsContent("LanternThemeNotOpen");
            TipsBoxMgr.ShowOKTipsBox(text);
        }
    }

    /// 灯神留言
    private void OnClickLanternBoardBtn()
    {
        // Activated before its init call, so the init runs on an active object; the news panel
        // below works the same way.
        m_LanternBoard.gameObject.SetActive(true);
        m_LanternBoard.InitLanternBoard();
    }

    /// 灯神播报
    private void OnClickLanternNewsBtn()
    {
        m_LanternNews.gameObject.SetActive(true);
        m_LanternNews.InitLanternNews();
    }

    /// 返回魔法书界面
    private void OnClickBackBtn()
    {
        // Goes back from the section view to the main menu by fading out the map, lantern and book
        // pages.
        m_nCurCameraDir = 0;
        this.InitChatUI();

        m_LanternInfo.InitToHide();
        List<LanternTweenAlphaType> list = new List<LanternTweenAlphaType>()
        {
            LanternTweenAlphaType.Map,
            LanternTweenAlphaType.Lantern,
            LanternTweenAlphaType.Book,
            LanternTweenAlphaType.BookBack,
        };

        // DoFadeOutToSection reads the plot flags at once to choose the "HideMap" or
        // "PreviousPage" clip, so the flags may only be cleared after this call.
        DoFadeOutToSection(list, true);
        if (LanternData.m_IsChooseMainPlot)
        {
            // The zone window is open only in main mode, where OnGetMainStageList showed it.
            UIMgr.HideUI(UIFlag.ui_lanternzone);
        }

        LanternData.m_IsChooseMainPlot = false;
        LanternData.m_IsChooseThemedPlot = false;
        GameMsg_C2S_GetFriendContactInfo msg = new GameMsg_C2S_GetFriendContactInfo();
        NetworkMgr.SendMsg(msg);

        if (m_LanternGuideMgr != null)
        {
            m_LanternGuideMgr.ShowCurrentGuide();
        }
    }

    /// 返回世界
    private void OnClickBackToWorld()
    {
        // Leaves the lantern mode: clears the pictures and plot flags, tells the server to quit,
        // and requests the main stage list again.
        if (m_PictureList != null)
        {
            m_PictureList.ClearPictureList();
        }

        // Advances the guide when the player leaves before the single-player big step is done.
        if (!LanternData.HasFinishedTargetGuide(ELanternGuideBigStep.Single))
        {
            LanternData.Go2NextGuide();
        }

        LanternData.m_IsChooseMainPlot = false;
        LanternData.m_IsChooseThemedPlot = false;
        GameMsg_C2S_QuitLanternSingleGame msg = new GameMsg_C2S_QuitLanternSingleGame();
        NetworkMgr.SendMsg(msg);
        GameMsg_C2S_RequestMainStageList finalMsg = new GameMsg_C2S_RequestMainStageList();
        NetworkMgr.SendMsg(finalMsg);
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RequestMainStageListRes);
        RoomData.IsSingle = false;
        // In a hidden room the server is asked to quit the room to the world; otherwise the client
        // switches to the room scene itself.
        if (LanternData.IsHideRoom)
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_QuitLanternRoom()
            {
                m_nQuitTo = (byte)RoomQuitTo.World,
            });
        }
        else
        {
            SceneSwitchMgr.TrySwitch(new RoomSceneSwitch(CreateRoomType.Unknown));
        }
    }

    /// <summary>
    /// Builds the picture list once and then reuses it. The instance is parented to the first
    /// transform of the first stand position, at local x = -131. If any lookup fails, only an error
    /// is logged: the instance stays where the prefab placed it, but its component is still kept.
    /// </summary>
    private void ShowPictureList()
    {
        if (m_PictureList == null)
        {
            GameObject go = Object.Instantiate(m_GoShowPicturePrefab, m_GoShowPicturePrefab.transform.position, m_GoShowPicturePrefab.transform.rotation) as GameObject;
            if (go != null)
            {
                CSceneBehaviour curScene = CSceneBehaviour.Current;
                if (curScene == null)
                {
                    Debug.LogError("LanternControl.ShowPictureList curScene can not be null");
                }
                else
                {
                    IStandPlayerPosition[] standPlayerPosition = curScene.StandPlayerPosition;
                    if (standPlayerPosition == null || standPlayerPosition.Length < 1)
                    {
                        Debug.LogError("LanternControl.ShowPictureList standPlayerPosition can not be empty");
                    }
                    else if (standPlayerPosition[0] == null)
                    {
                        Debug.LogError("LanternControl.ShowPictureList standPlayerPosition[0] can not be empty");
                    }
                    else
                    {
                        IStandPlayerPosition playerPosition = standPlayerPosition[0];
                        if (playerPosition == null)
                        {
                            Debug.LogError("LanternControl.ShowPictureList. playerPosition can not be null");
                        }
                        else
                        {
                            Transform[] posArr = standPlayerPosition[0].PlayerPosition;
                            if (posArr != null && posArr.Length > 0)
                            {
                                go.transform.parent = posArr[0];
                                go.SetActive(true);
                                go.transform.localPosition = new Vector3(-131.0f, 0, 0);
                                go.transform.localRotation = Quaternion.identity;
                                go.transform.localScale = Vector3.one;
                            }
                            else
                            {
                                Debug.LogError("LanternControl.ShowPictureList. posArr can not be empty");
                            }
                        }
                    }
                }

                // Reached whenever instantiation succeeded, even when parenting failed, so
                // m_PictureList is set in both cases.
                m_PictureList = go.GetComponent<LanternPictureList>();
            }
        }

        if (m_PictureList != null)
        {
            m_PictureList.gameObject.SetActive(true);
            // Reinitialised from LanternData on every call, so the pictures follow the current
            // data each time the main menu is shown.
            m_PictureList.InitPictureList(LanternData.m_ListTotlePicName);
        }
        else
        {
            Debug.LogError("Lantern Picture List not Exsit !");
        }
    }

    /// <summary>
    /// Places a UI root at the first stand position's first transform and moves it into the scene
    /// UI layer, so 3D UI shows in the scene. It expects StandPlayerPosition to be non-null and the
    /// first entry's PlayerPosition to hold at least one transform.
    /// </summary>
    private void SetTransformToScene(Transform trans)
    {
        if (trans != null)
        {
            if (CSceneBehaviour.Current != null)
            {
                IStandPlayerPosition[] standPlayerPosition = CSceneBehaviour.Current.StandPlayerPosition;
                if (standPlayerPosition.Length > 0 && standPlayerPosition[0] != null)
                {
                    trans.position = standPlayerPosition[0].PlayerPosition[0].position;
                    trans.rotation = standPlayerPosition[0].PlayerPosition[0].rotation;
                    CommonFunc.SetLayer(trans.gameObject, GameLayer.Scene_UI, true, GameLayer.UI);
                }
            }
        }
    }
    /// <summary>
    /// Entry point to the main menu, both as the book-opening callback and from _InitWnd. It hides
    /// the board and news panels before showing the menu and guide.
    /// </summary>
    private void ShowWholeUI()
    {
        SetTransformToScene(m_TransMainUI);
        SetTransformToScene(m_TransSectionUI);

        m_LanternBoard.gameObject.SetActive(false);
        m_LanternNews.gameObject.SetActive(false);

        ShowMainUI();
        ShowGuide();
    }

    private void ShowGuide()
    {
        if (m_LanternGuideMgr != null)
        {
            m_LanternGuideMgr.ShowCurrentGuide(ELanternGuideBigStep.Single);
        }
        else
        {
            Debug.LogError("lanternguide component is null");
        }
    }

    ///主界面
    private void ShowMainUI()
    {
        // Marks the book as closed to the section view, so a later zone info response fades in
        // instead of changing the map.
        m_bBookOpened = false;
        ShowPictureList();

        m_GoMainCover.SetActive(true);
        m_GoMainExistBtn.SetActive(true);

        m_GoBlocking.SetActive(false);

        m_LanternInfo.InitToHide();

        if (m_LanternSection.gameObject.activeSelf)
        {
            m_LanternSection.ClearSectionList();
            m_LanternSection.gameObject.SetActive(false);
        }

        // The "new" markers follow the LanternData flags, which the plot buttons clear.
        m_SpriteNewMainPlot.gameObject.SetActive(LanternData.m_HasNewMainStage);
        m_SpriteNewThemed.gameObject.SetActive(LanternData.m_HasNewThemedStage);

        if (CSceneBehaviour.Current != null)
        {
            LanternScene scene = CSceneBehaviour.Current.GetComponent<LanternScene>();
            if (scene != null)
            {
                // Tells the scene that the fade has finished, whichever tween led here.
                scene.FinishTweenAlphaFadeOut();
            }
        }
    }

    /// 章节Section表
    private void ShowSection()
    {
        // Callback at the end of a fade towards sections. It rewrites the LanternData plot flags
        // from m_bIsMainPlot, shows the info panel, chat and section list, and hides the picture
        // list.
        m_bBookOpened = true;

        LanternData.m_IsChooseMainPlot = m_bIsMainPlot;
        LanternData.m_IsChooseThemedPlot = !m_bIsMainPlot;
        m_GoMainCover.SetActive(false);
        m_GoMainExistBtn.SetActive(false);
        m_LanternInfo.InitLanternInfo(m_bIsMainPlot);
        UIUtils.SetActive<ChatUI_HSCtrl>(this.m_ChatUI_HSCtrl, true);

        if (m_PictureList != null)
        {
            m_PictureList.gameObject.SetActive(false);
        }
        m_LanternSection.gameObject.SetActive(true);
        m_LanternSection.InitSectionList(m_bIsMainPlot, m_PictureList, m_nCurCameraDir);
        if (CSceneBehaviour.Current != null)
        {
            LanternScene scene = CSceneBehaviour.Current.GetComponent<LanternScene>();
            if (scene != null)
            {
                scene.FinishTweenAlphaFadeOut();
            }
        }

        // Main mode keeps the blocker on through FinishChangeMap and the camera move; themed mode
        // unblocks at once.
        if (LanternData.m_IsChooseMainPlot)
        {
            FinishChangeMap();
        }
        else
        {
            m_GoBlocking.SetActive(false);
        }
    }

    // 过关斩将
    private void FinishChangeMap()
    {
        // Works out the camera group for the chosen stage and tells the section list about it
        // before the scene camera moves; FinishMoveCamera then ends the transition.
        if (CSceneBehaviour.Current != null)
        {
            LanternScene scene = CSceneBehaviour.Current.GetComponent<LanternScene>();
            if (scene != null)
            {
                int cameraDir = GetCameraDirection(LanternData.m_ChoosedStage);
                m_LanternSection.SetCurCameraDir(cameraDir);
                scene.MoveCamerToStage(cameraDir, FinishMoveCamera);
            }
        }
    }

    /// <summary>
    /// Order matters: the section arrows are updated for the new direction, the zone story may be
    /// requested, and input is unblocked last.
    /// </summary>
    private void FinishMoveCamera()
    {
        m_LanternSection.CheckLeftRightBtn();
        CheckStory();
        m_GoBlocking.SetActive(false);
    }

    /// <summary>
    /// Requests a type-2 story only for an activated zone that has a story; zones that are missing
    /// or inactive send nothing.
    /// </summary>
    private void CheckStory()
    {
        var info = LanternData.GetZoneBriefInfoByIndex(LanternData.m_ChoosedZone);
        if (info != null)
        {
            if (info.m_HasActivated == true)
            {
                if (info.m_HasStory)
                {
                    GameMsg_C2S_RequestLanternStory msg = new GameMsg_C2S_RequestLanternStory();
                    msg.m_StoryType = 2;
                    msg.m_IsMainStage = LanternData.m_IsChooseMainPlot;
                    msg.m_ZoneID = info.m_ZoneIndex;
                    NetworkMgr.SendMsg(msg);
                    MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_RequestLanternStoryRes, GameMsgType.MSG_S2C_RequestLanternStoryFail);

                    // 阻挡下一关引导出现
                    if (m_LanternGuideMgr != null)
                    {
                        // Stops the guide so the next-stage guide doesn't show under the story
                        // window; OnContinueGuide starts it again.
                        m_LanternGuideMgr.OnGuideStop();
                    }
                }

            }

        }
    }

    // 根据关卡 stargetIndex == CampaignIndex
    public int GetCameraDirection(byte stage)
    {
        // Maps a stage to one of three camera groups of six stages, with 18 stages per cycle. The
        // remainder 0 is treated as 18, so the value stays in 1..18. For example, stage 7 gives
        // Camera2, stage 18 gives 0, then 18, then Camera3, and stage 25 gives 7, then Camera2. It
        // also stores the result in m_nCurCameraDir.
        int nDir = 0;
        byte byCurStage = (byte)(stage % 18);
        if (byCurStage == 0)
        {
            byCurStage = 18;
        }

        if (byCurStage <= 6)
        {
            nDir = (int)LanternCameraDirection.Camera1;
        }
        else if (byCurStage <= 12)
        {
            nDir = (int)LanternCameraDirection.Camera2;
        }
        else if (byCurStage <= 18)
        {
            nDir = (int)LanternCameraDirection.Camera3;
        }

        m_nCurCameraDir = nDir;

        return nDir;
    }

    /// <summary>
    /// Blocks input and starts a scene fade. The clip and the end callback are chosen from the plot
    /// flags and the target: ShowMainUI for the main menu, ShowSection for sections. One plot flag
    /// has to be set, or no tween starts and the blocker stays on.
    /// </summary>
    private void DoFadeOutToSection(List<LanternTweenAlphaType> list, bool showMainUI)
    {
        m_GoBlocking.SetActive(true);
        m_GoMainExistBtn.SetActive(false);

        if (CSceneBehaviour.Current != null)
        {
            LanternScene scene = CSceneBehaviour.Current.GetComponent<LanternScene>();
            if (scene != null)
            {
                if (showMainUI)
                {
                    // 到主界面
                    if (LanternData.m_IsChooseMainPlot)
                    {
                        scene.DoTweenAlphaFadeOut(list, "HideMap", this.ShowMainUI);
                    }
                    else if (LanternData.m_IsChooseThemedPlot)
                    {
                        scene.DoTweenAlphaFadeOut(list, "PreviousPage", this.ShowMainUI);
                    }
                }
                else
                {
                    // 到Section界面
                    if (LanternData.m_IsChooseMainPlot)
                    {
                        scene.DoTweenAlphaFadeOut(list, "ShowMap", this.ShowSection);
                    }
                    else if (LanternData.m_IsChooseThemedPlot)
                    {
                        scene.DoTweenAlphaFadeOut(list, "NextPage", this.ShowSection);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the zone window without parameters, then requests zone info for the chosen zone, which
    /// is the best zone when coming from the main-plot button.
    /// </summary>
    private void OnGetMainStageList(GameMsgBase msg)
    {
        UIMgr.ShowUISync(UIFlag.ui_lanternzone, null);
        RequestZoneInfo(LanternData.m_ChoosedZone);
    }

    private void OnGetThemedStageList(GameMsgBase msg)
    {
        List<LanternTweenAlphaType> list = new List<LanternTweenAlphaType>()
        {
            LanternTweenAlphaType.Map,
            LanternTweenAlphaType.Lantern,
            LanternTweenAlphaType.BookAll,
        };
        DoFadeOutToSection(list, false);
    }

    /// <summary>
    /// In main mode the chosen zone is stored, and the stage too if RequestZoneInfo cleared it. The
    /// screen then switches maps if sections are already visible, or fades in otherwise. In themed
    /// mode the zone window opens at the current zone's stage.
    /// </summary>
    private void OnGetInstanceZoneInfo(GameMsgBase msg)
    {
        if (m_bIsMainPlot)
        {
            var realmsg = msg as GameMsg_S2C_SendInstanceZoneInfo;
            if (realmsg != null)
            {
                LanternData.m_ChoosedZone = realmsg.m_ZoneInfo.m_ZoneIndex;
                if (LanternData.m_ChoosedStage == 0)
                {
                    LanternData.m_ChoosedStage = realmsg.m_ZoneInfo.m_CurStageIndex;
                }
            }

            if (m_bBookOpened)
            {
                if (CSceneBehaviour.Current != null)
                {
                    LanternScene scene = CSceneBehaviour.Current.GetComponent<LanternScene>();
                    if (scene != null)
                    {
                        m_GoBlocking.SetActive(true);
                        // The map change ends in FinishChangeMap, which works out the camera
                        // direction again for the newly chosen stage.
                        scene.ChangeMap(this.FinishChangeMap);
                    }
                }
            }
            else
            {
                List<LanternTweenAlphaType> list = new List<LanternTweenAlphaType>()
                {
                    LanternTweenAlphaType.Map,
                    LanternTweenAlphaType.Lantern,
                    LanternTweenAlphaType.BookAll,
                };
                DoFadeOutToSection(list, false);
            }
        }
        else
        {
            LanternZoneWndParam param = new LanternZoneWndParam();
            param.m_EnterZoneType = (int)LanternEnterZoneType.Clicked;

            if (LanternData.m_CurZoneInfo != null)
            {
                param.m_CurStage = LanternData.m_CurZoneInfo.m_CurStageIndex;
                param.m_NextStage = LanternData.m_CurZoneInfo.m_CurStageIndex;
            }
            param.m_AutoStart = false;

            UIMgr.ShowUISync(UIFlag.ui_lanternzone, param);

        }
    }


    /// <summary>
    /// The failure message carries a tips key, which is turned into text and shown in an OK box.
    /// </summary>
    private void OnGetInstanceZoneInfoFail(GameMsgBase msg)
    {
        GameMsg_S2C_SendInstanceZoneInfoFail finalMsg = msg as GameMsg_S2C_SendInstanceZoneInfoFail;
        if (finalMsg != null)
        {
            string text = SystemTips.GetTipsContent(finalMsg.m_strError);
            TipsBoxMgr.ShowOKTipsBox(text);
        }
    }

    /// <summary>
    /// Builds the story window parameters with a zone parameter nested inside, so the zone can be
    /// entered after the story. Type 3 enters as a guide match and starts on its own; other types
    /// keep the zone parameter's defaults for these fields. In themed mode every window is
    /// destroyed before the story window is shown.
    /// </summary>
    private void OnGetLanternStory(GameMsgBase msg)
    {
        GameMsg_S2C_RequestLanternStoryRes msgFinal = msg as GameMsg_S2C_RequestLanternStoryRes;
        // 星之尘关卡剧情
        if (msgFinal != null)
        {
            if (m_LanternGuideMgr != null)
            {
                this.LanternGuideMgr.FinishedGuide(LanternGuideSmallStep.SingleChooseLv);
            }

            LanternStroyWndParam param = new LanternStroyWndParam();
            param.m_StroyType = msgFinal.m_StoryType;

            param.m_ZoneID = msgFinal.m_ZoneID;
            param.m_StageID = msgFinal.m_StageID;
            param.m_UIFrom = this;

            LanternZoneWndParam temp = new LanternZoneWndParam();
            temp.m_CurStage = msgFinal.m_StageID;
            temp.m_NextStage = msgFinal.m_StageID;

            if (msgFinal.m_StoryType == 3)
            {
                // 魔灯管家关卡剧情
                temp.m_EnterZoneType = (int)LanternEnterZoneType.GuideMatch;
                temp.m_AutoStart = true;
            }
            param.m_Param = temp;

            if (!LanternData.m_IsChooseMainPlot)
            {
                UIMgr.DestoryAllUI();
            }
            UIMgr.ShowUISync(UIFlag.ui_lanternstory, param);
        }
    }

    /// <summary>
    /// When no story exists, a type-1 request goes back to the dust button. A type-2 request from
    /// themed mode asks for the zone info, with m_IsMainStage false from the flag; in main mode
    /// nothing more happens.
    /// </summary>
    private void OnGetLanternStoryFail(GameMsgBase msg)
    {
        GameMsg_S2C_RequestLanternStoryFail msgFinal = msg as GameMsg_S2C_RequestLanternStoryFail;
        if (msgFinal != null)
        {
            // stardust 剧情
            if (msgFinal.m_StoryType == 1)
            {
                // Stardust
                LanternData.m_StarDustStroy = false;
                m_LanternInfo.SendMessage("OnClickDustBtn", SendMessageOptions.DontRequireReceiver);
            }
            // zone 剧情无
            else if (msgFinal.m_StoryType == 2)
            {
                // 从专题进的
                if (LanternData.m_IsChooseThemedPlot)
                {
                    // 关卡剧情
                    NetworkMgr.SendMsg(new GameMsg_C2S_RequestInstanceZoneInfo()
                    {
                        m_IsMainStage = LanternData.m_IsChooseMainPlot,
                        m_ZoneIndex = LanternData.m_ChoosedZone,
                    });
                    MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_SendInstanceZoneInfo, GameMsgType.MSG_S2C_SendInstanceZoneInfoFail);
                }

            }
        }
    }

    /// <summary>
    /// Any zone stage info completes the choose-level guide step.
    /// </summary>
    private void OnGetZoneStageInfo(GameMsgBase msg)
    {
        if (m_LanternGuideMgr != null)
        {
            m_LanternGuideMgr.FinishedGuide(LanternGuideSmallStep.SingleChooseLv);
        }
    }

    /// <summary>
    /// Handles "LanternGuide_QuitStoryUI" and shows the current guide again after CheckStory paused
    /// it.
    /// </summary>
    private void OnContinueGuide()
    {
        if (m_LanternGuideMgr != null)
        {
            // 引导强制开始
            m_LanternGuideMgr.ShowCurrentGuide();
        }
    }

    /// <summary>
    /// Resets chat to its button state and moves the info bar back to centre; the chat stays hidden
    /// until ShowSection.
    /// </summary>
    private void InitChatUI()
    {
        if (this.m_ChatUI_HSCtrl != null)
        {
            m_ChatUI_HSCtrl.SetBelongUI(false, EChatWindowState.Button, UIID);
            m_ChatUI_HSCtrl.Init();
        }

        this.OnInfoBarMove(false);
        UIUtils.SetActive<ChatUI_HSCtrl>(this.m_ChatUI_HSCtrl, false);
    }

    /// <summary>
    /// 灯神提示条移动
    /// </summary>
    private void OnInfoBarMove(bool toRight)
    {
        if (m_LanternInfoBar != null)
        {
            List<ParticleSystem> needPlayParticle = new List<ParticleSystem>();
            for (int i = 0; i < m_Particles.Length; i++)
            {
                if (m_Particles[i] != null && m_Particles[i].gameObject.activeSelf)
                {
                    needPlayParticle.Add(m_Particles[i]);
                    m_Particles[i].gameObject.SetActive(false);
                    m_Particles[i].Clear(true);
                }
            }
            m_LanternInfoBar.localPosition = toRight ? m_BarRightPos : m_BarCenterPos;
            for (int i = 0; i < needPlayParticle.Count; i++)
            {
                needPlayParticle[i].gameObject.SetActive(true);
            }
        }
    }

    #endregion
   
}
