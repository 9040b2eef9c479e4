/*
 * Drives a player info panel inside a host window: a small board with name, level, exp bar, buff
 * icon and notice badges, plus a big board (m_BoardControl) opened on demand. SetBelongUI must be
 * called first. It records the host window, sets m_Init and runs OnEnable by hand. After that,
 * each enable subscribes to Messenger events and fills the small board from
 * CommonLogicData.MainPlayer, and each disable clears the board, destroys the face camera and
 * unsubscribes. Server messages registered in Start refresh the small board, and forward refreshes
 * to m_BoardControl mostly while m_bAlreadyShowInfo says the big board is open.
 */
using UnityEngine;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Wedding;
using LoveDance.Client.Network.Player;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Network.DanceGroup;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Activity;
using LoveDance.Client.Logic.Mail;
using LoveDance.Client.Logic.Wedding;
using LoveDance.Client.Logic.VIP;
using LoveDance.Client.Logic.DanceGroup;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Medal;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.WeddingBlessCard;
using LoveDance.Client.Logic.Lantern;
using LoveDance.Client.Logic.Couple;

/// <summary>
/// Both lifecycle overrides call the base implementation first, so NetMonoBehaviour's handling runs
/// before the board's own setup or teardown.
/// </summary>
public class PersonalBoard_MainControl : NetMonoBehaviour
{
    [SerializeField]
    private PersonalBoard_BoardControl m_BoardControl;

    [SerializeField]
    private PersonalBoard_ShowControl m_ShowControl;

    [SerializeField]
    private PersonalBoard_ChangeName m_ChangeName;

    [SerializeField]
    private GameObject m_GoSmallBoard;

    /// <summary>
    /// Each small-board widget has a Copy twin, and every update below writes both so the pair
    /// always shows the same name, level, exp or icon state.
    /// </summary>
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelNameCopy;

    [SerializeField]
    private UILabel m_LabelLevel;
    [SerializeField]
    private UILabel m_LabelLevelCopy;

    [SerializeField]
    private UISprite m_SpriteExpBar;
    /// <summary>
    /// X scale the exp bar reaches when exp equals the level's total, so half the exp gives a scale
    /// of 45.
    /// </summary>
    [SerializeField]
    private float m_nMaxExpBarLength = 90f;

    [SerializeField]
    private UISprite m_SpriteExpBarCopy;
    [SerializeField]
    private UISprite m_SpriteBuffIcon;
    [SerializeField]
    private UISprite m_SpriteBuffIconCopy;

    /// <summary>
    /// World positions of these two corners define the screen rect the face camera renders into,
    /// both when it is created and on every Update.
    /// </summary>
    [SerializeField]
    private Transform m_TransShowRectTL;
    [SerializeField]
    private Transform m_TransShowRectBR;

    [SerializeField]
    private Camera m_CameraShow;
    [SerializeField]
    private Camera m_CameraSecond;

    /// <summary>
    /// Aggregate badge, lit when any of unread mail, medal tips or activity tips is pending.
    /// </summary>
    [SerializeField]
    private GameObject m_GoMsgTips;
    [SerializeField]
    private GameObject m_GoMsgTipsCopy;

    [SerializeField]
    private GameObject m_GoMailTips;

    [SerializeField]
    private GameObject m_ActivityTips;

    [SerializeField]
    private GameObject m_MedalTips;

    [SerializeField]
    private Transform m_TransGuideBoardDock;

    [SerializeField]
    private Transform m_TransGuideQuestDock;

    [SerializeField]
    private Transform m_TransGuideBagDock;

    [SerializeField]
    private Transform m_TransGuideBoardTL;
    [SerializeField]
    private Transform m_TransGuideBoardBR;

    [SerializeField]
    private Transform m_TransGuideQuestTL;
    [SerializeField]
    private Transform m_TransGuideQuestBR;

    [SerializeField]
    private Transform m_TransGuideBagTL;
    [SerializeField]
    private Transform m_TransGuideBagBR;

    [SerializeField]
    private UIImageButton m_BtnShowBoard;
    [SerializeField]
    private UIImageButton m_BtnHideBoard;

    /// <summary>
    /// Shown in place of m_GoSmallBoard whenever no face is rendered, i.e. in any host window other
    /// than ui_world.
    /// </summary>
    [SerializeField]
    private GameObject m_NoFaceBoard;

    [SerializeField]
    private UIImageButton m_NoFaceBoardBtn;

