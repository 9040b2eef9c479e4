/*
 * Drives a window of six tabs: push functions, daily quests, side quests, activity quests, the
 * clothes house and comeback. Each tab is an OverlappedGrid under its own page object, and at most
 * one page is active. Showing the window asks the server for the comeback day and turns the
 * caller's ExData into a starting tab. InitUI then registers data-change callbacks, opens a tab
 * and refreshes the red dots, and hiding undoes this and clears item data. m_CurPageType tracks
 * the open tab so a switch clears the old tab's items, and m_CurPage keeps the grid page across
 * server-driven rebuilds. Server handlers added in Start refresh grids, open other windows or show
 * the reward window with the param stored by the latest reward request; tab clicks also advance
 * unfinished guide steps, and items can be previewed on a full-screen player.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.LoveFund;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.MagicArray;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Logic.ObjectPosition;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Logic.Reward;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Activity;
using LoveDance.Client.Network.MiShu;
using LoveDance.Client.Network.Medal;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MsgType = LoveDance.Client.Network.GameMsgType;

/// <summary>
/// 秘书界面控制器
/// </summary>
public class MiShuUI_Control : UIMenuWnd, IUpdatePageHandler
{
    #region 游戏控件属性

    /// <summary>
    /// Root objects of the six tabs; OnShowWnd puts them in m_PageObjList, and SetGameObjActive
    /// turns on at most one of them.
    /// </summary>
    [SerializeField]
    private GameObject m_PushFuncObj;           //押金推广组ui
    [SerializeField]
    private GameObject m_DailyQuestObj;         //每日任务组ui
    [SerializeField]
    private GameObject m_SideQuestObj;          //支线任务组ui
    [SerializeField]
    private GameObject m_ActivityQuestObj;      //活动任务组ui
    [SerializeField]
    private GameObject m_ClothHouseObj;         //新衣橱     
    [SerializeField]
    private GameObject m_ComebackObj;           //收费回归
    /// <summary>
    /// Each grid is filled by RefreshGrid with this window passed twice; the Clear*Data methods
    /// walk the grid's cached item views through Unit.ItemMgr.ItemCache.
    /// </summary>
    [SerializeField]
    private OverlappedGrid m_PushFuncOverlapped; //押金推广overlap模块
    [SerializeField]
    private OverlappedGrid m_DailyQusetOverlapped; //每日任务overlap模块
    [SerializeField]
    private OverlappedGrid m_SideQuestOverlapped;  //支线任务overlap模块
    [SerializeField]
    private OverlappedGrid m_ActivityQuestOverlapped;//活动任务overlap模块
    [SerializeField]
    private OverlappedGrid m_ClothHouseOverlapped; //衣橱
    [SerializeField]
    private OverlappedGrid m_ComebackOverlapped;    //收费回归
    [SerializeField]
    private ActivenessUI_Controller m_ActivenessCtrl;//活跃度控制器
    /// <summary>
    /// Tab toggles; each OnClick* method sets CheckedInstantly on its own toggle, and
    /// OnGetPlayerReturnRewardDay also shows or hides m_ComebackExtern.
    /// </summary>
    [SerializeField]
    private UICheckboxExtern m_PushFuncExtern;       //押金推广按钮
    [SerializeField]
    private UICheckboxExtern m_DailyQuestExtern;     //每日任务按钮
    [SerializeField]
    private UICheckboxExtern m_SideQuestExtren;      //支线任务按钮
    [SerializeField]
    private UICheckboxExtern m_ActivityQuestExtren;  //活动任务按钮
    [SerializeField]
    private UICheckboxExtern m_ClothHouseExtern;     //新衣橱
    [SerializeField]
    private UICheckboxExtern m_ComebackExtern;       //收费回归
    [SerializeField]
    private NewGuideMgr m_NewGuideMgr;//新手引导管理器
    /// <summary>
    /// Only side quests (EQuestType.NORMAL) use this filter; GetCurTaskListBySelector reads its
    /// CurIndex as an EKindType, and InitUI resets it to None each time.
    /// </summary>
    [SerializeField]
    private PopListPanel m_branchSelector;//支线任务筛选器
    /// <summary>
    /// Red dots, set by the Refresh*Point methods from flags and counts in PushFuncData, QuestData
    /// and ComebackData.
    /// </summary>
    [SerializeField]
    private GameObject m_DailyPointSprite;//每日任务提示小红点
    [SerializeField]
    private GameObject m_SidePointSprite;//支线任务提示小红点
    [SerializeField]
    private GameObject m_ActivityPointSprite;//活动任务提示小红点
    [SerializeField]
    private GameObject m_PushPointSprite;//押金推广提示小红点
    [SerializeField]
    private GameObject m_ClothHousePointSprite;//新衣橱提示小红点
    [SerializeField]
    private GameObject m_ComebackPointSprite;//收费回归提示小红点

    [SerializeField]
    private Transform m_TL;                            //预览显示区域的左上角,local
    [SerializeField]
    private Transform m_BR;                            //预览显示区域的右下角,local
    /// <summary>
    /// Loads items onto the preview player in OnClickPreview and unloads it in UnloadPreview; when
    /// null, both steps are skipped.
    /// </summary>
    [SerializeField]
    private PlayerLoaderHelper m_PreviewCtrl;			//预览列表模块
    /// <summary>
    /// Full-screen stage, initialised on each show; when null, a preview only creates the player
    /// and LoadHandBookAnimation ends at once.
    /// </summary>
    [SerializeField]
    private FullScreen_FullShowPlayer m_FullShow;		//全屏展示演员	
    [SerializeField]
    private Transform m_PhotoCaptureDock;				//拍照模块

    public Transform TL
    {
        get
        {
            return m_TL;
        }
    }

    public Transform BR
    {
        get
        {
            return m_BR;
        }
    }

    /// <summary>
    /// The reward entry last passed to SetButtonState; only one is tracked, and the previous one is
    /// switched off when a different one replaces it.
    /// </summary>
    private RewardItemCache m_rewardItemCache;


    #endregion

    #region 游戏数据属性

    /// <summary>
    /// Open tab; it is reset to None by InitUI and ClearData, so the next OnClick* call always
    /// rebuilds its grid because None matches no tab.
    /// </summary>
    private MiShuType m_CurPageType;  //当前界面
    /// <summary>
    /// Page index last reported through OnUpdatePage; it is passed to ShowPage after a
    /// server-driven rebuild so the list stays on the page being viewed.
    /// </summary>
    private int m_CurPage = 0;                  //当前滑动界面
    /// <summary>
    /// Preview player, created on first preview by CreatePlayer and reused by later previews.
    /// </summary>
    private PlayerBase m_Player = null;         //创建的控制层角色
    /// <summary>
    /// Set through MusicListClicked; OnGetMusiclistOpenState acts on a reply only while this is
    /// true, and clears it on every reply.
    /// </summary>
    private bool m_MusicListClicked = false;
    /// <summary>
    /// Built in OnShowWnd; before the first show it is null and SetGameObjActive does nothing.
    /// </summary>
    private List<GameObject> m_PageObjList = null;     //子页面列表

    //收费回归
    private bool m_IsComeback = false;                              //是否回归了
    /// <summary>
    /// Reward window param from the latest RequestGetReward or RequestGetSignInReward; the success
    /// handlers show it, so a second request before the first reply replaces the param the first
    /// reply will show.
    /// </summary>
    private RewardWithVipWndParam m_CurParam = new RewardWithVipWndParam(null, null, 0);

    //勋章回调
    private Dictionary<int, Callback<MedalInfo>> m_MedalCallBackDic = new Dictionary<int, Callback<MedalInfo>>();          //勋章回调字典	
    /// <summary>
    /// Callbacks keyed by medal ID, filled by callers through this property; OnRefreshMedal runs
    /// the entry for each matching MedalInfo, and ClearData empties it on hide.
    /// </summary>
    public Dictionary<int, Callback<MedalInfo>> MedalCallBackDic
    {
        get { return m_MedalCallBackDic; }
    }

    /// <summary>
    /// Position that CreatePlayer registers for the preview player; UnloadPreview hands it back to
    /// ObjectPositionData.UnRegistModelPosition.
    /// </summary>
    private Vector3 m_PostionCache = Vector3.zero;

    #endregion

    #region 游戏流程 

    public override UIFlag UIID
    {
        get { return UIFlag.ui_mishu; }
    }

    /// <summary>
    /// Sends the return-day request before anything else, so that OnGetPlayerReturnRewardDay can
    /// show or hide the comeback tab. It then builds the page list and opens the starting tab.
    /// </summary>
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        //请求数据
        GameMsg_C2S_GetPlayerReturnRewardDay msgGetPlayerReturnRewardDay = new GameMsg_C2S_GetPlayerReturnRewardDay();
        NetworkMgr.SendMsg(msgGetPlayerReturnRewardDay);

        // When ExData is set it must be a boxed int, because it is unboxed as int before being
        // narrowed to byte; a missing ExData gives the MishuType whose value is 0.
        MishuType type = (MishuType)((byte)(null != wndData.ExData ? (byte)(int)wndData.ExData : 0));
        // Rebuilt on each show; SetGameObjActive compares entries by reference, so the order does
        // not affect which page is shown.
        m_PageObjList = new List<GameObject>() { m_PushFuncObj, m_DailyQuestObj, m_SideQuestObj, m_ActivityQuestObj, m_ClothHouseObj, m_ComebackObj };
        InitUI(type);
        if (m_FullShow != null)
        {
            m_FullShow.Init();
        }
    }

    /// <summary>
    /// Passes NONE, so InitUI picks the tab from the guide state alone and otherwise falls back to
    /// the activity tab.
    /// </summary>
    public override void OnRefreshWnd()
    {
        InitUI(MishuType.NONE);
        base.OnRefreshWnd();
    }

    /// <summary>
    /// Removes the same three handler pairs that InitUI registers, unloads the preview, clears the
    /// open tab's item data and the medal callbacks, and drops the tracked reward entry.
    /// </summary>
    public override void OnHideWnd()
    {
        PushFuncData.UnRegisterOnNewPush(RefreshPushPoint);
        QuestData.UnRegisterOnChangeReward(RefreshQuestPoint);
        PushFuncData.UnRegisterOnNewPush(RefreshQuestPoint);
        UnloadPreview();
        ClearData();
        ClearRewardItemCache();
        base.OnHideWnd();
    }
    /// <summary>
    /// 领取秘书任务奖励
    /// </summary>
    /// <param name="nCurMissionID"></param>
    public void RequestGetReward(ushort nCurMissionID, RewardWithVipWndParam curReward)
    {
        // Stored before sending so that OnGetQuestRewardResult can show this param when the result
        // arrives.
        m_CurParam = curReward;
        GameMsg_C2S_GetReward msgGetReward = new GameMsg_C2S_GetReward();
        msgGetReward.m_nQuestID = nCurMissionID;
        NetworkMgr.SendMsg(msgGetReward);
    }

    /// <summary>
    /// 领取收费回归奖励
    /// </summary>
    /// <param name="days"></param>
    public void RequestGetSignInReward(int days, RewardWithVipWndParam curReward)
    {
        // Stored before sending so that OnGetPlayerReturnRewardRes can show this param when the
        // claim succeeds.
        m_CurParam = curReward;
        GameMsg_C2S_GetPlayerReturnReward msgGetPlayerReturnReward = new GameMsg_C2S_GetPlayerReturnReward();
        msgGetPlayerReturnReward.m_nDays = days;
        NetworkMgr.SendMsg(msgGetPlayerReturnReward);
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }

    /// <summary>
    /// The guide listeners added here are removed in OnDisable with the same delegates and message
    /// names; the two methods must stay paired so that handlers never pile up.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        if (m_NewGuideMgr != null)
        {
            m_NewGuideMgr.AddHideGuideDialogListener();
        }
        //新手引导监听
        Messenger.AddListener("NewGuide_ShowGuideArrow", ShowNewGuide);
        Messenger.AddListener("NewGudie_FullScreenClickEvent", FullScreenBlockEvent);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        if (m_NewGuideMgr != null)
        {
            m_NewGuideMgr.RemoveHideGuideDialogListener();
        }
        //新手引导监听
        Messenger.RemoveListener("NewGuide_ShowGuideArrow", ShowNewGuide);
        Messenger.RemoveListener("NewGudie_FullScreenClickEvent", FullScreenBlockEvent);
    }

    /// <summary>
    /// Registers the server-reply handlers once, when the component starts; accept results, state
    /// changes and new quests all share OnUpdateQuestItem.
    /// </summary>
    private void Start()
    {
        //消息处理
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PushNewFunction, RefreshPushFuncItems);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AcceptQuestResult, OnUpdateQuestItem);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_QuestStateChanged, OnUpdateQuestItem);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_PushNewQuest, OnUpdateQuestItem);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestRewardResult, OnGetQuestRewardResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCatTreasureInfoSuc, OpenCatTreasureUI);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, OnSyncMagicArrayConfig);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetQuestStateRes, OnRefreshBtnState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GET_MEDALINFO, OnRefreshMedal);
        // A music info change closes this window whether it succeeds or fails.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeMusicInfoSuc, OnCloseThisUI);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeMusicInfoFail, OnCloseThisUI);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GuideStepRes, OnGetGuideStep);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetHomeInfoRes, OnGetHomeInfoRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_InvestorReceiveStateResult, UpdateReceiveState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MusicList_QueryOpen, OnGetMusiclistOpenState);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetPlayerReturnRewardDay, OnGetPlayerReturnRewardDay);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetPlayerReturnRewardRes, OnGetPlayerReturnRewardRes);
    }
    /// <summary>
    /// 初始化界面
    /// </summary>
    /// <param name="type"></param>
    private void InitUI(MishuType type)
    {
        //重置任务类型筛选器
        SetTaskCurIndex(EQuestType.NORMAL, EKindType.None);

        // RefreshQuestPoint listens both to new pushes and to reward changes, because either can
        // change the quest dots; OnHideWnd unregisters these same three pairs.
        PushFuncData.RegisterOnNewPush(RefreshPushPoint);
        QuestData.RegisterOnChangeReward(RefreshQuestPoint);
        PushFuncData.RegisterOnNewPush(RefreshQuestPoint);
        // Hides all pages and clears the old tab's items, then resets m_CurPageType to None. This
        // way the OnClick* call below always rebuilds its grid, even if that tab was already open.
        SetGameObjActive(null);
        ClearDataByType(m_CurPageType);
        m_CurPageType = MiShuType.None;

        // Priority order: an unfinished Mishu guide or EVERYDAY opens daily quests, then
        // CLOTHHOUSE, then an unfinished TheGuideEnds guide opens push functions, then NORMAL
        // opens side quests and COMEBACK opens comeback. Anything else, NONE included, opens
        // activity quests. Because && binds tighter than ||, the guide check forms one operand.
        if (!NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == NewGuideStep.Mishu || type == MishuType.EVERYDAY)
        {
            OnClickDailyQuest();
        }
        else if (type == MishuType.CLOTHHOUSE)
        {
            OnClickClothHouse();
        }
        else if (!NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == NewGuideStep.TheGuideEnds)
        {
            OnClickPushFunc();
        }
        else if (type == MishuType.NORMAL)
        {
            OnClickSideQuest();
        }
        else if (type == MishuType.COMEBACK)
        {
            OnClickComeback();
        }
        else
        {
            OnClickActivityQuest();
        }
        // The dots are refreshed after the tab click, because the click handlers clear the
        // new-push flags that these dots read.
        ShowNewGuide();
        RefreshQuestPoint();
        RefreshPushPoint();
        RefreshClothHousePoint();
        RefreshComebackPoint();
    }
    /// <summary>
    /// Activates only the list entry that equals pageObj and deactivates every other entry; passing
    /// null hides all pages.
    /// </summary>
    private void SetGameObjActive(GameObject pageObj)
    {
        GameObject tempGameObj = null;
        for (int i = 0, count = m_PageObjList != null ? m_PageObjList.Count : 0; i < count; ++i)
        {
            tempGameObj = m_PageObjList[i];
            if (tempGameObj != null && tempGameObj == pageObj)
            {
                UIUtils.SetActive(tempGameObj, true);
            }
            else
            {
                UIUtils.SetActive(tempGameObj, false);
            }
        }
    }
    /// <summary>
    /// A return time of 0 hides the comeback toggle, unless an earlier positive reply set
    /// m_IsComeback; then a tip is shown, and confirming it closes the window. A positive time sets
    /// the flag, shows the toggle and rebuilds the comeback grid if that tab is open. A negative
    /// time changes nothing.
    /// </summary>
    private void OnGetPlayerReturnRewardDay(GameMsgBase msg)
    {
        GameMsg_S2C_GetPlayerReturnRewardDay msg_S2C = msg as GameMsg_S2C_GetPlayerReturnRewardDay;
        if (msg_S2C != null)
        {
            if (msg_S2C.m_nReturnTime == 0)
            {
                if (m_IsComeback)
                {
                    TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("ComebackEventOver"),
                        () =>
                        {
                            //关闭当前界面
                            UIMgr.CloseUI(this);
                        });
                    // Reset here, so a later zero reply only hides the toggle instead of showing
                    // the tip again.
                    m_IsComeback = false;
                }
                else
                {
                    UIUtils.SetActive<UICheckboxExtern>(m_ComebackExtern, false);
                }
            }
            else if (msg_S2C.m_nReturnTime > 0)
            {
                m_IsComeback = true;
                UIUtils.SetActive<UICheckboxExtern>(m_ComebackExtern, true);
                if (m_CurPageType == MiShuType.Comeback)
                {
                    RefreshComebackGrid();
                }
            }
        }
    }
    /// <summary>
    /// 刷新押金推广小红点
    /// </summary>
    private void RefreshPushPoint()
    {
        UIUtils.SetActive(m_PushPointSprite, PushFuncData.HasNewPush);
    }

    /// <summary>
    /// 刷新新衣橱小红点
    /// </summary>
    private void RefreshClothHousePoint()
    {
        // FirstIn is cleared by OnClickClothHouse, so this dot shows until the clothes tab is
        // opened.
        UIUtils.SetActive(m_ClothHousePointSprite, PushFuncData.FirstIn);
    }
    /// <summary>
    /// 刷新收费回归小红点
    /// </summary>
    private void RefreshComebackPoint()
    {
        UIUtils.SetActive(m_ComebackPointSprite, ComebackData.m_bNeedSign);
    }
    /// <summary>
    /// 刷新每日任务，支线任务，活动任务小红点
    /// </summary>
    private void RefreshQuestPoint()
    {
        // Each quest dot shows when its tab has a new push or a reward count above 0; for example,
        // a DailyRewardCount of 2 with no new push still shows the daily dot.
        bool state = QuestData.HasNewDailyPush || QuestData.DailyRewardCount > 0;
        UIUtils.SetActive(m_DailyPointSprite, state);

        bool sideState = QuestData.HasNewSidePush || QuestData.SideRewardCount > 0;
        UIUtils.SetActive(m_SidePointSprite, sideState);

        bool activStat = QuestData.HasNewActivityPush || QuestData.ActivityRewardCount > 0;
        UIUtils.SetActive(m_ActivityPointSprite, activStat);
    }

    /// <summary>
    /// 切换支线任务类型子选项
    /// </summary>
    /// <param name="index"></param>
    void OnChangeBranchTaskType(object index)
    {
        // Rebuilds the side grid from the selector's current CurIndex, which
        // GetCurTaskListBySelector reads.
        m_SideQuestOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.NORMAL), this, this);
    }

    /// <summary>
    /// 请求活跃度数据
    /// </summary>
    private void RequestActiveness()
    {
        GameMsg_C2S_GetActivenessData msgGetActivenessData = new GameMsg_C2S_GetActivenessData();
        NetworkMgr.SendMsg(msgGetActivenessData);
        // The wait is keyed to MSG_S2C_GetActivenessDataRes, the reply type this request expects.
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_GetActivenessDataRes);
    }

    /// <summary>
    /// 点击押金推广
    /// </summary>
    private void OnClickPushFunc()
    {
        // The new page is shown and filled before the previous tab is cleared, and m_CurPageType
        // is updated last because ClearDataByType needs the old value; the grid is rebuilt only
        // when switching in.
        if (m_CurPageType != MiShuType.PushFunc)
        {
            SetGameObjActive(m_PushFuncObj);
            RefreshPushFuncGrid();
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.PushFunc;
        }
        if (m_PushFuncExtern != null)
        {
            m_PushFuncExtern.CheckedInstantly = true;
        }

        // While the Mishu guide is unfinished, opening this tab completes step 9 and shows the
        // next guide; the daily and side tabs complete steps 5 and 7 in the same way.
        if (IsNotCompleteMiShu())
        {
            //点击了押金推广按钮
            FinishGuideStep(NewGuideStep.Mishu, 9);

            //隐藏上一步，显示以下一步
            ShowNewGuide();
        }
        // Completes step 1 of TheGuideEnds; step 3 is completed in FullScreenBlockEvent.
        if (IsNotCompleteEndGuide())
        {
            //显示进入活动新手引导
            FinishGuideStep(NewGuideStep.TheGuideEnds, 1);

            ShowNewGuide();
        }

        // Clearing the flag turns off the push dot the next time RefreshPushPoint runs, for
        // example in InitUI right after this click.
        PushFuncData.HasNewPush = false;
    }

    /// <summary>
    /// 点击衣橱
    /// </summary>
    private void OnClickClothHouse()
    {
        if (m_CurPageType != MiShuType.ClothHouse)
        {
            SetGameObjActive(m_ClothHouseObj);
            RefreshClothHouseGrid();
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.ClothHouse;
        }
        if (m_ClothHouseExtern != null)
        {
            m_ClothHouseExtern.CheckedInstantly = true;
        }

        //点击衣橱按钮取消小红点
        if (PushFuncData.FirstIn)
        {
            // Cleared on the first visit and the dot refreshed at once, so later visits skip both
            // steps.
            PushFuncData.FirstIn = false;
            RefreshClothHousePoint();
        }
    }

    /// <summary>
    /// 点击每日任务
    /// </summary>
    private void OnClickDailyQuest()
    {
        // Activeness data is requested on every click, even when this tab is already open, while
        // InitActivenessUI runs only when switching in.
        RequestActiveness();
        if (m_CurPageType != MiShuType.DailyQuset)
        {
            SetGameObjActive(m_DailyQuestObj);
            RefreshDailyGrid();
            if (m_ActivenessCtrl != null)
            {
                m_ActivenessCtrl.InitActivenessUI();
            }
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.DailyQuset;
        }
        if (m_DailyQuestExtern != null)
        {
            m_DailyQuestExtern.CheckedInstantly = true;
        }

        if (IsNotCompleteMiShu())
        {
            //秘书界面的每日任务取任务
            FinishGuideStep(NewGuideStep.Mishu, 5);
            ShowNewGuide();
        }
        QuestData.HasNewDailyPush = false;
    }

    /// <summary>
    /// 点击支线任务
    /// </summary>
    private void OnClickSideQuest()
    {
        if (m_CurPageType != MiShuType.SideQuest)
        {
            SetGameObjActive(m_SideQuestObj);
            RefreshSideGrid();
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.SideQuest;
        }
        if (m_SideQuestExtren != null)
        {
            m_SideQuestExtren.CheckedInstantly = true;
        }

        if (IsNotCompleteMiShu())
        {
            //秘书界面的支线任务个数为0
            FinishGuideStep(NewGuideStep.Mishu, 7);
            ShowNewGuide();
        }

        QuestData.HasNewSidePush = false;
    }

    /// <summary>
    /// 点击活动任务
    /// </summary>
    private void OnClickActivityQuest()
    {
        if (m_CurPageType != MiShuType.ActivityQuest)
        {
            SetGameObjActive(m_ActivityQuestObj);
            RefreshActivityGrid();
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.ActivityQuest;
        }
        if (m_ActivityQuestExtren != null)
        {
            m_ActivityQuestExtren.CheckedInstantly = true;
        }

        // Clearing the flag alone does not hide the activity dot; the dot hides when
        // RefreshQuestPoint next runs and ActivityRewardCount is 0.
        QuestData.HasNewActivityPush = false;
    }

    /// <summary>
    /// 点击收费回归
    /// </summary>
    private void OnClickComeback()
    {
        // Clears no new-push flag; the dot is refreshed straight from ComebackData.m_bNeedSign.
        if (m_CurPageType != MiShuType.Comeback)
        {
            SetGameObjActive(m_ComebackObj);
            RefreshComebackGrid();
            ClearDataByType(m_CurPageType);
            m_CurPageType = MiShuType.Comeback;
        }
        if (m_ComebackExtern != null)
        {
            m_ComebackExtern.CheckedInstantly = true;
        }

        //刷新收费回归小红点
        RefreshComebackPoint();
    }

    /// <summary>
    /// 清除当前界面和子版块的数据
    /// </summary>
    private void ClearData()
    {
        // Medal callbacks are dropped on hide, so callers must register them again after the next
        // show.
        m_MedalCallBackDic.Clear();
        ClearDataByType(m_CurPageType);
        m_CurPageType = MiShuType.None;
    }
    /// <summary>
    /// 清除指定子版块的数据
    /// </summary>
    /// <param name="type"></param>
    private void ClearDataByType(MiShuType type)
    {
        // None and any value not listed fall to default and clear nothing; clearing the daily tab
        // also resets the activeness controller.
        switch (type)
        {
            case MiShuType.PushFunc:
                ClearPushFuncData();
                break;
            case MiShuType.DailyQuset:
                ClearDailyItemData();
                if (m_ActivenessCtrl != null)
                {
                    m_ActivenessCtrl.ClearActiveness();
                }
                break;
            case MiShuType.SideQuest:
                ClearSideItemData();
                break;
            case MiShuType.ActivityQuest:
                ClearActivityItemData();
                break;
            case MiShuType.ClothHouse:
                ClearClothHouseItemData();
                break;
            case MiShuType.Comeback:
                ClearComebackItemData();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 刷新押金推广子表项
    /// </summary>
    private void RefreshPushFuncGrid()
    {
        // A grid is left as it is when its data list is null; the comeback grid below is filled
        // without that check.
        if (m_PushFuncOverlapped != null && PushFuncData.CurFuncList != null)
        {
            m_PushFuncOverlapped.RefreshGrid(PushFuncData.CurFuncList, this, this);
        }
    }

    /// <summary>
    /// 刷新衣橱子表项
    /// </summary>
    private void RefreshClothHouseGrid()
    {
        if (m_ClothHouseOverlapped != null && ClothHouseDataMgr.ClothHouseList != null)
        {
            m_ClothHouseOverlapped.RefreshGrid(ClothHouseDataMgr.ClothHouseList, this, this);
        }
    }

    /// <summary>
    /// 刷新收费回归子表项
    /// </summary>
    private void RefreshComebackGrid()
    {
        if (m_ComebackOverlapped != null)
        {
            m_ComebackOverlapped.RefreshGrid(ComebackData.m_ComebackInfoList, this, this);
        }
    }

    /// <summary>
    /// 更新押金推广子项
    /// </summary>
    /// <param name="msgBase"></param>
    private void RefreshPushFuncItems(GameMsgBase msgBase)
    {
        // Acts only while the push page is active. The page is read into a local before the
        // rebuild and restored with ShowPage afterwards, keeping the player on the page they were
        // viewing.
        if (m_PushFuncObj.activeSelf && m_PushFuncOverlapped != null)
        {
            int nCurPage = m_CurPage;
            m_PushFuncOverlapped.RefreshGrid(PushFuncData.CurFuncList, this, this);
            m_PushFuncOverlapped.ShowPage(nCurPage);
        }
    }

    private void OnGetGuideStep(GameMsgBase Msg)
    {
        // Only during an unfinished TheGuideEnds guide does a guide-step reply rebuild the push
        // grid; unlike RefreshPushFuncItems, it does not restore the page.
        if (!NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == NewGuideStep.TheGuideEnds)
        {
            if (m_PushFuncOverlapped != null && PushFuncData.CurFuncList != null)
            {
                //显示引导刷新滑动条
                m_PushFuncOverlapped.RefreshGrid(PushFuncData.CurFuncList, this, this);
            }
        }
    }

    /// <summary>
    /// 更新任务子项
    /// </summary>
    /// <param name="msgBase"></param>
    private void OnUpdateQuestItem(GameMsgBase msgBase)
    {
        // Rebuilds whichever quest tab is open; the other tabs ignore quest updates.
        RefreshCurGridByPage();
    }

    /// <summary>
    /// 领取任务奖励返回
    /// </summary>
    /// <param name="msgBase"></param>
    private void OnGetQuestRewardResult(GameMsgBase msgBase)
    {
        // On result 0 the open grid is rebuilt and the stored m_CurParam is shown in the reward
        // window; any other result shows an error tip. Afterwards, even for a reply of another
        // type, the state of every quest in QuestData is requested, and OnRefreshBtnState applies
        // it.
        GameMsg_S2C_GetQuestRewardResult msg = msgBase as GameMsg_S2C_GetQuestRewardResult;
        if (msg != null)
        {
            if (msg.m_nResult == 0)
            {
                RefreshCurGridByPage();
                //显示奖励界面
                UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, m_CurParam);
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Quest_HaveRewardError"), null);
            }
        }
        //刷新任务状态
        List<ushort> tasklist = new List<ushort>();
        // GetQuests fills the list by ref, and all its IDs go into one state request.
        QuestData.GetQuests(ref tasklist);
        GameMsg_C2S_GetQuestState msg1 = new GameMsg_C2S_GetQuestState();
        msg1.m_QuestIDList.AddRange(tasklist);
        NetworkMgr.SendMsg(msg1);
        MsgWaitMgr.StartWaiting((GameMsgType)MsgType.MSG_S2C_GetQuestStateRes);
    }
    /// <summary>
    /// 收到猫的宝藏信息返回
    /// 打开猫的宝藏界面
    /// </summary>
    /// <param name="msg"></param>
    private void OpenCatTreasureUI(GameMsgBase msg)
    {
        // Opens the cat treasure window on every successful info reply, naming ui_mishu in the
        // call.
        UIMgr.ShowUISync(UIFlag.ui_cattreasure, UIFlag.ui_mishu, null, UIFlag.ui_mishu);
    }
    /// <summary>
    /// 收到魔法阵配置
    /// 打开魔法阵界面
    /// </summary>
    /// <param name="msg"></param>
    private void OnSyncMagicArrayConfig(GameMsgBase msg)
    {
        // Opens the magic array window only when MagicArrayData.IsOpen is set; otherwise a
        // not-open tip is shown through TipsBoxControl.
        if (MagicArrayData.IsOpen)
        {
            UIMgr.ShowUISync(UIFlag.ui_magicarray, UIFlag.ui_mishu, null, UIFlag.ui_mishu);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("MagicArray_NotOpen"), null);
        }
    }
    /// <summary>
    /// 任务状态获取后,刷新对应按钮的状态
    /// </summary>
    /// <param name="msg"></param>
    private void OnRefreshBtnState(GameMsgBase msg)
    {
        // Only the three quest tabs react, by calling RefreshState on the open grid instead of
        // RefreshGrid; the other tabs ignore the reply.
        if (m_CurPageType == MiShuType.DailyQuset)
        {
            RefreshDailyItems();
        }
        else if (m_CurPageType == MiShuType.SideQuest)
        {
            RefreshSideItems();
        }
        else if (m_CurPageType == MiShuType.ActivityQuest)
        {
            RefreshActivityItems();
        }
    }
    /// <summary>
    /// 刷新收费回归签到勋章
    /// </summary>
    private void OnRefreshMedal(GameMsgBase msg)
    {
        GameMsg_S2C_GetMedalInfo msg_S2C = msg as GameMsg_S2C_GetMedalInfo;
        if (msg_S2C != null)
        {
            int id = 0;
            MedalInfo medalInfo = null;
            // Each medal in the reply is matched by m_nID; null entries and IDs without a callback
            // are skipped, and a callback runs once per matching entry.
            for (int i = 0; i < msg_S2C.m_listInfos.Count; i++)
            {
                medalInfo = msg_S2C.m_listInfos[i];
                if (medalInfo == null)
                {
                    continue;
                }
                id = medalInfo.m_nID;
                if (m_MedalCallBackDic.ContainsKey(id))
                {
                    var curCallBack = m_MedalCallBackDic[id];
                    curCallBack(medalInfo);
                }
            }
        }
    }

    /// <summary>
    /// 关闭界面事件处理
    /// </summary>
    /// <param name="msg"></param>
    private void OnCloseThisUI(GameMsgBase msg)
    {
        // Closes through the same path as the close button.
        OnClickClose();
    }

    /// <summary>
    /// 获取当前任务列表
    /// </summary>
    /// <param name="taskType"></param>
    /// <returns></returns>
    List<ushort> GetCurTaskListBySelector(EQuestType taskType)
    {
        // Reads the filter index (0 for non-side types), casts it through byte to EKindType and
        // asks QuestData for that kind. If the result is null or empty, the filter resets to None
        // and the unfiltered list is used; a side filter on a kind with no quests falls back to
        // all side quests. The result is never null.
        int curIndex = GetTaskCurIndex(taskType);
        List<ushort> taskList = QuestData.GetQuestListByType(taskType, (EKindType)(byte)curIndex);
        if (taskList == null || taskList.Count == 0)
        {
            SetTaskCurIndex(taskType, EKindType.None);
            taskList = QuestData.GetQuestListByType(taskType, EKindType.None);
        }

        if (taskList == null)
        {
            taskList = new List<ushort>();
        }
        return taskList;
    }

    /// <summary>
    /// 获取当前任务类型筛选器的下标
    /// </summary>
    /// <param name="taskType"></param>
    /// <returns></returns>
    int GetTaskCurIndex(EQuestType taskType)
    {
        // Only side quests use the selector; every other type, and a missing selector, gives index
        // 0.
        int curIndex = 0;
        if (taskType == EQuestType.NORMAL
            && null != m_branchSelector)
        {
            curIndex = m_branchSelector.CurIndex;
        }
        return curIndex;
    }

    /// <summary>
    /// 设置任务类型
    /// </summary>
    /// <param name="taskType"></param>
    /// <param name="t"></param>
    void SetTaskCurIndex(EQuestType taskType, EKindType t)
    {
        if (taskType == EQuestType.NORMAL
            && null != m_branchSelector)
        {
            // The index is stored as the kind's byte value, matching the byte cast in
            // GetCurTaskListBySelector, and the options are reloaded from QuestData on each call.
            m_branchSelector.CurIndex = (byte)t;
            m_branchSelector.OptionDic = QuestData.GetTaskOptionsStrList(EQuestType.NORMAL);
        }
    }

    /// <summary>
    /// 根据当前页刷新对应页界面
    /// </summary>
    void RefreshCurGridByPage()
    {
        // Each branch rebuilds only when its page is active, its grid exists and its QuestData
        // list is not null, then restores the saved page; the grid itself is filled from
        // GetCurTaskListBySelector, not from that list.
        int curPage = m_CurPage;
        if (m_CurPageType == MiShuType.DailyQuset)
        {
            if (m_DailyQuestObj.activeSelf
                && m_DailyQusetOverlapped != null
                && QuestData.DailyQuestList != null)
            {
                m_DailyQusetOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.EVERYDAY), this, this);
                m_DailyQusetOverlapped.ShowPage(curPage);
            }
        }
        else if (m_CurPageType == MiShuType.SideQuest)
        {
            if (m_SideQuestObj.activeSelf
                && m_SideQuestOverlapped != null
                && QuestData.SideQuestList != null)
            {
                m_SideQuestOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.NORMAL), this, this);
                m_SideQuestOverlapped.ShowPage(curPage);
            }
        }
        else if (m_CurPageType == MiShuType.ActivityQuest)
        {
            if (m_ActivityQuestObj.activeSelf
                && m_ActivityQuestOverlapped != null
                && QuestData.ActivityQuestList != null)
            {
                m_ActivityQuestOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.ACTIVITY), this, this);
                m_ActivityQuestOverlapped.ShowPage(curPage);
            }
        }
    }
    /// <summary>
    /// 刷新每日任务列表
    /// </summary>
    void RefreshDailyGrid()
    {
        if (m_DailyQusetOverlapped != null && QuestData.DailyQuestList != null)
        {
            m_DailyQusetOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.EVERYDAY), this, this);
        }
    }
    /// <summary>
    /// 刷新每日任务子表项状态
    /// </summary>
    void RefreshDailyItems()
    {
        if (m_DailyQusetOverlapped != null)
        {
            m_DailyQusetOverlapped.RefreshState();
        }
    }
    /// <summary>
    /// 刷新支线任务列表
    /// </summary>
    void RefreshSideGrid()
    {
        if (m_SideQuestOverlapped != null && QuestData.SideQuestList != null)
        {
            m_SideQuestOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.NORMAL), this, this);
        }
    }
    /// <summary>
    /// 刷新支线任务子表项
    /// </summary>
    void RefreshSideItems()
    {
        if (m_SideQuestOverlapped != null)
        {
            m_SideQuestOverlapped.RefreshState();
        }
    }
    /// <summary>
    /// 刷新活动任务列表
    /// </summary>
    void RefreshActivityGrid()
    {
        if (m_ActivityQuestOverlapped != null && QuestData.ActivityQuestList != null)
        {
            m_ActivityQuestOverlapped.RefreshGrid(GetCurTaskListBySelector(EQuestType.ACTIVITY), this, this);
        }
    }
    /// <summary>
    /// 刷新活动任务子表项
    /// </summary>
    void RefreshActivityItems()
    {
        if (m_ActivityQuestOverlapped != null)
        {
            m_ActivityQuestOverlapped.RefreshState();
        }
    }

    /// <summary>
    /// 清除押金推广界面数据
    /// </summary>
    private void ClearPushFuncData()
    {
        // Clears every item view in the grid's cache that has a PushFuncItem; a null anywhere in
        // the Unit, ItemMgr, ItemCache chain skips the walk.
        PushFuncItem pushFuncItem = null;
        if (m_PushFuncOverlapped != null && m_PushFuncOverlapped.Unit != null && m_PushFuncOverlapped.Unit.ItemMgr != null)
        {
            var pushFuncItemChache = m_PushFuncOverlapped.Unit.ItemMgr.ItemCache;
            if (pushFuncItemChache != null)
            {
                for (int i = 0; i < pushFuncItemChache.ItemList.Count; i++)
                {
                    pushFuncItem = pushFuncItemChache.ItemList[i].GetComponent<PushFuncItem>();
                    if (pushFuncItem != null)
                    {
                        pushFuncItem.ClearData();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 清除每日任务界面数据
    /// </summary>
    private void ClearDailyItemData()
    {
        DailyQuestItem dailyQusetItem = null;
        if (m_DailyQusetOverlapped != null && m_DailyQusetOverlapped.Unit != null && m_DailyQusetOverlapped.Unit.ItemMgr != null)
        {
            var dailyQuestItemCache = m_DailyQusetOverlapped.Unit.ItemMgr.ItemCache;
            if (dailyQuestItemCache != null)
            {
                for (int i = 0; i < dailyQuestItemCache.ItemList.Count; i++)
                {
                    dailyQusetItem = dailyQuestItemCache.ItemList[i].GetComponent<DailyQuestItem>();
                    if (dailyQusetItem != null)
                    {
                        dailyQusetItem.ClearItemData();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 清除支线任务界面数据
    /// </summary>
    private void ClearSideItemData()
    {
        // Side quest items use the same DailyQuestItem component as daily ones, so they are
        // cleared the same way.
        DailyQuestItem sideQuestItem = null;
        if (m_SideQuestOverlapped != null && m_SideQuestOverlapped.Unit != null && m_SideQuestOverlapped.Unit.ItemMgr != null)
        {
            var sideQusetItemCache = m_SideQuestOverlapped.Unit.ItemMgr.ItemCache;
            if (sideQusetItemCache != null)
            {
                for (int i = 0; i < sideQusetItemCache.ItemList.Count; i++)
                {
                    sideQuestItem = sideQusetItemCache.ItemList[i].GetComponent<DailyQuestItem>();
                    if (sideQuestItem != null)
                    {
                        sideQuestItem.ClearItemData();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 清除活动任务界面数据
    /// </summary>
    private void ClearActivityItemData()
    {
        // Activity quest items are also DailyQuestItem views.
        DailyQuestItem activityQusetItem = null;
        if (m_ActivityQuestOverlapped != null && m_ActivityQuestOverlapped.Unit != null && m_ActivityQuestOverlapped.Unit.ItemMgr != null)
        {
            var activityQusetItemCache = m_ActivityQuestOverlapped.Unit.ItemMgr.ItemCache;
            if (activityQusetItemCache != null)
            {
                for (int i = 0; i < activityQusetItemCache.ItemList.Count; i++)
                {
                    activityQusetItem = activityQusetItemCache.ItemList[i].GetComponent<DailyQuestItem>();
                    if (activityQusetItem != null)
                    {
                        activityQusetItem.ClearItemData();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 清除衣橱界面数据
    /// </summary>
    private void ClearClothHouseItemData()
    {
        // The clothes grid reuses PushFuncItem views, so it is cleared like the push grid.
        PushFuncItem clothHouseItem = null;
        if (m_ClothHouseOverlapped != null && m_ClothHouseOverlapped.Unit != null && m_ClothHouseOverlapped.Unit.ItemMgr != null)
        {
            var clothHouseItemChache = m_ClothHouseOverlapped.Unit.ItemMgr.ItemCache;
            if (clothHouseItemChache != null)
            {
                for (int i = 0; i < clothHouseItemChache.ItemList.Count; i++)
                {
                    clothHouseItem = clothHouseItemChache.ItemList[i].GetComponent<PushFuncItem>();
                    if (clothHouseItem != null)
                    {
                        clothHouseItem.ClearData();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 清除收费回归界面数据
    /// </summary>
    private void ClearComebackItemData()
    {
        // Comeback grid views carry ComebackItem and are cleared one by one in the same way.
        ComebackItem comebackItem = null;
        if (m_ComebackOverlapped != null && m_ComebackOverlapped.Unit != null && m_ComebackOverlapped.Unit.ItemMgr != null)
        {
            var comebackItemChache = m_ComebackOverlapped.Unit.ItemMgr.ItemCache;
            if (comebackItemChache != null)
            {
                for (int i = 0; i < comebackItemChache.ItemList.Count; i++)
                {
                    comebackItem = comebackItemChache.ItemList[i].GetComponent<ComebackItem>();
                    if (comebackItem != null)
                    {
                        comebackItem.ClearData();
                    }
                }
            }
        }
    }

    //完成新手引导步骤(猫的大胡子)
    private void FullScreenBlockEvent()
    {
        // Runs on the full-screen click message; only when the current guide step is 3 does it
        // complete TheGuideEnds step 3, show the next guide and detach the shared guide arrow.
        // Clicks at other steps do nothing.
        if (IsNotCompleteEndGuide())
        {
            if (NewGuideData.m_CurrentStep == 3)
            {
                FinishGuideStep(NewGuideStep.TheGuideEnds, 3);
                ShowNewGuide();
                DynamicPrefabMgr.Instance.GuideArrow.DettachGuideArrow();
            }
        }
    }

    /// <summary>
    /// 显示新手引导
    /// </summary>
    public void ShowNewGuide()
    {
        // Also the handler for the guide-arrow message; it does nothing when neither guide stage
        // is unfinished or when there is no guide manager.
        if (IsNotCompleteMiShu() || IsNotCompleteEndGuide())
        {
            if (m_NewGuideMgr != null)
            {
                m_NewGuideMgr.ShowCurNewGuide();
            }
        }
    }

    /// <summary>
    /// 完成指定新手引导
    /// </summary>
    /// <param name="guideType"></param>
    /// <param name="step"></param>
    public void FinishGuideStep(NewGuideStep guideType, byte step)
    {
        // Mishu and TheGuideEnds steps pass the same gate, so the caller chooses which stage the
        // step belongs to.
        if (IsNotCompleteMiShu() || IsNotCompleteEndGuide())
        {
            if (m_NewGuideMgr != null)
            {
                m_NewGuideMgr.FinishiGuide(guideType, step);
            }
        }
    }
    /// <summary>
    /// 判断是否秘书界面新手引导
    /// </summary>
    /// <returns></returns>
    public bool IsNotCompleteMiShu()
    {
        // True only while the current guide stage is Mishu and not yet complete.
        if (!NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == NewGuideStep.Mishu)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断是否活动界面引导
    /// </summary>
    /// <returns></returns>
    public bool IsNotCompleteEndGuide()
    {
        if (!NewGuideData.m_GuideStepComplete && NewGuideData.m_NewGuideStep == NewGuideStep.TheGuideEnds)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 记录页数，偶尔借用了一下接口
    /// </summary>
    /// <param name="curPage"></param>
    /// <param name="totalPage"></param>
    public void OnUpdatePage(int curPage, int totalPage)
    {
        // Only the current page is kept, for ShowPage after later rebuilds.
        m_CurPage = curPage;
    }

    //点击预览
    public void OnClickPreview(CItemInfo[] item)
    {
        // Creates the preview player if needed and shows it full screen in World style, then asks
        // the preview loader to dress it with the items, passing LoadHandBookAnimation as the
        // routine.
        CreatePlayer();
        ShowFullPreview(PlayerStyleType.World);

        if (m_PreviewCtrl != null)
        {
            m_PreviewCtrl.RequestPreviewEquip(m_Player, LoadHandBookAnimation, item);
        }
    }

    //点击切换左边向下的箭头
    public void SetButtonState(RewardItemCache tempRewardItem)
    {
        // Switches the tracked entry off when a different one arrives and then tracks the new one;
        // passing the same entry again changes nothing.
        if (m_rewardItemCache != null && m_rewardItemCache != tempRewardItem)
        {
            m_rewardItemCache.SwitchButton(false);
            m_rewardItemCache = tempRewardItem;
        }
        else if (m_rewardItemCache == null)
        {
            m_rewardItemCache = tempRewardItem;
        }
    }

    //清除记录
    public void ClearRewardItemCache()
    {
        if (m_rewardItemCache != null)
        {
            m_rewardItemCache = null;
        }
    }

    //创建角色
    private void CreatePlayer()
    {
        // Copies sex and skin colour from the main player when its attributes exist, otherwise
        // uses a boy with skin colour 0. The registered position is both applied to the player and
        // cached for UnloadPreview.
        if (m_Player == null)
        {
            BriefAttr attr = new BriefAttr();
            attr.m_strRoleName = "PreviewModel_Puzzle";

            PlayerBase player = CommonLogicData.MainPlayer;
            if (player != null && player.RoleAttr != null)
            {
                attr.m_bIsBoy = player.RoleAttr.IsBoy;
                attr.m_nSkinColor = player.RoleAttr.SkinColor;
            }
            else
            {
                attr.m_bIsBoy = true;
                attr.m_nSkinColor = 0;
            }

            m_Player = PlayerManager.CreateLogic(attr, true, null, null);
            m_PostionCache = m_Player.cachedTransform.position = ObjectPositionData.RegistModelPosition();
        }
    }

    //展示全屏播放
    private void ShowFullPreview(PlayerStyleType style)
    {
        if (m_FullShow != null)
        {
            // Gathers the player's PlayMaker FSMs that pass the "_ShowTime" filter for the show
            // area, and passes UnloadPreview as the show's callback.
            PlayMakerFSM[] playmakers = m_Player.GetComponentsInChildren<PlayMakerFSM>();
            List<PlayMakerFSM> showTimeFsms = new List<PlayMakerFSM>();
            GlobalFunc.CollectPlayMaker(playmakers, showTimeFsms, "_ShowTime");

            m_FullShow.InitShowTimeArea(showTimeFsms);
            AllPlayBase allPlayBase = new AllPlayBase(m_Player, null);
            m_FullShow.ShowPlayer(allPlayBase, UnloadPreview, style, 1);
        }
    }
    //加载图鉴动画
    private IEnumerator LoadHandBookAnimation()
    {
        if (m_FullShow == null)
        {
            yield break;
        }

        // Advances the loader by one MoveNext per frame until it ends, then re-shows the player in
        // Handbook style; the flag is true when the main player is male.
        IEnumerator itor = AnimationLoader.LoadHandbookPoseAnimation((CommonLogic.GetMainPlayerSexType() == Sex_Type.Male));
        while (itor.MoveNext())
        {
            yield return null;
        }

        ShowFullPreview(PlayerStyleType.Handbook);
    }
    //卸载预览
    private void UnloadPreview()
    {
        // Runs on hide and as the full-show callback; when no player was created, the cache still
        // holds Vector3.zero and that value is what gets unregistered.
        ObjectPositionData.UnRegistModelPosition(m_PostionCache);
        if (m_PreviewCtrl != null)
        {
            m_PreviewCtrl.UnLoadPlayer();
        }
    }

    /// <summary>
    /// 获取 C2S_GetHomeInfoRes（恋爱公寓）
    /// </summary>
    /// <param name="msg"></param>
    private void OnGetHomeInfoRes(GameMsgBase msg)
    {
        // The home window opens only when the server reply arrives, with this window's UIID named
        // in the call.
        UIMgr.ShowUISync(UIFlag.ui_childhome, UIID, null, UIID);
    }

    /// <summary>
    /// 更新奖励状态
    /// </summary>
    /// <param name="msg"></param>
    private void UpdateReceiveState(GameMsgBase msg)
    {
        // Shows the love fund window first, then lets LoveFundLogic update the receive state.
        UIMgr.ShowUISync(UIFlag.ui_lovefund, UIID, null, UIID);
        LoveFundLogic.UpdateReceiveState();
    }

    /// <summary>
    /// 收到服务器是否开放电台信息的返回
    /// </summary>
    /// <param name="Msg"></param>
    private void OnGetMusiclistOpenState(GameMsgBase Msg)
    {
        // A reply opens the music list only after a click set the flag, and only if the list is
        // open; the flag is cleared on every reply, so replies not tied to a click change nothing.
        if (m_MusicListClicked)
        {
            if (NewGuideData.MusicListIsOpened())
            {
                UIMgr.ShowUISync(UIFlag.ui_musiclist, UIID, null, UIID);
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("MusicList_UnOpen"), null);
            }
        }
        m_MusicListClicked = false;
    }

    private void OnGetPlayerReturnRewardRes(GameMsgBase msg)
    {
        GameMsg_S2C_GetPlayerReturnRewardRes msg_S2C = msg as GameMsg_S2C_GetPlayerReturnRewardRes;
        if (msg_S2C != null)
        {
            // Error 0 shows the stored reward param and passes the reply's day count to
            // ComebackData.GetComebackReward; any other code changes nothing here.
            if (msg_S2C.m_nError == 0)
            {
                UIMgr.ShowUISync(UIFlag.ui_rewardwithvip, m_CurParam);
                ComebackData.GetComebackReward(msg_S2C.m_nDays);
            }
        }
    }

    /// <summary>
    /// Write-only; the flag is read only by OnGetMusiclistOpenState.
    /// </summary>
    public bool MusicListClicked
    {
        set
        {
            m_MusicListClicked = value;
        }
    }


    /// <summary>
    /// Entries passed to SetButtonState implement this; SwitchButton(false) is how the window turns
    /// the previous entry off.
    /// </summary>
    public interface RewardItemCache
    {
        void SwitchButton(bool state);
    }

    #endregion
}
