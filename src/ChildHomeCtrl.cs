/*
 * Drives the children's home window: it fills one operate slot per child from ChildData, answers
 * server results for mall goods, sending a child away, dress-up, divorce and grow-up props, and
 * plays the props-use sequence. A props use runs in order: MutipleUseItem remembers the item and
 * child, OnConfirmClick sends the request, and OnUseGrowUpPropsRes starts a coroutine. That
 * coroutine loads the animation and effect models, puts on the props clothes, hides the child's
 * slot and plays the animation. The animation's end callback then destroys the effects, releases
 * resources, restores clothes and shows the slot again. The CHILD_BAGOPEN event toggles
 * m_NeedMask, which drives the back camera's culling mask and suppresses some popups.
 * LabelLineData is a separate plain holder for two level configs, a string callback and a name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Tips;

using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.Mall;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.SystemSetting;

using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Couple;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Scene;

using LoveDance.Client.Loader;


public class ChildHomeCtrl : UIWnd
{

    /// <summary>
    /// One slot per child. InitChildModel pairs slot i with ChildData.GetAttrByIndex(i), so slot
    /// order matches the order of the child data.
    /// </summary>
    [SerializeField] ChildOperateBase[] m_OperateBase;
    /// <summary>
    /// Its culling mask is edited by ChangeMask on layers 9 and 10. It is also handed to each
    /// slot's ChangePos together with m_MainUICamera.
    /// </summary>
    [SerializeField] Camera m_BackCamera;
    [SerializeField] Camera m_MainUICamera;
    [SerializeField] ChildUseProps m_UseProps;
    /// <summary>
    /// Shown by OpenValueTipsBlocking while value tips are open, and hidden again by
    /// OnCloseValueTips and InitWnd.
    /// </summary>
    [SerializeField] GameObject m_CloseValueTips;
    
    [SerializeField] GameObject m_HelpObj;
    [SerializeField] GameObject m_ChildSettingBtn;
    [SerializeField] GameObject m_ChildSetting;
    [SerializeField] UICheckbox m_CheckBox;
    [SerializeField] UICheckboxExtern m_HelpInitCheckBox;
    [SerializeField] GameObject m_NormalHelp;
    [SerializeField] GameObject m_GrowUpHelp;
    [SerializeField] GameObject m_ExploreHelp;
    /// <summary>
    /// Quantity panel for batch use; MutipleUseItem fills it and OnConfirmClick reads its
    /// ItemCount.
    /// </summary>
    [SerializeField] ItemBagMutipleUse m_MutipleUse;

    /// <summary>
    /// Mirrors the last ChangeMask argument. While true, send-away results refresh without a popup
    /// and divorce notices are ignored.
    /// </summary>
    bool m_NeedMask = false;
    /// <summary>
    /// Effect instances spawned by PrepareOneModel during a props use; CallBack_PlayUseResult
    /// destroys them when the animation ends.
    /// </summary>
    List<GameObject> m_ModelList;

    /// <summary>
    /// Item and child remembered by MutipleUseItem for OnConfirmClick's request; both are reset to
    /// 0 when a grow-up result succeeds.
    /// </summary>
    uint m_UseItemID = 0;
    ushort m_ChildID = 0;
    /// <summary>
    /// Last type and attr passed to OnenUseItemByType, kept so RefreshUseProps can reopen the same
    /// props view.
    /// </summary>
    ItemChildProps_Type m_CurrentType;
    ChildAttr m_CurrentAttr = null;

    public override UIFlag UIID
    {
        get 
        {
            return UIFlag.ui_childhome; 
        }
    }

    /// <summary>
    /// Messenger listeners follow enable/disable, so only a visible window reacts to CHILD_BAGOPEN
    /// and the props refresh event.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();
        Messenger<bool>.AddListener("CHILD_BAGOPEN", ChangeMask);
        Messenger.AddListener("CHILDHOME_REFRESHPORPS", RefreshUseProps);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        Messenger<bool>.RemoveListener("CHILD_BAGOPEN", ChangeMask);
        Messenger.RemoveListener("CHILDHOME_REFRESHPORPS", RefreshUseProps);
    }

    /// <summary>
    /// Clears the shared child UI data when the window object is destroyed, the same cleanup
    /// OnClickClose does.
    /// </summary>
    private void OnDestroy()
    {
        ClearData();
    }

    /// <summary>
    /// Network processors are registered once on the first frame, unlike the messenger listeners,
    /// which come and go with OnEnable/OnDisable.
    /// </summary>
    private void Start()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_MALL_GETGOODSRESULT, OnGetGoodsResult);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SendAwayChildRes, OnSendAwayChildRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_ChildDressUpRes, OnChildDressUpRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestDivorceSuc, OnRequestDivorceSuc);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NotifyDivorced, OnNotifyDivorced);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UseGrowUpPropsRes, OnUseGrowUpPropsRes);
    }

    /// <summary>
    /// Reply to RequestMallGoods: only a dress-up goods list opens the child shop; other goods
    /// types are ignored.
    /// </summary>
    private void OnGetGoodsResult(GameMsgBase Msg)
    {
        GameMsg_S2C_MallGoodsInfo msg = Msg as GameMsg_S2C_MallGoodsInfo;
        if (msg != null)
        {
            if (msg.nGoodType == (int)GoodsType.Type_DressUp)
            {
                ShowChildShopUI();
            }
        }
    }

    /// <summary>
    /// On success, the window just refreshes if the mask is active or the main player made the
    /// request. Otherwise the tip names the couple partner and the child, and the refresh runs when
    /// OK is pressed.
    /// </summary>
    private void OnSendAwayChildRes(GameMsgBase Msg)
    {
        GameMsg_S2C_SendAwayChildRes msg = Msg as GameMsg_S2C_SendAwayChildRes;
        if (msg != null)
        {
            if (msg.m_requestRes == (int)SendAwayChild_Result.SUC)
            {
                if (m_NeedMask || msg.m_RoleID == CommonLogicData.MainPlayerID)
                {
                    RefreshWndShow();
                }
                else
                {
                    string str = SystemTips.GetTipsContent("MsgBox_ChildSendAway", CoupleData.CoupleName, msg.m_ChildName);
                    TipsBoxMgr.ShowOKTipsBox(str, RefreshWndShow);
                }
            }
        }
    }

    private void OnChildDressUpRes(GameMsgBase Msg)
    {
        GameMsg_S2C_ChildDressUpRes msg = Msg as GameMsg_S2C_ChildDressUpRes;
        if (msg != null)
        {
            if (msg.m_requestRes == (int)ChildDressUpRes.SUC)
            {
                RefreshWndShow();
            }
        }
    }

    /// <summary>
    /// After OK the whole window is rebuilt through InitWnd; nothing happens while the mask is on.
    /// </summary>
    private void OnRequestDivorceSuc(GameMsgBase Msg)
    {
        if (!m_NeedMask)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Child_Divorce"), InitWnd);
        }
    }

    private void OnNotifyDivorced(GameMsgBase Msg)
    {
        if (!m_NeedMask)
        {
            TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("Child_Divorce"), InitWnd);
        }
    }

    /// <summary>
    /// m_UseType 0 means success: the pending item and child are cleared, the props panel closes
    /// and the slot whose CurrentAttr.ChildID matches the message starts the presentation. Any
    /// other code picks a tip key by suffix, e.g. code 3 gives "ChildUseGrowUp_Error_3".
    /// </summary>
    private void OnUseGrowUpPropsRes(GameMsgBase Msg)
    {
        GameMsg_S2C_UseGrowUpPropsRes msg = Msg as GameMsg_S2C_UseGrowUpPropsRes;
        if (msg != null)
        {
            if (msg.m_UseType == 0)
            {
                m_ChildID = 0;
                m_UseItemID = 0;
                UIUtils.SetActive(m_UseProps, false);

                NewChild newChild = null;
                ChildOperateBase childOperate = null;
                if (m_OperateBase != null)
                {
                    for (int i = 0; i < m_OperateBase.Length; ++i)
                    {
                        if (m_OperateBase[i].CurrentAttr.ChildID == msg.m_ChildId)
                        {
                            newChild = m_OperateBase[i].NewChild;
                            childOperate = m_OperateBase[i];
                            break;
                        }
                    }
                }                
                if (newChild != null)
                {
                    ChildPropInfo newInfo = ItemDataMgr.GetChildPropsInfo(msg.m_ItemId);

                    StopCoroutine("PrepareUseResultRes");
                    // The server's item count is passed along so the slot's exp effect can reflect
                    // how many items were used.
                    StartCoroutine(PrepareUseResultRes(newChild, newInfo, childOperate, (int)msg.m_ItemCount));
                }
            }
            else
            {
                string str = "ChildUseGrowUp_Error_" + msg.m_UseType.ToString();
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent(str), null);
            }
        }
    }
    /// <summary>
    /// Every show rebuilds the window from current data and clears the new-child flag in the player
    /// settings.
    /// </summary>
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        InitWnd();
        PlayerSetting.ChildHasNew = false;

    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
        
    }

    /// <summary>
    /// Reads the ChildGrowUp switch once and passes it to every slot, resetting each slot's touch
    /// state. It then hides tips, the batch panel, props, help and settings, rebuilds the models
    /// and calls ChangeMask(false) so the back camera shows layers 9 and 10 again. The title
    /// checkbox is synced last from PlayerSetting.ChildTitleOpen.
    /// </summary>
    void InitWnd()
    {
        bool isOpenGrowUp = SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp);
        UIUtils.SetActive(m_ChildSettingBtn, isOpenGrowUp);

        if (m_OperateBase != null && m_OperateBase.Length > 0)
        {
            ChildOperateBase OperateBase;
            int count = m_OperateBase.Length;
            for (int i = 0; i < count; ++i)
            {
                OperateBase = m_OperateBase[i];
                if (OperateBase != null)
                {
                    OperateBase.InitOperateBase(isOpenGrowUp);

                    OperateBase.IsTouching = false;
                }
            }
        }

        UIUtils.SetActive(m_CloseValueTips, false);
        UIUtils.SetActive(m_MutipleUse, false);
        InitChildModel();
        ChangeMask(false);
        UIUtils.SetActive(m_UseProps, false);

        UIUtils.SetActive(m_HelpObj, false);
        UIUtils.SetActive(m_ChildSetting, false);
        if (m_CheckBox != null)
        {
            m_CheckBox.isChecked = PlayerSetting.ChildTitleOpen;
        }
    }

    void ClearData()
    {
        ChildData.ClearChildUIData();
    }

    /// <summary>
    /// A refresh always lifts the mask, restoring the back camera layers.
    /// </summary>
    public override void OnRefreshWnd()
    {
        base.OnRefreshWnd();
        ChangeMask(false);
    }

    /// <summary>
    /// Slots with no child data at their index are hidden, but SetChildInfo still receives the null
    /// attr so the slot can reset itself. ChangePos runs for every non-null slot.
    /// </summary>
    void InitChildModel()
    {
        ChildOperateBase OperateBase = null;
        ChildAttr attr = null;
        int count = (m_OperateBase != null) ? m_OperateBase.Length : 0;
        for (int i = 0; i < count; ++i)
        {
            OperateBase = m_OperateBase[i];
            if (OperateBase == null)
            {
                continue;
            }
            attr = ChildData.GetAttrByIndex(i);
            UIUtils.SetActive(OperateBase, (attr != null));
            OperateBase.SetChildInfo(attr, this);

            OperateBase.ChangePos(m_BackCamera, m_MainUICamera);
        }
    }

    /// <summary>
    /// Opens the child bag with this window's UIID and passes the given child attr as window data.
    /// </summary>
    public void OpenBagByDressUp(ChildAttr m_operateNewChild)
    {
        UIMgr.ShowUISync(UIFlag.ui_childbag, UIID, m_operateNewChild);
    }

    /// <summary>
    /// Asks the server for dress-up goods; OnGetGoodsResult opens the shop when the answer arrives.
    /// </summary>
    void RequestMallGoods()
    {
        MsgSender.SendMsg<GameMsg_C2S_MallGoodsInfo>(
            delegate(GameMsg_C2S_MallGoodsInfo msg)
            {
                if (msg != null)
                {
                    msg.nGoodType = (int)GoodsType.Type_DressUp;
                }
            },
            GameMsgType.MSG_S2C_MALL_GETGOODSRESULT
        );
    }
    /// <summary>
    /// Slots whose child ChildData no longer contains are cleared and hidden; the rest redraw their
    /// UI and stay visible.
    /// </summary>
    public void RefreshWndShow()
    {
        ChildOperateBase OperateBase = null;
        bool isContainchild = false;
        int count = (m_OperateBase != null) ? m_OperateBase.Length : 0;
        for (int i = 0; i < count; ++i)
        {
            OperateBase = m_OperateBase[i];
            if (OperateBase == null)
            {
                continue;
            }
            isContainchild = ChildData.ContainChild(OperateBase.CurrentAttr);
            if (!isContainchild)
            {
                OperateBase.ClearBaseData();
            }
            else
            {
                OperateBase.InitShowUI();
            }
            UIUtils.SetActive(OperateBase, isContainchild);
        }
    }

    /// <summary>
    /// Remembers type and attr before opening the props panel, so RefreshUseProps can show the same
    /// view again later.
    /// </summary>
    public void OnenUseItemByType(ItemChildProps_Type type, ChildAttr attr)
    {
        if (m_UseProps != null)
        {
            m_CurrentType = type;
            m_CurrentAttr = attr;
            UIUtils.SetActive(m_UseProps, true);
            m_UseProps.OpenPorpsUIByType(type, attr);
        }
    }

    /// <summary>
    /// Makes the menus exclusive: only the passed slot's menu is set open, every other slot's menu
    /// is closed.
    /// </summary>
    public void OnRefreshMenuShow(ChildOperateBase OperateBase)
    {
        if (OperateBase != null && m_OperateBase != null)
        {
            for (int i = 0; i < m_OperateBase.Length; ++i)
            {
                if (OperateBase == m_OperateBase[i])
                {
                    m_OperateBase[i].SetMenuOpen(true);
                }
                else
                {
                    m_OperateBase[i].SetMenuOpen(false);
                }
            }
        }
    }

    public void OpenValueTipsBlocking()
    {
        UIUtils.SetActive(m_CloseValueTips, true);
    }

    void OnCloseValueTips()
    {
        OnCloseValueTips(false);
    }

    /// <summary>
    /// Closes value tips on each slot, then hides the blocking object; OnClickClose passes true so
    /// they close instantly.
    /// </summary>
    void OnCloseValueTips(bool isInstantly)
    {
        if (m_OperateBase != null)
        {
            for (int i = 0; i < m_OperateBase.Length; ++i)
            {
                m_OperateBase[i].CloseValueTips(isInstantly);
            }
        }
        UIUtils.SetActive(m_CloseValueTips, false);
    }

    void OnClickChildBag()
    {
        UIMgr.ShowUISync(UIFlag.ui_childbag, UIID);
        
    }
    /// <summary>
    /// Goods are fetched from the server only once; after ChildShopData reports them loaded, the
    /// shop opens directly.
    /// </summary>
    void OnClickChildShop()
    {
        if (!ChildShopData.IsChildGoodsLoaded)
        {
            RequestMallGoods();
        }
        else
        {
            ShowChildShopUI();
        }
    }
    void ShowChildShopUI()
    {
        UIMgr.ShowUISync(UIFlag.ui_childshop, UIID);
    }

    /// <summary>
    /// Order matters: tips close instantly while slot data still exists, then the shared child data
    /// is cleared, then the window closes.
    /// </summary>
    void OnClickClose()
    {
        OnCloseValueTips(true);
        ClearData();
        UIMgr.CloseUI(this);
    }

    /// <summary>
    /// Clears or sets bits 9 and 10 of the culling mask and keeps other bits as they are. For
    /// example, 0xFFFF becomes 0xF9FF when b is true, and goes back to 0xFFFF when b is false.
    /// </summary>
    void ChangeMask(bool b)
    {
        m_NeedMask = b;
        if (null != m_BackCamera)
        {
            int mask = m_BackCamera.cullingMask;
            if (b)
            {
                mask &= ~(1 << 10);
                mask &= ~(1 << 9);
            }
            else
            {
                mask |= (1 << 10);
                mask |= (1 << 9);
            }
            m_BackCamera.cullingMask = mask;
        }
    }

    /// <summary>
    /// Only redraws the props panel if it is already open, using the type and attr remembered by
    /// OnenUseItemByType.
    /// </summary>
    void RefreshUseProps()
    {
        if (m_UseProps != null && m_UseProps.gameObject.activeSelf)
        {
            OnenUseItemByType(m_CurrentType, m_CurrentAttr);
        }
    }

    #region 使用道具

    /// <summary>
    /// Nested enumerators are stepped by MoveNext and yield one empty frame per step, so their
    /// yielded values are dropped. Loading order is the animation clip, then each non-empty model,
    /// then the gender-specific clothes. After that the slot is hidden, the animation plays and the
    /// exp effect is added. Nothing runs if the style or the prop info is null.
    /// </summary>
    IEnumerator PrepareUseResultRes(NewChild playChild, ChildPropInfo newInfo, ChildOperateBase curOperate, int count)
    {
        if (playChild != null)
        {
            ChildStyle curStyle = playChild.NewChildStyle;
            if (curStyle != null && newInfo != null)
            {
                playChild.SetChildStyleState(ChildStageState.UseProps, ChildStateType.Stand);
                IEnumerator itor =  curStyle.PrepareChildAniByName(newInfo.ActionID);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                for (int i = 0; i < newInfo.Model.Count; ++i)
                {
                    string modelName = newInfo.Model[i];
                    if (string.IsNullOrEmpty(modelName))
                    {
                        continue;
                    }
                    itor = PrepareOneModel(playChild, modelName);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }

                // The boy or girl cloth list from the prop info is chosen by the child's attr
                // data.
                if (playChild.ChildAttrData.IsBoy)
                {
                    ChangeChildCloth(playChild, newInfo.BoyItemCloth);
                }
                else
                {
                    ChangeChildCloth(playChild, newInfo.GrilItemCloth);
                }

                HideOpetionUI(playChild, false);

                PlayUseResult(playChild, curStyle, newInfo);
                if (curOperate != null)
                {
                    curOperate.AddExpEffect(newInfo, count);
                }
            }
        }
    }

    /// <summary>
    /// Waits for the effect load, then instantiates it under the child. The prefab's local
    /// position, rotation and scale are copied before parenting and set back afterwards, because
    /// reparenting keeps the world pose and would change the local values. Layers are set
    /// recursively to Player_UI, and the instance is recorded in m_ModelList.
    /// </summary>
    IEnumerator PrepareOneModel(NewChild playChild, string modelName)
    {
        IEnumerator itor = null;
        itor = EffectLoader.LoadEffectSync(modelName);
        while (itor.MoveNext())
        {
            yield return null;
        }

        GameObject modelEffect = null;
        GameObject effectAsset = EffectLoader.GetEffectSource(modelName);
        if (effectAsset != null)
        {
            modelEffect = GameObject.Instantiate(effectAsset) as GameObject;

            Vector3 localPos = modelEffect.transform.localPosition;
            Vector3 localScale = modelEffect.transform.localScale;
            Quaternion localRot = modelEffect.transform.localRotation;
            if (playChild != null)
            {
                modelEffect.transform.parent = playChild.cachedTransform;
            }
            modelEffect.transform.localPosition = localPos;
            modelEffect.transform.localRotation = localRot;
            modelEffect.transform.localScale = localScale;

            CommonFunc.SetLayer(modelEffect, GameLayer.Player_UI, true, GameLayer.NONE);
        }

        if (modelEffect != null)
        {
            if (m_ModelList == null)
            {
                m_ModelList = new List<GameObject>();
            }
            m_ModelList.Add(modelEffect);
        }
    }

    /// <summary>
    /// Looks up each item id and tries it on the child; a null list does nothing.
    /// </summary>
    void ChangeChildCloth(NewChild playChild, List<uint> itemCloth)
    {
        if (itemCloth != null)
        {
            for (int i = 0; i < itemCloth.Count; ++i)
            {
                CItemInfo newItem = ItemDataMgr.GetByID(itemCloth[i]);
                ChildManager.TryOnCloth(playChild, newItem);
            }
        }
    }

    /// <summary>
    /// Removes the action clip and releases every model name in the prop info, then restores the
    /// child's clothes in a separate coroutine.
    /// </summary>
    void ReleseUseResultRes (NewChild playChild, ChildPropInfo newInfo)
    {
        if (newInfo != null && playChild != null)
        {
            ChildStyle curStyle = playChild.NewChildStyle;
            if (curStyle != null)
            {
                curStyle.RemoveClipByID(newInfo.ActionID);
            }
            for (int i = 0; i < newInfo.Model.Count; ++i)
            {
                EffectLoader.ReleaseEffect(newInfo.Model[i], null);
            }

            StartCoroutine(RevertCloth(playChild));
        }
    }

    /// <summary>
    /// Unlike PrepareUseResultRes, this forwards the inner enumerator's Current, so any yield
    /// instruction it returns is honored.
    /// </summary>
    IEnumerator RevertCloth(NewChild playChild)
    {
        IEnumerator itor = ChildData.RevertChildCloth(playChild);
        while (itor.MoveNext())
        {
            yield return itor.Current;
        }
    }

    /// <summary>
    /// The cleanup in CallBack_PlayUseResult runs only from the end callback of this animation,
    /// looked up by the prop's ActionID.
    /// </summary>
    void PlayUseResult(NewChild playChild, ChildStyle curStyle, ChildPropInfo newInfo)
    {
        if (curStyle != null && newInfo != null)
        {
            PlayAnimationInfo ani = ResDataMgr.GetAniInfoByID(newInfo.ActionID);
            if (ani != null)
            {
                curStyle.PlayAniByName(ani.AnimationName, () =>
                {
                    CallBack_PlayUseResult(playChild, newInfo);
                });
            }
        }
    }

    /// <summary>
    /// Sets the active state of each slot whose NewChild is playChild; PrepareUseResultRes passes
    /// false and the end callback passes true.
    /// </summary>
    void HideOpetionUI(NewChild playChild, bool isShow)
    {
        if (m_OperateBase != null)
        {
            for (int i = 0; i < m_OperateBase.Length; ++i)
            {
                if (m_OperateBase[i].NewChild == playChild)
                {
                    UIUtils.SetActive(m_OperateBase[i], isShow);
                }
            }
        }
    }

    /// <summary>
    /// Runs when the props animation ends: it destroys the spawned effects, releases the clip and
    /// models, shows the slot again and puts the child back into the normal standing state.
    /// </summary>
    void CallBack_PlayUseResult(NewChild playChild, ChildPropInfo newInfo)
    {
        if (m_ModelList != null)
        {
            for (int i = 0; i < m_ModelList.Count; ++i)
            {
                GameObject.Destroy(m_ModelList[i]);
            }
        }

        ReleseUseResultRes(playChild, newInfo);
        HideOpetionUI(playChild, true);

        if (playChild != null)
        {
            playChild.SetChildStyleState(ChildStageState.Normal, ChildStateType.Stand);
        }
    }
    #endregion

    #region 批量使用道具

    /// <summary>
    /// Records item and child for OnConfirmClick, then opens the quantity panel with the player's
    /// total count of that item as the maximum. With zero held, an error tip is shown instead.
    /// </summary>
    public void MutipleUseItem(uint itemID, ushort childID)
    {
        PlayerBase player = CommonLogicData.MainPlayer;
        if (player != null)
        {
            m_ChildID = childID;
            m_UseItemID = itemID;
            uint totalcount = player.RoleItem.GetAllItemTotalCount(itemID);
            if (totalcount > 0)
            {
                CItemInfo info = ItemDataMgr.GetByID(itemID);
                CItemBase item = new CItemBase();
                item.ItemInfo = info;
                if (info != null)
                {
                    string strTips = SystemTips.GetTipsContent("ItemBag_SureUsing");

                    if (totalcount > 0)
                    {
                        UIUtils.SetActive(m_MutipleUse, true);
                        m_MutipleUse.InitData(strTips, (int)totalcount, item);
                    }
                }
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("StarLevel_FusionError_4"), null);
            }
        }
    }

    /// <summary>
    /// ConfirmInput commits the typed amount, and the stock is read again before sending. For
    /// example, holding 5 and entering 7 shows the not-enough tip, while entering 3 sends a request
    /// for 3 and closes the panel. The answer arrives in OnUseGrowUpPropsRes.
    /// </summary>
    void OnConfirmClick()
    {
        if (m_MutipleUse != null)
        {
            m_MutipleUse.ConfirmInput();
            if (m_MutipleUse.ItemCount != 0)
            {
                uint itemid = 0;
                if (CommonLogicData.MainPlayer != null && CommonLogicData.MainPlayer.RoleItem != null)
                {
                    itemid = CommonLogicData.MainPlayer.RoleItem.GetAllItemTotalCount(m_UseItemID);
                }     
                if (m_MutipleUse.ItemCount > itemid)
                {
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("MutipleItemUse_ItemNotEnough"), null);
                }
                else
                {
                    MsgSender.SendMsg<GameMsg_C2S_UseGrowUpProps>(
                            delegate(GameMsg_C2S_UseGrowUpProps msg)
                            {
                                if (msg != null)
                                {
                                    msg.m_ChildId = m_ChildID;
                                    msg.m_ItemId = m_UseItemID;
                                    msg.m_ItemCount = m_MutipleUse.ItemCount;
                                }
                            },
                            GameMsgType.MSG_S2C_UseGrowUpPropsRes
                    );
                    UIUtils.SetActive(m_MutipleUse, false);
                }
            }
        }
    }

    #endregion

    #region 设置与帮助

    void OnClickSetting()
    {
        UIUtils.SetActive(m_ChildSetting, true);
    }

    void OnCloseSetting()
    {
        UIUtils.SetActive(m_ChildSetting, false);
    }


    /// <summary>
    /// Each opening resets the help to its first tab and sets the tab checkbox state at once.
    /// </summary>
    void OnClickHelp()
    {
        if (m_HelpInitCheckBox != null)
        {
            m_HelpInitCheckBox.CheckedInstantly = true;  
        }
        UIUtils.SetActive(m_HelpObj, true);
        SetHelpShow(true, false, false);
    }

    void OnCloseHelp()
    {
        UIUtils.SetActive(m_HelpObj, false);
    }

    /// <summary>
    /// Flips the stored title setting and asks ChildManager to apply it to the shown children.
    /// </summary>
    void OnChileTitleSetting()
    {
        PlayerSetting.ChildTitleOpen = !PlayerSetting.ChildTitleOpen;
        ChildManager.RefreshChildTitleShow();
    }

    /// <summary>
    /// Callers pass exactly one true flag, so one help page is visible at a time.
    /// </summary>
    void SetHelpShow(bool isNomal, bool isGrowUp, bool isExplore)
    {
        UIUtils.SetActive(m_NormalHelp, isNomal);
        UIUtils.SetActive(m_GrowUpHelp, isGrowUp);
        UIUtils.SetActive(m_ExploreHelp, isExplore);
    }

    void OnClickNormalHelp()
    {
        SetHelpShow(true, false, false);
    }

    void OnClickGrowUpHelp()
    {
        SetHelpShow(false, true, false);
    }

    void OnClickExploreHelp()
    {
        SetHelpShow(false, false, true);
    }

    void OpenMall()
    {
        OnClickChildShop();
    }

    /// <summary>
    /// Explore opens only when the ChildGrowUp switch is on and ChildData holds at least one child;
    /// each failed check shows its own tip.
    /// </summary>
    void OnClickExplore()
    {
        bool isOpenGrowUp = SystemManager.SysMgr.GetFunctionState(FunctionSwitch.ChildGrowUp);
        if (isOpenGrowUp)
        {
            int count = ChildData.ChildAttrList.Count;
            if (count > 0)
            {
                UIMgr.ShowUISync(UIFlag.ui_childexplore);
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildExplore_NoChild"), null);
            }
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("ChildUse_Not_Open"), null);
        }
    }

    #endregion
}

/// <summary>
/// Plain data holder with public fields and no behavior of its own.
/// </summary>
public class LabelLineData
{
    public ChildLevelConfig m_LeftConfig;
    public ChildLevelConfig m_RightConfig;
    public CallbackReturn<string, ChildLevelConfig> m_GetStringCb;

    public string m_StrName;
}