    [SerializeField]
    private BlessCardGuideMgr m_BlessCardGuide;

    [SerializeField]
    private BusinessCardMain m_BusinessCardMain;

    public BusinessCardMain BusinessCardCtrl
    {
        get { return m_BusinessCardMain; }
    }

    /// <summary>
    /// Cached main player, set only by OnEnable; while null, Update and the face methods do
    /// nothing.
    /// </summary>
    private PlayerBase m_Player;

    /// <summary>
    /// True only when the host window is ui_world; ShowFace refuses to build a face camera
    /// otherwise.
    /// </summary>
    private bool m_bNeedShowFace;
    /// <summary>
    /// True while the big board is open; most network handlers check it before touching
    /// m_BoardControl.
    /// </summary>
    private bool m_bAlreadyShowInfo;

    /// <summary>
    /// Set once by SetBelongUI; until then OnEnable and OnDisable only call the base and track
    /// m_InEnable.
    /// </summary>
    private bool m_Init;
    private UIWnd m_UiBelongTo;
    /// <summary>
    /// Tracks whether the component is enabled right now, so OnHideUI can tell whether OnDisable
    /// will still remove the listeners.
    /// </summary>
    private bool m_InEnable;

    /// <summary>
    /// Makes SetBelongUI one-shot; later calls, even with a different window, are ignored.
    /// </summary>
    private bool m_HasInit;

    public void SetCamera(bool active)
    {
        // Both cameras always switch together.
        m_CameraShow.enabled = active;
        m_CameraSecond.enabled = active;
    }

    public void SetBelongUI(UIWnd uiWnd)
    {
        if (!m_HasInit)
        {
            // Order matters: m_UiBelongTo must be set before OnEnable reads its UIID, and m_Init
            // must be true so the manual OnEnable call runs the setup branch that any earlier
            // Unity-driven OnEnable skipped.
            m_UiBelongTo = uiWnd;
            m_UiBelongTo.AddHideWndHanlder(OnHideUI);
            m_Init = true;
            m_BoardControl.ClearBoard();
            OnEnable();
            m_HasInit = true;
        }
    }

    public UIFlag BelongUIID
    {
        // Needs SetBelongUI to have run; before that m_UiBelongTo is null and this getter throws.
        get { return m_UiBelongTo.UIID; }
    }

