/*
 * Lays out a room's menu entry buttons in a grid, shows or hides each entry per room type, drives
 * the red-dot badges, and gives a PlayMaker FSM the positions it moves the message box and
 * photo-capture panels between. Awake caches the FSM variables and runs OnPrepareMenu, which sets
 * entry visibility. OnShow then refreshes badges, subscribes to quest and push changes and calls
 * OnMenuInit. There, Sort places the active entries and computes the menu offset, and ReInstallPos
 * then turns that offset into FSM positions. OnHide detaches both panels and drops the
 * subscriptions, and the fold state set by OnClickMenuBtn decides whether the summary badge
 * appears.
 */
using HutongGames.PlayMaker;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Guide;
using LoveDance.Client.Logic.Lantern;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Logic.MsgBox;
using LoveDance.Client.Logic.Room;
using LoveDance.Client.Logic.StarShow;
using LoveDance.Client.Network.SystemSetting;
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoomMenuGrid : MonoBehaviour
{
    /// <summary>
    /// Entries in layout order. Sort walks them in this order, and OnPrepareMenu indexes them by
    /// EntryPoint name, where a later duplicate name replaces an earlier one in the lookup.
    /// </summary>
    [SerializeField]
    private List<EntryPointObject> m_EntryPointList;
    /// <summary>
    /// Local position of the top entry of the last, leftmost column; each earlier column sits one
    /// m_MarginWidth further right.
    /// </summary>
    [SerializeField]
    private Vector3 m_FirstPos = Vector3.zero;
    /// <summary>
    /// Entries per column: Sort fills a column top to bottom before starting the next one to the
    /// left, and divides by this value.
    /// </summary>
    [SerializeField]
    private int m_Row = 4;
    [SerializeField]
    private float m_MarginWidth = 100.0f;
    [SerializeField]
    private float m_MarginHeight = 100.0f;
    [SerializeField]
    private GameObject m_Menu;
    [SerializeField]
    private PlayMakerFSM m_PlayMakerFsm;
    [SerializeField]
    private Transform m_ShareTrans;
    // if you use chat box ui, please set it
    [SerializeField]
    private Transform m_MsgBox;
    [SerializeField]
    private GameObject m_RedPointObject;
    [SerializeField]
    private GameObject m_StarShowRedPoint;
    [SerializeField]
    private GameObject m_VitRedPoint;

    [SerializeField]
	private Glob_FlyStateControl Glob_FlyStateControl;
    [SerializeField]
    Vector3 m_CaptureOffset = Vector3.zero;
    [SerializeField]
    Vector3 m_MsgBoxCtrlOffset = Vector3.zero;
    /// <summary>
    /// Leftward shift of the whole menu, set by Sort from the column count and the x scale;
    /// m_MenuItemOffset holds the same shift with the local scale divided back out.
    /// </summary>
    Vector3 m_MenuOffset = Vector3.zero;
    Vector3 m_MenuItemOffset = Vector3.zero;
    FsmBool m_IsShow;
    FsmGameObject m_ShareFsmObj;
    FsmGameObject m_MsgBoxFsmObj;
    FsmVector3 m_ShareShowFsmPos;
    FsmVector3 m_ShareHideFsmPos;
    FsmVector3 m_MsgBoxShowFsmPos;
    FsmVector3 m_MsgBoxHideFsmPos;
    FsmVector3 m_MenuFsmOffset;

    [SerializeField]
    GameObject m_SecretaryRedPoint;

    /// <summary>
    /// Filled in OnPrepareMenu; OnEnable uses it to reach the music list entry.
    /// </summary>
    Dictionary<string, EntryPointObject> m_EntryMenuDict = new Dictionary<string, EntryPointObject>();

    public LanternGuideMgr LanternGuidMgr { private get; set; }

    /// <summary>
    /// Starts folded, and only while folded does RefreshMenuNew show the summary badge.
    /// </summary>
    bool m_IsFold = true;

    void Awake()
    {
        // These names must match variables defined on the FSM; ReInstallPos writes into the
        // references cached here.
        m_IsShow = m_PlayMakerFsm.FsmVariables.GetFsmBool("isShow");
        m_MenuFsmOffset = m_PlayMakerFsm.FsmVariables.GetFsmVector3("MenuOffset");

        m_ShareFsmObj = m_PlayMakerFsm.FsmVariables.GetFsmGameObject("Share");
        m_ShareShowFsmPos = m_PlayMakerFsm.FsmVariables.GetFsmVector3("ShareShowPos");
        m_ShareHideFsmPos = m_PlayMakerFsm.FsmVariables.GetFsmVector3("ShareHidePos");

        m_MsgBoxFsmObj = m_PlayMakerFsm.FsmVariables.GetFsmGameObject("MsgBox");
        m_MsgBoxShowFsmPos = m_PlayMakerFsm.FsmVariables.GetFsmVector3("MsgBoxShowPos");
        m_MsgBoxHideFsmPos = m_PlayMakerFsm.FsmVariables.GetFsmVector3("MsgBoxHidePos");

        OnPrepareMenu();
    }

    void OnEnable()
    {
        // Music list visibility follows guide progress; nothing happens if no entry uses that
        // name.
        string entryPoint = EntryPointMenu.MusicList.ToString();
        if (m_EntryMenuDict.ContainsKey(entryPoint))
        {
            m_EntryMenuDict[entryPoint].SetActive(NewGuideData.MusicListIsOpened());
        }
    }

    void OnDestroy()
    {
        StarShowData.UnRegistOnChangeTips(ShowStarShowTips);
    }

    public void OnShow()
    {
        UIUtils.SetActive(m_Menu, true);
        InitStarShow();
        RefreshMenuNew();
        if (this.Glob_FlyStateControl != null)
        {
            this.Glob_FlyStateControl.AttachFlyState();
        }

        QuestData.RegisterOnChangeReward(ShowSecretorRedPoint);
        PushFuncData.RegisterOnNewPush(ShowSecretorRedPoint);
        OnMenuInit();
    }

    /// <summary>
    /// Must run after Sort has set m_MenuOffset. Each panel gets its anchor plus its own offset,
    /// and a second position moved by m_MenuItemOffset; with isShow true the show position is the
    /// shifted one, otherwise the hide position is shifted the opposite way.
    /// </summary>
    void ReInstallPos()
    {
        // An unfolded menu moves to the new offset at once, while a folded one only gets the new
        // FSM offset.
        if (!m_IsFold && m_Menu != null)
        {
            m_Menu.transform.localPosition = m_MenuOffset;
        }

        m_MenuFsmOffset.Value = m_MenuOffset;
        // Undoes the scale Sort multiplied in: two columns of 100 at scale 0.5 give -114, and
        // dividing by 0.5 gives -228.
        m_MenuItemOffset.x = m_MenuOffset.x / transform.localScale.x;
        m_MenuItemOffset.y = m_MenuOffset.y / transform.localScale.y;
        m_MenuItemOffset.z = m_MenuOffset.z / transform.localScale.z;

        if (m_MsgBox != null)
        {
            // attach msgbox
            Invoke("AttachMsgBox", 0.3f);
            m_MsgBoxFsmObj.Value = MsgBoxUI_BoxCtrl.BoxPanelParent.gameObject;
            if (m_IsShow.Value)
            {
                m_MsgBoxHideFsmPos.Value = transform.TransformPoint(m_MsgBox.localPosition + m_MsgBoxCtrlOffset);
                m_MsgBoxShowFsmPos.Value = transform.TransformPoint(m_MsgBox.localPosition + m_MenuItemOffset + m_MsgBoxCtrlOffset);
            }
            else
            {
                m_MsgBoxShowFsmPos.Value = transform.TransformPoint(m_MsgBox.localPosition + m_MsgBoxCtrlOffset);
                m_MsgBoxHideFsmPos.Value = transform.TransformPoint(m_MsgBox.localPosition - m_MenuItemOffset + m_MsgBoxCtrlOffset);
            }
        }

        if (m_ShareTrans != null)
        {
            // Same delayed attach and position pair as the message box, but using the capture
            // offset.
            Invoke("AttachPhotoCapture", 0.3f);
            m_ShareFsmObj.Value = PhotoCaptureControl.PhotoCapturePanel.gameObject;
            if (m_IsShow.Value)
            {
                m_ShareHideFsmPos.Value = transform.TransformPoint(m_ShareTrans.localPosition + m_CaptureOffset);
                m_ShareShowFsmPos.Value = transform.TransformPoint(m_ShareTrans.localPosition + m_MenuItemOffset + m_CaptureOffset);
            }
            else
            {
                m_ShareShowFsmPos.Value = transform.TransformPoint(m_ShareTrans.localPosition + m_CaptureOffset);
                m_ShareHideFsmPos.Value = transform.TransformPoint(m_ShareTrans.localPosition - m_MenuItemOffset + m_CaptureOffset);
            }
        }
    }

    void AttachMsgBox()
    {
        MsgBoxUI_BoxCtrl.AttachMsgBox(m_MsgBox, transform.localScale);
        // Places the panel at the unshifted anchor position that ReInstallPos also computes.
        MsgBoxUI_BoxCtrl.BoxPanelParent.position = transform.TransformPoint(m_MsgBox.localPosition + m_MsgBoxCtrlOffset);
    }

    void AttachPhotoCapture()
    {
        // Photo start and end are reported to RoomUI_Control.roomcontrol, which must exist when
        // this delayed call runs.
        PhotoCaptureControl.AttachPhotoCapture(m_ShareTrans, transform.localScale, false,
        RoomUI_Control.roomcontrol.OnStartPhotoCallback, 
        RoomUI_Control.roomcontrol.OnEndPhotoCallback, 
        0);

        PhotoCaptureControl.PhotoCapturePanel.position = transform.TransformPoint(m_ShareTrans.localPosition + m_CaptureOffset);
    }

    /// <summary>
    /// Undoes OnShow by detaching both panels and removing the two handlers it registered.
    /// </summary>
    public void OnHide()
    {
        MsgBoxUI_BoxCtrl.DettachMsgBox();
        PhotoCaptureControl.DettachPhotoCapture();

        QuestData.UnRegisterOnChangeReward(ShowSecretorRedPoint);
        PushFuncData.UnRegisterOnNewPush(ShowSecretorRedPoint);
    }

    /// <summary>
    /// StarShowData calls this when its tip state changes; OnPrepareMenu registers it and OnDestroy
    /// removes it.
    /// </summary>
    void ShowStarShowTips(bool isShowTips)
    {
        if (m_StarShowRedPoint != null)
        {
            m_StarShowRedPoint.SetActive(isShowTips);
        }
        RefreshMenuNew();
    }

    /// <summary>
    /// ORs the badge sources into one flag. Message box and star show only count when the summary
    /// badge exists; lantern alerts and secretary items only count when their own badges exist.
    /// </summary>
    public void RefreshMenuNew()
    {
        bool isNew = false;

        if (m_RedPointObject != null)
        {
            isNew |= MsgBoxData.NewCountAll > 0;
            isNew |= StarShowData.HasTips;
        }

        if (m_VitRedPoint != null)
        {
            isNew |= LanternData.AlertCount > 0;
            m_VitRedPoint.SetActive(LanternData.AlertCount > 0);
        }

        if (m_SecretaryRedPoint != null)
        {
            bool isActive = QuestData.HasRewardCount > 0 ||
                            PushFuncData.HasNewPush ||
                            QuestData.HasNewDailyPush ||
                            QuestData.HasNewSidePush ||
                            QuestData.HasNewActivityPush;
            isNew |= isActive;
            UIUtils.SetActive(m_SecretaryRedPoint, isActive);
        }

        UIUtils.SetActive(m_RedPointObject, m_IsFold && isNew);
    }

    /// <summary>
    /// With the star show function off, the badge stays hidden and no refresh runs; with it on,
    /// ShowStarShowTips sets it from the current tips.
    /// </summary>
    void InitStarShow()
    {
        if (m_StarShowRedPoint != null)
        {
            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.StarShow))
            {
                m_StarShowRedPoint.SetActive(true);
                ShowStarShowTips(StarShowData.HasTips);
            }
            else
            {
                m_StarShowRedPoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Call after entry visibility changes, so that positions and panel offsets are recomputed in
    /// this order.
    /// </summary>
    public void OnMenuInit()
    {
        Sort();
        ReInstallPos();
    }

    void OnPrepareMenu()
    {
        StarShowData.RegistOnChangeTips(ShowStarShowTips);
        // The first SetActive call on each entry also builds that entry's room type cache.
        m_EntryPointList.ForEach(each => { m_EntryMenuDict[each.EntryPoint] = each; each.SetActive(RoomData.RoomType); });
        // Applies the music list guide rule, then the loop below applies the room type setting to
        // every entry again.
        OnEnable();
        EntryPointObject reObj = null;
        for (int i = 0; i < m_EntryPointList.Count; i++)
        {
            reObj = m_EntryPointList[i];
            reObj.SetActive(RoomData.RoomType);
        }
    }

    /// <summary>
    /// Unity calls this in the editor when inspector values change, so the grid lays itself out
    /// again while editing.
    /// </summary>
    void OnValidate()
    {
        Sort();
    }

    void Sort()
    {
        EntryPointObject reObj = null;
        int row = 0;
        int col = 0;
        // Starts at -1, so it ends at the active count minus one; with no active entries it stays
        // -1, and -1/m_Row truncates to 0.
        int sizeCnt = -1;
        for (int i = 0; i < m_EntryPointList.Count; i++)
        {
            reObj = m_EntryPointList[i];
            if (reObj.IsActive)
            {
                sizeCnt++;
            }
        }

        // With 6 active entries and m_Row 4, 5/4 is 1, so column 0 (indices 0 to 3) sits one width
        // right of m_FirstPos and column 1 (indices 4 and 5) sits at m_FirstPos.
        Vector3 firstPos = m_FirstPos + Vector3.right * (sizeCnt/m_Row) * m_MarginWidth;
        int idx = 0;
        for (int i = 0; i < m_EntryPointList.Count; i++)
        {
            reObj = m_EntryPointList[i];
            if (reObj.IsActive)
            {
                row = idx % m_Row;
                col = idx / m_Row;
                idx++;
            }
            // Inactive entries are still moved, reusing the cell of the last active entry before
            // them, or the first cell if there is none.
            reObj.LocalPosition = firstPos - new Vector3(col * m_MarginWidth, row * m_MarginHeight, 0.0f);
        }

        int size = sizeCnt/m_Row;
        // Width of all columns at the x scale, plus 14, pointing left: two columns of 100 at scale
        // 1 give 214.
        m_MenuOffset = ((size+1) * m_MarginWidth * transform.localScale.x + 14) * Vector3.left;
    }

    /// <summary>
    /// Does nothing if the FSM or its isShow flag is missing, or if the flag is already true.
    /// </summary>
    public void SendHideEvent()
    {
        if (m_PlayMakerFsm != null && m_IsShow != null && !m_IsShow.Value)
        {
            m_PlayMakerFsm.SendEvent("OnClick");
        }
    }

    public void SetHide()
    {
        UIUtils.SetActive(m_Menu, false);
    }

    void ShowSecretorRedPoint()
    {
        RefreshMenuNew();
    }

    /// <summary>
    /// Folding sets the summary badge from the secretary sources only. Unfolding first finishes the
    /// lantern MultiIntro5 guide step when the room is at that step, then runs OnShow again.
    /// </summary>
    void OnClickMenuBtn(bool isIn)
    {
        m_IsFold = isIn;

        if (isIn)
        {
            bool isActive = QuestData.HasRewardCount > 0 ||
                            PushFuncData.HasNewPush ||
                            QuestData.HasNewDailyPush ||
                            QuestData.HasNewSidePush||
                            QuestData.HasNewActivityPush;
            UIUtils.SetActive(m_RedPointObject, isActive);
        }
        else
        {
            if (RoomData.RoomType == CreateRoomType.Lantern &&
                LanternGuidMgr != null &&
                LanternData.CurentGuideSmallStep == LanternGuideSmallStep.MultiIntro5)
            {
                LanternGuidMgr.FinishedGuide(LanternGuideSmallStep.MultiIntro5);
            }
            OnShow();
        }
    }
}

[Serializable]
public class EntryPointObject
{
    [SerializeField]
    GameObject m_EntryGameObject;
    [SerializeField]
    List<RoomEntryPointActive> m_RoomEntryActives;
    [SerializeField, EnumStringAttribute(typeof(EntryPointMenu)), ] string m_EntryPoint = EntryPointMenu.None.ToString();

    Dictionary<CreateRoomType, bool> m_RoomEntryActiveDict = new Dictionary<CreateRoomType, bool>();

    public string EntryPoint { get { return m_EntryPoint; } }

    public bool IsActive { get { return m_EntryGameObject.activeSelf; } }

    public Vector3 LocalPosition
    {
        set {
            if (m_EntryGameObject != null)
            {
                m_EntryGameObject.transform.localPosition = value;
            }
        }
    }

    /// <summary>
    /// Builds the lookup on first use, with a later row for the same room type winning; a room type
    /// missing from the list leaves the object unchanged.
    /// </summary>
    public void SetActive(CreateRoomType roomType)
    {
        if (m_RoomEntryActiveDict.Count <=0)
        {
            m_RoomEntryActives.ForEach(point => { m_RoomEntryActiveDict[point.RoomType] = point.IsActive; });
        }

        if (m_RoomEntryActiveDict.ContainsKey(roomType))
        {
            m_EntryGameObject.SetActive(m_RoomEntryActiveDict[roomType]);
        }
    }

    /// <summary>
    /// With an empty list the object is left untouched. The cache built by the other overload is
    /// not rebuilt, so later room type calls still use the values captured at first use.
    /// </summary>
    public void SetActive(bool isActive)
    {
        m_RoomEntryActives.ForEach(point => { point.IsActive = isActive; UIUtils.SetActive(m_EntryGameObject, isActive); });
    }
}

[Serializable]
public class RoomEntryPointActive
{
    public CreateRoomType RoomType;
    public bool IsActive;
}
