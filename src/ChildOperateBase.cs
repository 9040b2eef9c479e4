/*
 * Runs one child's panel in the child home. It shows the child's name, level, gender, out/in state
 * and grow-up values from a ChildAttr, builds the child's 3D model, and turns button clicks into
 * server requests or calls on ChildHomeCtrl. SetChildInfo must be called first, since it stores
 * the attribute and home controller, fills the labels through InitShowUI and starts the coroutine
 * that loads the model. Start registers handlers for out/in results, attribute syncs, renames and
 * grow-up changes, and each handler redraws part of the panel from CurrentAttr. ClearBaseData
 * releases the child and drops the references so the panel can be reused.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.SystemSetting;
using System.Collections;
using UnityEngine;

public class ChildOperateBase : NetMonoBehaviour
{
    [SerializeField]
    private UILabel m_ChildName;

    [SerializeField]
    private UILabel m_ChildLevel;

    [SerializeField]
    private UISprite m_ChildGender;

    [SerializeField]
    private UILabel m_OutState;

    [SerializeField]
    private UISprite m_OutBtnSprite;

    [SerializeField]
    private UISprite m_InBtnSprite;

    [SerializeField]
    private UIImageButton m_OutBtn;

    [SerializeField]
    private ChangeChildName m_ChildChangeNameObj;

    [SerializeField]
    private Transform m_childPos;

    [SerializeField]
    private int m_CameraLevel;

    /// <summary>
    /// The animation state played when the child is touched; PlayTouch returns the child to Stand
    /// afterwards.
    /// </summary>
    [SerializeField]
    private ChildStateType m_ChildStateType = ChildStateType.Touch;
    [SerializeField]
    private GameObject m_Loading;
    [SerializeField]
    private GameObject m_Blocking;

    [SerializeField]
    private GameObject m_Child_Back;

    [SerializeField]
    private ChildGrowUpValue m_GrowUpValue;

    [SerializeField]
    private HUDText m_HUDText;

    [SerializeField]
    private BoxCollider m_TouchArea;

    [SerializeField]
    private GameObject m_MenuObj;

    [SerializeField]
    private ChildTitleCtrl m_ChangeTitle;

    [SerializeField]
    private GameObject m_Achievement;

    /// <summary>
    ///   Duration of the touch action before the child stands again.
    /// </summary>
    private float m_TouchAniIntervalTime = 2.5f;

    /// <summary>
    ///   The coroutine of the touch child action.
    /// </summary>
    private CoroutineHelper m_TouchCoroutine;

    /// <summary>
    /// Set for the whole run of PlayTouch, so a second touch during the animation does not restart
    /// it.
    /// </summary>
    private bool m_IsTouching;
    private uint m_CurrentChildId;

    // Creation of model
    private CoroutineHelper m_CreatModel;
    private ChildHomeCtrl m_HomeCtrl;
    /// <summary>
    /// Cached in InitShowUI; RefreshOutInfo and OnClickOut compare its role ID with the child's
    /// BringOutID.
    /// </summary>
    private PlayerBase m_MainPlayer;
    private NewChild m_operateNewChild;
    /// <summary>
    /// Assigned only by SetChildInfo and cleared by ClearBaseData; every server handler here reads
    /// it.
    /// </summary>
    public ChildAttr CurrentAttr { get; private set; }

    public NewChild NewChild
    {
        get
        {
            return m_operateNewChild;
        }
    }

    public bool IsTouching
    {
        get
        {
            return m_IsTouching;
        }
        set
        {
            m_IsTouching = value;
        }
    }

    private void Start()
    {

        // The level-up message and the grow-up refresh message share one handler, because both
        // only need the values redrawn from CurrentAttr.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestOutOrNotRes, RefreshOutButton);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SynChildAttrInfo,RefreshButtonSyn);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChangeChildNameRes, OnChangeChildNameRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshChildGrowUpInfo, OnRefreshChildGrowUpInfo);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildLevelUp,OnRefreshChildGrowUpInfo);
        if (m_HUDText != null)
        {
            m_HUDText.font = GlobalValue.s_UIFont;
        }
    }

    public void ChangePos(Camera backCamera, Camera mainCamera)
    {
        if (backCamera != null && m_Child_Back != null)
        {
            // Projects the back anchor into screen space with the background camera, then back
            // into world space with the main camera, so the panel sits where the anchor appears on
            // screen. z is then zeroed to keep the panel on the UI plane.
            Vector3 screen = backCamera.WorldToScreenPoint(m_Child_Back.transform.position);
            Vector3 newPos = mainCamera.ScreenToWorldPoint(screen);
            newPos.z = 0;
            transform.position = newPos;
        }
    }

    private void OnChangeChildNameRes(GameMsgBase Msg)
    {
        GameMsg_S2C_ChangeChildNameRes msg = Msg as GameMsg_S2C_ChangeChildNameRes;

        if (msg != null)
        {
            // A result of 0 means success. Any other code selects an error tip; for example, 3
            // shows "ChildChnageName_Error_3".
            if (msg.m_requestRes == 0)
            {
                // A rename of a different child from the one shown leaves this panel unchanged.
                if (CurrentAttr != null && CurrentAttr.ChildID == msg.m_ChildID)
                {
                    CurrentAttr.StrChildName = msg.m_strChildName;
                    Debug.Log("m_CurrentAttr.StrChildName==" + CurrentAttr.StrChildName);
                    RefreshChildName();
                }
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildChnageName_Error_" + msg.m_requestRes.ToString()), null);
            }
            // The rename panel closes on both success and failure.
            UIUtils.SetActive(m_ChildChangeNameObj, false);
        }

    }
    private void RefreshOutButton(GameMsgBase Msg)
    {
        GameMsg_S2C_RequestOutOrNotRes msg = Msg as GameMsg_S2C_RequestOutOrNotRes;
        if (msg!=null)
        {
          // The result can list several children; the out state is redrawn for each entry that
          // matches the child shown here.
          if (msg.m_requestRes==0)
          {
              for (int i = 0; i < (msg.m_RefreshAttr.Count); i++)
              {
                  var item = msg.m_RefreshAttr[i];
                  if (item != null && item.ChildID == CurrentAttr.ChildID)
                  {
                      RefreshOutInfo();
                  }
              }
          }
        }
    }


    private void RefreshButtonSyn(GameMsgBase Msg)
    {
        GameMsg_S2C_SynChildAttrInfo msg = Msg as GameMsg_S2C_SynChildAttrInfo;
        if (msg != null)
        {
            // The sync is applied for every sync type, but only type 2 also redraws the out/in
            // state.
            ChildData.SynRefreshChildAtte(msg.m_RefreshAttr);

            if (msg.m_SynType == 2)
            {
                RefreshOutInfo();
            }
        }
    }

    /// <summary>
    ///   Setup the ui in child home
    /// </summary>
    /// <param name="attr"> Child attrBase. </param>
    /// <param name="ctrl"> ChildHome </param>
    public void SetChildInfo(ChildAttr attr, ChildHomeCtrl ctrl)
    {
        // CurrentAttr must be stored before InitShowUI, which reads it.
        CurrentAttr = attr;
        m_HomeCtrl = ctrl;
        InitShowUI();
        if (attr != null)
        {
            m_operateNewChild = ChildData.CreateNewChild(attr);
            m_operateNewChild.ChangeCurrentLayer(GameLayer.Player_UI, GameLayer.Player);
            if (m_CreatModel == null)
            {
                // The helper is created once and reused, so later calls restart model creation on
                // the same helper.
                m_CreatModel = new CoroutineHelper(this,CreateChildModel);
            }
            m_CreatModel.StartCoroutine(true);
        }
        else
        {
            // With no child, only the grow-up panel is hidden; InitShowUI does nothing for null,
            // so the labels keep their old text.
            UIUtils.SetActive(m_GrowUpValue, false);
        }
    }

    private void OnRefreshChildGrowUpInfo(GameMsgBase Msg)
    {
        // The message content is ignored; the values are redrawn from CurrentAttr, which the level
        // label relies on already being up to date.
        if (m_GrowUpValue != null)
        {
            m_GrowUpValue.ShowValueProgress(CurrentAttr);
        }

        //grow up child level will synn to client, so set this label is ok.
        if (CurrentAttr != null)
        {
            UIUtils.LabelShow(m_ChildLevel,CurrentAttr.ChildLevel);
        }
    }

    public void InitOperateBase(bool achivementActive)
    {
        UIUtils.SetActive(m_ChangeTitle, false);
        UIUtils.SetActive(m_Achievement, achivementActive);
        // Every open starts with the title panel and the menu closed.
        SetMenuOpen(false);
    }

    public void InitShowUI()
    {
        if (CurrentAttr != null)
        {
            UIUtils.SetActive(m_ChildChangeNameObj, false);
            UIUtils.LabelShow(m_ChildName,CurrentAttr.StrChildName);
            UIUtils.LabelShow(m_ChildLevel, CurrentAttr.ChildLevel);

            // The main player is captured only here, so the out-state logic depends on InitShowUI
            // having run with a non-null child.
            m_MainPlayer = CommonLogicData.MainPlayer;
            // Picks the gender icon sprite: "t_nan" for a boy and "t_nv" otherwise.
            string bg = CurrentAttr.IsBoy ? "t_nan" : "t_nv";
            UIUtils.SpriteShow(m_ChildGender, bg);

            RefreshOutInfo();
            // The grow-up panel is shown only while the ChildGrowUp function switch is on.
            if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp))
            {
                UIUtils.SetActive(m_GrowUpValue, true);
                if (m_GrowUpValue != null)
                {
                    m_GrowUpValue.ShowValueProgress(CurrentAttr);
                }
            }
            else
            {
                UIUtils.SetActive(m_GrowUpValue, false);
            }
        }
    }





    private void RefreshChildName()
    {
        UIUtils.LabelShow(m_ChildName, CurrentAttr.StrChildName);
    }

    private void SetLoading(bool isLoading)
    {
        UIUtils.SetActive(m_Loading, isLoading);
        // The blocking object is toggled together with the loading indicator, so input is held
        // back while the model is being built.
        UIUtils.SetActive(m_Blocking, isLoading);
        ChildData.SetLoading(m_operateNewChild, isLoading);
    }

    private IEnumerator CreateChildModel()
    {
        SetLoading(true);
        if (m_operateNewChild != null)
        {
            // Steps the inner enumerator by hand, waiting one frame per step. Anything it yields
            // is discarded, so a wait inside it lasts just one frame.
            IEnumerator itor = m_operateNewChild.CreateChildPhysics(false);
            while (itor.MoveNext())
            {
                yield return null;
            }
            m_operateNewChild.SetChildStyleState(ChildStageState.Normal, ChildStateType.Stand);
            // The finished model is set standing and snapped to the m_childPos anchor.
            m_operateNewChild.cachedTransform.position = m_childPos.position;
            m_operateNewChild.cachedTransform.rotation = m_childPos.rotation;
        }
        
        // Loading is switched off even when there was no child to build.
        SetLoading(false);
    }

    private void RefreshOutInfo()
    {
        if (CurrentAttr == null)
        {
            return;
        }

        // BringOutID is the role ID of whoever has taken the child out, and 0 means the child is
        // at home.
        if (CurrentAttr.BringOutID > 0)
        {
            string name = null;

            if (m_MainPlayer!=null&&m_MainPlayer.RoleAttr!=null)
            {
                // Shows the main player's own name when they took the child out, and otherwise the
                // couple partner's name.
                name =CurrentAttr.BringOutID== m_MainPlayer.RoleAttr.RoleID ? m_MainPlayer.RoleAttr.RoleName : CoupleData.m_MyCoupleInfo.m_CoupleName;
            }
            
            UIUtils.LabelShow(m_OutState, "Child_Home_OutTips", name);

            // Taken out by the main player: the button stays enabled and shows the "in" sprite, so
            // a tap brings the child back. Taken out by the partner: the button is disabled.
            if (CurrentAttr.BringOutID == m_MainPlayer.RoleAttr.RoleID)
            {
                UIUtils.SetButtonEnable(m_OutBtn, true);
                UIUtils.SetActive(m_OutBtnSprite, false);
                UIUtils.SetActive(m_InBtnSprite, true);
            }
            else
            {
                UIUtils.SetButtonEnable(m_OutBtn, false);
                UIUtils.SetActive(m_OutBtnSprite, true);
                UIUtils.SetActive(m_InBtnSprite, false);
            }

            UIUtils.SetActive(m_OutState, true);
        }
        else
        {
            // At home: the button is enabled with the "out" sprite.
            UIUtils.SetButtonEnable(m_OutBtn, true);
            UIUtils.SetActive(m_OutBtnSprite, true);
            UIUtils.SetActive(m_InBtnSprite, false);
            UIUtils.SetActive(m_OutState, false);
        }
    }
    private void OnClickDressUP()
    {
        if (m_HomeCtrl != null)
        {
            m_HomeCtrl.OpenBagByDressUp(CurrentAttr);
        }
    }
    private void OnClickOut()
    {
        byte type = 0;
        if (CurrentAttr == null)
        {
            return;
        }

        if (m_MainPlayer == null || m_MainPlayer.RoleAttr == null)
        {
            return;
        }
 
        //When another player has brought out child, nothing to do.
        if (CurrentAttr.BringOutID != 0 && CurrentAttr.BringOutID != m_MainPlayer.RoleAttr.RoleID)
        {
            return;
        }

        //When there isn't any player have brought out, request to out.
        if (CurrentAttr.BringOutID == 0)
        {
            type = 0;
        }
        //When was brought out by main player self, request to bring in.
        else
        {
            type = 1;
        }

        // The type is captured by the lambda, so the request carries 0 to take the child out or 1
        // to bring it in. The reply is handled by RefreshOutButton.
        MsgSender.SendMsg<GameMsg_C2S_RequestOutOrNot>(msg =>
        {
            if (msg != null && CurrentAttr != null)
            {
                msg.m_ChildID = CurrentAttr.ChildID;
                msg.m_Type = type;
            }
        }, GameMsgType.MSG_S2C_RequestOutOrNotRes);
    }

    private void OnClickSentAway()
    {
        // Only the "yes" choice runs SentAwayChild.
        TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("Child_Home_SentAway"), SentAwayChild, null);
    }

    private void OnClickFood()
    {
        // Food, study and play differ only in the item type they pass. While the grow-up switch is
        // off, all three show the same "ChildGrowUp_Close" tip.
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp))
        {
            if (m_HomeCtrl != null)
            {
                m_HomeCtrl.OnenUseItemByType(ItemChildProps_Type.Food, CurrentAttr);
            }
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildGrowUp_Close"), null);
        }

    }

    private void OnClickStudy()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp))
        {
            if (m_HomeCtrl != null)
            {
                m_HomeCtrl.OnenUseItemByType(ItemChildProps_Type.Study, CurrentAttr);
            }
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildGrowUp_Close"), null);
        }
    }

    private void OnClickPlay()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp))
        {
            if (m_HomeCtrl != null)
            {
                m_HomeCtrl.OnenUseItemByType(ItemChildProps_Type.Play, CurrentAttr);
            }
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildGrowUp_Close"), null);
        }
    }

    private void OnClickTouch(GameObject go)
    {
        // The touch animation needs a built child and no touch already playing. The home menu
        // check below runs either way.
        if (!m_IsTouching && m_operateNewChild != null)
        {
            if (m_TouchCoroutine == null)
            {
                m_TouchCoroutine = new CoroutineHelper(MainCoroutine.mainCoroutine, PlayTouch);
            }
            m_TouchCoroutine.StartCoroutine(true);
        }
        // The home controller is asked to refresh the menu only while this panel's menu is hidden.
        if (m_HomeCtrl != null && !m_MenuObj.activeSelf)
        {
            m_HomeCtrl.OnRefreshMenuShow(this);
        }
    }

    private void SentAwayChild()
    {
        // No processor for MSG_S2C_SendAwayChildRes is registered in this class.
        MsgSender.SendMsg<GameMsg_C2S_SendAwayChild>(msg =>
        {
            if (msg != null && CurrentAttr != null)
            {
                msg.m_ChildID = CurrentAttr.ChildID;
            }
        }, GameMsgType.MSG_S2C_SendAwayChildRes);
    }

    private void OnChangeName()
    {
        // The panel is activated before it is filled with the current child.
        UIUtils.SetActive(m_ChildChangeNameObj, true);

        if (m_ChildChangeNameObj != null)
        {
            m_ChildChangeNameObj.InitChangeName(CurrentAttr);
        }
    }

    private void OnClickAchieve()
    {
        UIUtils.SetActive(m_ChangeTitle, true);
        if (m_ChangeTitle != null)
        {
            // Passes this panel to the title control.
            m_ChangeTitle.OnShowWnd(this);
        }
    }

    public void SetMenuOpen(bool isShow)
    {
        UIUtils.SetActive(m_MenuObj, isShow);
    }

    public void CloseValueTips(bool isInstantly)
    {
        if (m_GrowUpValue != null)
        {
            m_GrowUpValue.CloseValueTips(isInstantly);
        }
    }

    public void ClearBaseData()
    {
        // The child is released while CurrentAttr still refers to it, and only then are the
        // references dropped.
        ChildData.ReleaseChild(CurrentAttr);
        UIUtils.SetActive(m_GrowUpValue, false);
        m_operateNewChild = null;
        CurrentAttr = null;
        m_MainPlayer = null;
    }
    public void AddExpEffect(ChildPropInfo newInfo, int count)
    {
        if (newInfo != null)
        {
            CItemInfo itemInfo = StaticData.ItemDataMgr.GetByID(newInfo.PorpsId);
            if (itemInfo != null)
            {
                if (newInfo.MoodVlaue != 0)
                {
                    // Each change is scaled by the item count and skipped when it is zero. For
                    // example, a mood value of -5 with a count of 3 shows the "Child_Mood" text
                    // followed by -15 in red, while a positive amount shows in green.
                    int moodValue = count * newInfo.MoodVlaue;
                    string str = SystemTips.GetTipsContent("Child_Mood") + moodValue.ToString();
                    Color color = Color.white;
                    if (moodValue < 0)
                    {
                        color = Color.red;
                    }
                    else
                    {
                        color = Color.green;
                    }
                    HUDTextAdd(str, color);

                }

                if (newInfo.ExpValue != 0)
                {
                    int expValue = count * newInfo.ExpValue;
                    string str = SystemTips.GetTipsContent("Child_Exp") + expValue.ToString();
                    // Experience is always shown in green, whatever its sign.
                    HUDTextAdd(str, Color.green);
                }

                if (newInfo.FatigueValue != 0)
                {
                    // Same rule as mood: a fatigue value of 4 with a count of 2 shows 8 in green.
                    int value = count * newInfo.FatigueValue;
                    string str = SystemTips.GetTipsContent("Child_Fatigue") + value.ToString();
                    Color color = Color.white;
                    if (value < 0)
                    {
                        color = Color.red;
                    }
                    else
                    {
                        color = Color.green;
                    }
                    HUDTextAdd(str, color);
                }

            }
        }

    }

    private void HUDTextAdd(string str, Color color)
    {
        if (m_HUDText != null)
        {
            Vector3 originPos = m_HUDText.transform.localPosition;
            m_HUDText.transform.localPosition = originPos;
            m_HUDText.Add(str, color, 0f);
        }
    }

    private IEnumerator PlayTouch()
    {
        m_IsTouching = true;
        if (m_operateNewChild == null)
        {
            yield break;
        }
        m_operateNewChild.ChangeChildStyleType(m_ChildStateType);

        // Holds the touch pose for m_TouchAniIntervalTime seconds (2.5 by default) before standing
        // again.
        yield return new WaitForSeconds(m_TouchAniIntervalTime);

        // Checked again because ClearBaseData can drop the child during the wait.
        if (m_operateNewChild == null)
        {
            yield break;
        }

        m_operateNewChild.ChangeChildStyleType(ChildStateType.Stand);
        m_IsTouching = false;
    }
}