    public void ContinueGuide()
    {
        // Resumes the bless card guide only when it is assigned, not yet finished for the main
        // player, and the player has a couple.
        if(m_BlessCardGuide != null && !IsFinishWeddingGuide() && CoupleData.m_HasCouple)
        {
            m_BlessCardGuide.OnGuideContinue();
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Set before the m_Init check, so the flag is right even before initialization.
        m_InEnable = true;
        if (m_Init)
        {
            // These four subscriptions match the removals in RemoveListenenr.
            Messenger.AddListener("PERSONBOARD_HIDEBIGBOARD", OnHideUI);

            Messenger.AddListener("UpdateNewMailCount", SetMailTips);

            Messenger.AddListener("Medal_UpdateMedalTips", SetMedalTips);
            Messenger<uint>.AddListener("PHOTOIPLOAD_SHOW_PHOTO", RefreshPlayerPhoto);

            // The guide's dictionary and hide-dialog listener are set up only while the guide is
            // unfinished, but RemoveListenenr drops that listener whenever the guide is assigned.
            if (m_BlessCardGuide != null && !IsFinishWeddingGuide())
            {
                m_BlessCardGuide.BuildeDic();
                m_BlessCardGuide.AddHideGuideDialogListener();
            }

            m_ChangeName.gameObject.SetActive(false);

            // Re-enables both board buttons on each enable.
            m_BtnHideBoard.isEnabled = true;
            m_BtnShowBoard.isEnabled = true;

            PlayerBase player = CommonLogicData.MainPlayer;

            if (player != null)
            {
                m_Player = player;

                // With no player or no RoleAttr, labels, board visibility and badges keep whatever
                // state they had before.
                if (m_Player.RoleAttr != null)
                {
                    m_LabelName.text = m_Player.RoleAttr.RoleName;
                    m_LabelNameCopy.text = m_Player.RoleAttr.RoleName;
                    UpdateVipNameColor();
                    m_LabelLevel.text = "Lv " + m_Player.RoleAttr.Level.ToString();
                    m_LabelLevelCopy.text = "Lv " + m_Player.RoleAttr.Level;
                    // The exp bar compares current exp to the total for the current level; e.g.
                    // 300 of 1200 fills a quarter of the bar.
                    float _totalExp = m_Player.RoleAttr.GetTotalExpByLev(m_Player.RoleAttr.Level);
                    SetExpBar(m_Player.RoleAttr.Exp, _totalExp);
                    SetBuffIcon();
                    // In the world window the small board sits at x 92 and shows a 3D face;
                    // elsewhere it moves to x -8, no face is built, and the no-face board's button
                    // is disabled in diamond rooms.
                    if (m_UiBelongTo.UIID == UIFlag.ui_world)
                    {
                        m_GoSmallBoard.transform.localPosition = new Vector3(92f, -50f, 0f);
                        m_bNeedShowFace = true;
                        ShowFace();
                    }
                    else
                    {
                        m_GoSmallBoard.transform.localPosition = new Vector3(-8f, -50f, 0f);
                        m_bNeedShowFace = false;

                        UIUtils.SetEnable(m_NoFaceBoardBtn, !RoomData.IsDiamondRoom);
                    }

                    // The face board and the no-face board are mutually exclusive.
                    m_NoFaceBoard.SetActive(!m_bNeedShowFace);
                    m_GoSmallBoard.SetActive(m_bNeedShowFace);

                    SetMailTips();
                    SetMedalTips();
                    SetActivityTips();
                }
            }
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        m_InEnable = false;

        if (m_Init)
        {
            // Teardown clears the board and destroys the face camera, which ShowFace builds again
            // on the next enable in ui_world.
            m_BoardControl.ClearBoard();
            if (m_Player != null)
            {
                m_Player.DestroyUIFaceCamera();
            }
            // The big board counts as closed after a disable, so the next ShowBigBoard runs
            // InitBoard again.
            if (m_bAlreadyShowInfo)
            {
                m_bAlreadyShowInfo = false;
                ShowBody(false);
            }

            RemoveListenenr();
        }
    }

    private void RemoveListenenr()
    {
        // Undoes the OnEnable subscriptions plus the guide's hide-dialog listener; called from
        // OnDisable and from OnHideUI.
        if (m_BlessCardGuide != null)
        {
            m_BlessCardGuide.RemoveHideGuideDialogListener();
        }

        Messenger.RemoveListener("PERSONBOARD_HIDEBIGBOARD", OnHideUI);

        Messenger.RemoveListener("UpdateNewMailCount", SetMailTips);

        Messenger.RemoveListener("Medal_UpdateMedalTips", SetMedalTips);
        Messenger<uint>.RemoveListener("PHOTOIPLOAD_SHOW_PHOTO", RefreshPlayerPhoto);
    }

    public void ShowBigBoard()
    {
        // The business card shows on every call, but the board is built and the host told only on
        // the first open; later calls just keep it shown and drop the face.
        ShowBusinessCard(true);

        if (!m_bAlreadyShowInfo)
        {
            m_BoardControl.InitBoard();
            // DontRequireReceiver lets the host window omit an OnBoardToShow method without Unity
            // logging an error.
            m_UiBelongTo.SendMessage("OnBoardToShow", null, SendMessageOptions.DontRequireReceiver);
           
        }
        m_bAlreadyShowInfo = true;

        // HideBigBoard does not bring the face back; in this class ShowFace runs only from
        // OnEnable and FinishHideBoard.
        HideFace();
    }

    public void HideBigBoard()
    {
        ShowBusinessCard(false);

        // OnBoardToHide goes out only if the board was open, so the host never gets a hide without
        // a matching show.
        if (m_bAlreadyShowInfo)
        {
            m_UiBelongTo.SendMessage("OnBoardToHide", null, SendMessageOptions.DontRequireReceiver);           
        }
        m_bAlreadyShowInfo = false;

        ShowBody(false);
    }

    public void ShowBusinessCard(bool isShow)
    {
        if (m_BusinessCardMain != null)
        {
            m_BusinessCardMain.Show(isShow);
        }        
    }

    public void HideBigBoard(UIFlag toShow)
    {
        // Same as the two-argument overload with no window data.
        HideBigBoard(toShow, null);
    }

    public void HideBigBoard(UIFlag toShow, object wndData)
    {
        // Closes the big board the same way as HideBigBoard(), then opens toShow through UIMgr
        // with the data and the host window's id in two argument positions.
        if (m_BusinessCardMain != null)
        {
            m_BusinessCardMain.Show(false);
        }

        if (m_bAlreadyShowInfo)
        {
            m_UiBelongTo.SendMessage("OnBoardToHide", null, SendMessageOptions.DontRequireReceiver);
        }
        m_bAlreadyShowInfo = false;

        ShowBody(false);

        UIMgr.ShowUISync(toShow, m_UiBelongTo.UIID, wndData, m_UiBelongTo.UIID);
    }

    public void OpenOtherUI(UIFlag toShow)
    {
        // Opens another window with no board teardown and no host id.
        UIMgr.ShowUISync(toShow, null);
    }

    // 隐藏邮件提示
    public void HideMailTips()
    {
        // Resets the shared mail count before recomputing the badges, so the aggregate badge is
        // updated too.
        MailData.UpdateNewMailCount(0);

        SetMailTips();
    }

    public void HideMedalTips()
    {
        // Clears the shared medal flag, which SetNewMsgTips also reads, before refreshing both
        // badges.
        MedalData.IsShowTips = false;

        SetMedalTips();
    }

    public void HideActivityTips()
    {
        // Clears the shared activity flag that feeds both the activity badge and the aggregate
        // badge.
        AllActivityData.m_IsShowTips = false;

        SetActivityTips();
    }

    public void OnShowItemBag()
    {
        // Unlike the other host messages, this one is guarded against a missing host window.
        if (m_UiBelongTo != null)
        {
            m_UiBelongTo.SendMessage("OnShowItemBag", SendMessageOptions.DontRequireReceiver);
        }
    }

    void Start()
    {
        // Handlers are registered once for the component's lifetime and can run while it is
        // disabled; each refresh of the big board is gated by m_bAlreadyShowInfo, except
        // OnGetBuffStatusRes.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeRoleNameResultNew, OnChangeName);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeSignatureRes, OnChangeSignature);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateVIPInfo, OnUpdateVIPInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshLevel, OnRefreshLevel);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshExp, OnRefreshExp);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AddGeneNew, OnAddGene);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DelGeneNew, OnDelGene);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshTransformID, OnRefreshTransformID);

        // 舞团
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupInfo, ShowDanceGroupInfo);
        // Several message types share one handler here: base info and name both refresh dance
        // group info, and exit, kick and removal all hide it.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateDanceGroupBaseInfo, UpdateDanceGroupInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateDanceGroupNameNew, UpdateDanceGroupInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateDanceGroupProfile, UpdateDanceGroupProfile);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ExitDanceGroupResult, OnRemoveDanceGroup);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_KickedOutDanceGroup, OnRemoveDanceGroup);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_DanceGroupRemoved, OnRemoveDanceGroup);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_AcceptCoupleRequestSuc, OnGetCoupleReply);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCoupleReply, OnGetCoupleReply);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestSeparateSuc, NotifyBeSeparated);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestDivorceSuc, NotifyBeSeparated);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyBeSeparated, NotifyBeSeparated);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyDivorced, NotifyBeSeparated);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UNREADMAIL, OnUpdateMailCount);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UpdateExtraExpActivityState, OnUpdateExtraExpInfo);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeConstellationRes, OnChangeConstellation);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshCollectCount, OnRefreshColliect);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshBrilliant, OnRefreshBrilliant);
        
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetCoupleInfoResult, OnGetCoupleInfoResponse);

        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetBuffStatusRes, OnGetBuffStatusRes);

        //屏幕适配
        SelfAdaptionScript _scirpt = gameObject.GetComponent<SelfAdaptionScript>();
        if (_scirpt == null)
        {
            _scirpt = gameObject.AddComponent<SelfAdaptionScript>();
        }

        Debug.Log("SetIPhoneX_WndName: " + gameObject.name);
        _scirpt.SetIPhoneX();
    }

    void Update()
    {
        // Keeps the face camera rect on the corner transforms every frame; this also runs in
        // windows where no face camera was created.
        if (m_Player != null)
        {
            m_Player.UpdateUIFaceCamera(m_TransShowRectTL.position, m_TransShowRectBR.position, m_CameraShow);
        }
    }

    /// <summary>
    /// Runs when the host window hides and on PERSONBOARD_HIDEBIGBOARD; it hides the board and body
    /// but leaves m_bAlreadyShowInfo unchanged.
    /// </summary>
    private void OnHideUI()
    {
        if (m_BoardControl != null)
        {
            m_BoardControl.HideBoard();
        }
        ShowBody(false);

        // Listeners are removed here only when initialized and already disabled; while enabled
        // they stay for OnDisable to remove.
        if(m_Init && !m_InEnable)
        {
            RemoveListenenr();
        }
    }

    private void ShowFace()
    {
        // Both conditions are needed: no player means nothing to render, and m_bNeedShowFace
        // limits faces to the world window.
        if (m_Player != null && m_bNeedShowFace)
        {
            m_Player.CreateUIFaceCamera(m_TransShowRectTL.position, m_TransShowRectBR.position,  m_CameraShow);
        }
    }

    private void HideFace()
    {
        if (m_Player != null)
        {
            m_Player.DestroyUIFaceCamera();
        }
    }

    private void ShowBody(bool show)
    {
        if (m_ShowControl != null)
        {
            m_ShowControl.ShowPlayer(show);
        }
    }

    private void FinishShowBoard()
    {
        // Shows the 3D body, refreshes the board contents, then re-enables both buttons.
        ShowBody(true);
        m_BoardControl.RefreshBoard();

        m_BtnHideBoard.isEnabled = true;
        m_BtnShowBoard.isEnabled = true;
    }

    private void FinishHideBoard()
    {
        // Restores the small-board face, hides the body and clears wedding parts of the board.
        ShowFace();
        ShowBody(false);
        m_BoardControl.CloseWeddingInfo();
        m_BoardControl.ClearWeddingBoard();

        m_BtnHideBoard.isEnabled = true;
        m_BtnShowBoard.isEnabled = true;

        // Unlike HideBigBoard, this sends OnBoardToHide without checking m_bAlreadyShowInfo.
        m_UiBelongTo.SendMessage("OnBoardToHide", null, SendMessageOptions.DontRequireReceiver);
    }

    private void UpdateVipNameColor()
    {
        // An invalid VIP record counts as level 0; white is the fallback color handed to
        // GetVIPNameColor.
        ushort vipLvl = 0;
        if (VIPData.Instance.VIPInfo.m_bValid)
        {
            vipLvl = VIPData.Instance.VIPInfo.m_nLevel;
        }
        m_LabelName.color = VIPData.GetVIPNameColor(vipLvl, Color.white);
        m_LabelNameCopy.color = VIPData.GetVIPNameColor(vipLvl, Color.white);
    }

    private void SetExpBar(float exp, float totalExp)
    {
        float length = 0;
        // Zero exp hides both bars rather than drawing a zero-width sprite.
        if (exp == 0)
        {
            m_SpriteExpBar.gameObject.SetActive(false);
            m_SpriteExpBarCopy.gameObject.SetActive(false);
        }
        else
        {
            if (totalExp > 0)
            {
                m_SpriteExpBar.gameObject.SetActive(true);
                m_SpriteExpBarCopy.gameObject.SetActive(true);
                // Clamps overflow so the bar never passes m_nMaxExpBarLength; e.g. 1500 of 1200
                // gives 90.
                if (exp > totalExp)
                    exp = totalExp;
                // Worked example: exp 300, total 1200, max 90 gives 300 / 1200 * 90 = 22.5.
                length = exp / totalExp * m_nMaxExpBarLength;
            }
            else
            {
                // A non-positive total with nonzero exp hides the bars and logs it; length stays 0
                // and is still written to the scales below.
                m_SpriteExpBar.gameObject.SetActive(false);
                m_SpriteExpBarCopy.gameObject.SetActive(false);
                Debug.LogError("PersonalBoard set ExpBarLength error, totalExp = " + totalExp);
            }

            // Width comes from the x scale; height is fixed at 7.
            m_SpriteExpBar.transform.localScale = new Vector3(length, 7, 1);
            m_SpriteExpBarCopy.transform.localScale = new Vector3(length, 7, 1);
        }
    }

    private void SetBuffIcon()
    {
        bool bShow = false;
        // The icon lights if any owned gene id passes IsExpGene; the loop stops at the first
        // match, and a missing player or gene set leaves it hidden.
        if (m_Player != null && m_Player.RoleGene != null)
        {
            foreach (ushort gene in m_Player.RoleGene.AllGene.Keys)
            {
                if (CommonFunc.IsExpGene(gene))
                {
                    bShow = true;
                    break;
                }
            }
        }
        m_SpriteBuffIcon.gameObject.SetActive(bShow);
        m_SpriteBuffIconCopy.gameObject.SetActive(bShow);
    }

    private void SetMedalTips()
    {
        // Unlike the mail setter, this has no null check on its badge.
        m_MedalTips.SetActive(MedalData.IsShowTips);

        SetNewMsgTips();
    }

    private void SetMailTips()
    {
        // When m_GoMailTips is unassigned, the aggregate badge is not recomputed here either.
        if (m_GoMailTips != null)
        {
            m_GoMailTips.SetActive(MailData.HasUnReadMail());

            SetNewMsgTips();
        }
    }

    private void SetActivityTips()
    {
        if (m_ActivityTips != null)
        {
            m_ActivityTips.SetActive(AllActivityData.m_IsShowTips);
        }

        SetNewMsgTips();
    }

    private void SetNewMsgTips()
    {
        // Reads the shared data directly, not the per-type badges, so the result is the same
        // whichever setter called it.
        bool bShowMsgTips = MailData.HasUnReadMail() || MedalData.IsShowTips || AllActivityData.m_IsShowTips;

        m_GoMsgTips.SetActive(bShowMsgTips);

        if (m_GoMsgTipsCopy != null)
        {
            m_GoMsgTipsCopy.SetActive(bShowMsgTips);
        }
    }

    private bool IsFairyGuide()
    {
        bool bFairy = false;
        // True only in the room window, in a Fairy room, while the fairy room guide is running.
        if (m_UiBelongTo != null && m_UiBelongTo.UIID == UIFlag.ui_room)
        {
            bFairy = RoomData.RoomType == CreateRoomType.Fairy && DanceGroupFairyData.IsFairyRoomGuide();
        }

        return bFairy;
    }

    private bool IsLanternGuide()
    {
        bool bGuide = false;
        if (m_UiBelongTo != null)
        {
            // In the lobby this needs a LobbyUI_Ctrl host showing the lantern room; in the room
            // window it needs a Lantern room running the lantern room guide.
            if (m_UiBelongTo.UIID == UIFlag.ui_lobby)
            {
                LobbyUI_Ctrl _lobby = m_UiBelongTo as LobbyUI_Ctrl;
                if (_lobby != null && _lobby.CurLobbyType == LobbyRoomType.LanternRoom)
                {
                    bGuide = LanternData.IsLanternGuiding();
                }
            }
            else if (m_UiBelongTo.UIID == UIFlag.ui_room)
            {
                bGuide = RoomData.RoomType == CreateRoomType.Lantern && LanternData.IsLanternRoomGuide();
            }
        }

        return bGuide;
    }

    // 祝福卡
    public bool NeedShowWeddingInfoGuide()
    {
        // All four must hold: world window, bless card guide unfinished, player has a couple, big
        // board open.
        bool needGuide = false;
        if (m_UiBelongTo != null && m_UiBelongTo.UIID == UIFlag.ui_world
            && !IsFinishWeddingGuide()
            && CoupleData.m_HasCouple
            && m_bAlreadyShowInfo)
        {
            needGuide = true;
        }

        return needGuide;
    }

    private bool IsFinishWeddingGuide()
    {
        PlayerBase player = CommonLogicData.MainPlayer;
        bool bFinish = false;
        if (player != null)
        {
            // With no main player this returns false, so the guide counts as unfinished.
            bFinish = player.RoleAttr.HasFinishGuide(GuideType.BlessCard);
        }

        return bFinish;
    }

    private bool HasUnReceivedFresherReward()
    {
        bool bHasUnReceivedReward = false;
        // Only the current day's reward state is checked; unclaimed rewards from other days do not
        // count.
        FresherRewardState _state = AllActivityData.m_FresherRewardDataInfo.GetStateById(AllActivityData.m_FresherRewardDataInfo.m_CurrentDay);
        if (_state == FresherRewardState.UnReceived)
        {
            bHasUnReceivedReward = true;
        }
        return bHasUnReceivedReward;
    }

    private void RefreshPlayerPhoto(uint roleID)
    {
        // Refreshes the photo only for the main player's role id and only while the big board is
        // open.
        if (m_Player != null && m_Player.RoleAttr != null
            && m_Player.RoleAttr.RoleID == roleID
            && m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshPhoto();
        }
    }

    #region 网络处理
    private void OnChangeName(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeRoleName res = msg as GameMsg_S2C_ChangeRoleName;
        if (res != null)
        {
            // Rename results for any role other than the main player are ignored.
            if (CommonLogicData.IsMainPlayer(res.m_nRoleId))
            {
                string strChangeNameTip = string.Empty;
                // Result codes map to tip keys as 0 success, 2 to Error_1, 1 to Error_2 and 3 to
                // Error_3; any other code shows no tip box.
                if (res.m_nRes == 0)
                {
                    // On success the rename panel closes, both labels take the server's new name
                    // and the VIP color is applied again.
                    m_ChangeName.gameObject.SetActive(false);
                    m_LabelName.text = res.m_str;
                    m_LabelNameCopy.text = res.m_str;
                    UpdateVipNameColor();

                    if (m_bAlreadyShowInfo)
                    {
                        m_BoardControl.RefreshName();
                    }

                    strChangeNameTip = SystemTips.GetTipsContent("World_ChangeNameSuc");
                }
                else if (res.m_nRes == 2)
                {
                    strChangeNameTip = SystemTips.GetTipsContent("World_ChangeNameError_1");
                }
                else if (res.m_nRes == 1)
                {
                    strChangeNameTip = SystemTips.GetTipsContent("World_ChangeNameError_2");
                }
                else if (res.m_nRes == 3)
                {
                    strChangeNameTip = SystemTips.GetTipsContent("World_ChangeNameError_3");
                }
                
                if (!string.IsNullOrEmpty(strChangeNameTip))
                {
                    TipsBoxMgr.ShowOKTipsBox(strChangeNameTip, null);
                }
            }

        }
    }

    private void OnChangeSignature(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeSignature res = msg as GameMsg_S2C_ChangeSignature;
        if (res != null)
        {
            string strChangeNameTip = string.Empty;
            if (res.m_nRes == 0)
            {
                // The signature is refreshed on success and on failure alike, so the open board
                // re-reads the stored signature either way.
                if (m_bAlreadyShowInfo)
                {
                    m_BoardControl.RefreshSignature();
                }

                strChangeNameTip = SystemTips.GetTipsContent("World_ChangeSignatureSuc");
            }
            else
            {
                if (m_bAlreadyShowInfo)
                {
                    m_BoardControl.RefreshSignature();
                }
                strChangeNameTip = SystemTips.GetTipsContent("World_ChangeSignatureError");
            }

            if (!string.IsNullOrEmpty(strChangeNameTip))
            {
                TipsBoxMgr.ShowOKTipsBox(strChangeNameTip, null);
            }
        }
    }

    private void OnUpdateVIPInfo(GameMsgBase msg)
    {
        // A VIP change can change the name color, so the small board is recolored and an open big
        // board re-reads the name.
        UpdateVipNameColor();

        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshName();
        }
    }

    private void OnRefreshLevel(GameMsgBase msg)
    {
        if (m_Player != null && m_Player.RoleAttr != null)
        {
            // Level and exp bar are updated together because the total exp depends on the level.
            m_LabelLevel.text = "Lv " + m_Player.RoleAttr.Level.ToString();
            m_LabelLevelCopy.text = "Lv " + m_Player.RoleAttr.Level;
            float _totalExp = m_Player.RoleAttr.GetTotalExpByLev(m_Player.RoleAttr.Level);
            SetExpBar(m_Player.RoleAttr.Exp, _totalExp);
        }

        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshLevel();
        }
    }

    private void OnRefreshColliect(GameMsgBase msg)
    {
        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshColliect();
        }
    }

    private void OnRefreshBrilliant(GameMsgBase msg)
    {
        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshBrilliant();
        }
    }

    private void OnGetCoupleInfoResponse(GameMsgBase msg)
    {
        GameMsg_S2C_GetCoupleInfoResult res = msg as GameMsg_S2C_GetCoupleInfoResult;
        // Needs the message to parse, the board to be open and m_BoardControl assigned.
        if (res != null && m_bAlreadyShowInfo && m_BoardControl != null)
        {
            m_BoardControl.CheckOpenWeddingInfo();
        }
    }

    private void OnGetBuffStatusRes(GameMsgBase msg)
    {
        GameMsg_S2C_GetBuffStatusRes res = msg as GameMsg_S2C_GetBuffStatusRes;
        if (res != null)
        {
            // Not gated by m_bAlreadyShowInfo; it reaches the board whenever the message parses.
            m_BoardControl.RefreshBuffInfo(res.m_bIsOwnBuff);
        }
    }

    private void OnRefreshExp(GameMsgBase msg)
    {
        if (m_Player != null && m_Player.RoleAttr != null)
        {
            float _totalExp = m_Player.RoleAttr.GetTotalExpByLev(m_Player.RoleAttr.Level);
            SetExpBar(m_Player.RoleAttr.Exp, _totalExp);
        }

        // Exp changes are shown on the big board through the same RefreshLevel call as level
        // changes.
        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshLevel();
        }
    }

    private void OnAddGene(GameMsgBase msg)
    {
        // Adding a gene can turn the exp buff icon on, so it is recomputed.
        SetBuffIcon();

        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshGene();
        }
    }

    private void OnDelGene(GameMsgBase msg)
    {
        // Removing the last exp gene turns the icon off.
        SetBuffIcon();

        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshGene();
        }
    }

    private void OnRefreshTransformID(GameMsgBase Msg)
    {
        // Recomputes the buff icon and, if the board is open, its gene list.
        SetBuffIcon();

        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshGene();
        }
    }

    private void ShowDanceGroupInfo(GameMsgBase msg)
    {
        GameMsg_S2C_DanceGroupInfo res = msg as GameMsg_S2C_DanceGroupInfo;
        // Acts only on replies with click place 1 while the board is open; other click places are
        // ignored.
        if (res != null && m_bAlreadyShowInfo && res.m_ClickPlace == 1)
        {
            // The info opens only once MyDanceGroupData reports a positive load count; otherwise
            // the player gets a tip box.
            if (MyDanceGroupData.LoadOverMyDanceInfo > 0)
            {
                m_BoardControl.ShowDanceGroupInfo();
            }
            else
            { 
                string strTips = SystemTips.GetTipsContent("MyDanceGroupInFo_UnFinished");
                TipsBoxMgr.ShowOKTipsBox(strTips, null);
            }
            
        }
    }

    private void UpdateDanceGroupInfo(GameMsgBase msg)
    {
        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshDanceGroupInfo();
        }
    }

    private void UpdateDanceGroupProfile(GameMsgBase msg)
    {
        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshDanceGroupProfile();
        }
    }

    private void OnQuitDanceGroup(GameMsgBase msg)
    {
        // Uses a direct cast, so a message of another type throws instead of being skipped; the
        // board hides only on result 0.
        GameMsg_S2C_ExitDanceGroupResult res = (GameMsg_S2C_ExitDanceGroupResult)msg;
        if (m_bAlreadyShowInfo && res.m_nResult == 0)
        {
            m_BoardControl.HideDanceGroupInfo();
        }
    }

    private void OnRemoveDanceGroup(GameMsgBase msg)
    {
        // Shared by the exit, kick and removal messages; it hides the info without reading any
        // result field.
        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.HideDanceGroupInfo();
        }
    }

    // 收到结婚回复
    private void OnGetCoupleReply(GameMsgBase msg)
    {
        // An open board shows the wedding info and is rebuilt; the guide is advanced whether or
        // not the board is open.
        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.ShowWeddingInfo();
            m_BoardControl.ReCreateBoard();
        }
        if (!IsFinishWeddingGuide())
        {
            BlessCardData.GoToNextGuide();
        }
    }

    // 收到分离或离婚通知
    private void NotifyBeSeparated(GameMsgBase msg)
    {
        // An open board hides the wedding info and is rebuilt; whether the guide stops depends on
        // CoupleData.m_HasCouple when this handler runs.
        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.HideWeddingInfo();
            m_BoardControl.ReCreateBoard();
        }
        if (NeedShowWeddingInfoGuide())
        {
            m_BlessCardGuide.OnGuideStop();
        }
    }

    // 有多少封未读邮件
    private void OnUpdateMailCount(GameMsgBase msg)
    {
        // Recomputes the mail badge and the aggregate badge.
        SetMailTips();        
    }

    private void OnUpdateExtraExpInfo(GameMsgBase msg)
    {
        // Recomputes the buff icon and, if the board is open, its gene list.
        SetBuffIcon();

        if (m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshGene();
        }
    }

    private void OnChangeConstellation(GameMsgBase msg)
    {
        GameMsg_S2C_ChangeConstellationRes res = msg as GameMsg_S2C_ChangeConstellationRes;
        // Only a successful change with the board open refreshes the constellation.
        if (res != null && res.m_nRes == 0 && m_bAlreadyShowInfo)
        {
            m_BoardControl.RefreshConstellation();
        }
    }

    #endregion
}
