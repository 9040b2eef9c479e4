/*
 * Runs the selection event window. Opening or refreshing the window requests event info from the
 * server. The reply fills the rank, praise, theme and time labels and builds a preview model
 * dressed in the saved outfit. A coroutine builds the model; hiding the window stops it and sets
 * m_bNeedDestroyModel, which tells a build still running that the window has closed. The apply
 * button opens an item picker whose save callback, SaveCloth, asks for confirmation before the
 * outfit is sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Loader;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Selection;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Tips;

public class UISelectionCtrl : UIWnd
{
    [SerializeField]
    private UILabel m_ThemeLbl;
    [SerializeField]
    private UILabel m_StartTimeLbl;
    [SerializeField]
    private UILabel m_EndTimeLbl;
    [SerializeField]
    private UILabel m_PraiseCountLbl;
    [SerializeField]
    private UILabel m_RankingLbl;

    [SerializeField]
    private Transform m_DockTL;
    [SerializeField]
    private Transform m_DockBR;
    [SerializeField]
    private Camera m_DockCamera;
    [SerializeField]
    private PlayerScrutinizeControl m_PlayerScrutinizeCtrl;

    [SerializeField]
    private Glob_HelpCtrl m_HelpCtrl;

    [SerializeField]
    private GameObject m_ModelLoading;

    [SerializeField]
    private UILabel m_ApplyLabel;

    [SerializeField]
    private UIImageButton[] m_HideBtns;

    /// <summary>
    /// The preview model, kept so HidePlayer can destroy it.
    /// </summary>
    PlayerBase mModelPlayer = null;

    /// <summary>
    /// Set when the window hides, and cleared again on show and on refresh.
    /// </summary>
    private bool m_bNeedDestroyModel = false;

    private CoroutineHelper<List<LoveDance.Client.Data.Item.CItemInfo>> m_ShowPlayerCoroutine = null;
    /// <summary>
    /// Created on first access, so HidePlayer can stop it even if no build was ever started.
    /// </summary>
    private CoroutineHelper<List<LoveDance.Client.Data.Item.CItemInfo>> ShowPlayerCoroutine
    {
        get
        {
            if (m_ShowPlayerCoroutine == null)
            {
                m_ShowPlayerCoroutine = new CoroutineHelper<List<CItemInfo>>(this, CreateModelPlayer);
            }

            return m_ShowPlayerCoroutine;
        }
    }

    public override UIFlag UIID
    {
        get { return UIFlag.ui_selection ; }
    }

    void Start()
    {
        // Handles the reply to the request that Init sends.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestSelectionInfoRes, OnGetSelectionInfoRes);
    }

    protected override void Awake()
    {
        base.Awake();
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);

        // Cleared before a new request so the next build attaches its model.
        m_bNeedDestroyModel = false;
        Init();
    }

    public override void OnRefreshWnd()
    {
        m_bNeedDestroyModel = false;
        Init();

        base.OnRefreshWnd();
    }

    void Init()
    {
        // The reply arrives later, in OnGetSelectionInfoRes.
        GameMsg_C2S_RequestSelectionInfo msg = new GameMsg_C2S_RequestSelectionInfo();
        NetworkMgr.SendMsg(msg);
    }

    public override void OnHideWnd()
    {
        HidePlayer();
        ClearData();

        base.OnHideWnd();
    }

    void HidePlayer()
    {
        // Stops the build first so it cannot touch the model destroyed below; the loading
        // indicator is turned on again for the next opening.
        ShowPlayerCoroutine.StopCoroutine();
        UIUtils.SetActive(m_ModelLoading, true);

        if (mModelPlayer != null)
        {
            // The flag is set before the model is destroyed, so a build still running skips
            // attaching the camera.
            m_bNeedDestroyModel = true;

            mModelPlayer.DestroyUIRoleCamera();
            mModelPlayer.DestroyPlayerImmediate();
            mModelPlayer = null;
        }
    }

    void OnGetSelectionInfoRes(GameMsgBase msg)
    {
        GameMsg_S2C_RequestSelectionInfoRes res = msg as GameMsg_S2C_RequestSelectionInfoRes;
        // Messages of any other type are ignored.
        if(res != null)
        {
            SelectionRankingInfo rankingInfo = res.m_RankingInfo;
            if(SelectionData.IsInActivityTime)
            {
                // A rank of 0 means not ranked, so a fixed text replaces the number.
                UIUtils.LabelShow(m_RankingLbl, rankingInfo.Rank != 0 ? "第" + rankingInfo.Rank + "名" : "未上榜");
                UIUtils.LabelShow<uint>(m_PraiseCountLbl, rankingInfo.Value);
            }
            else
            {
                // Outside the event time, the rank and praise labels show defaults whatever the
                // server sent.
                UIUtils.LabelShow(m_RankingLbl, "未上榜");
                UIUtils.LabelShow<int>(m_PraiseCountLbl, 0);
            }

            Dictionary<ItemCloth_Type, uint> dic = SelectionData.m_CurSelectionClothList;
            // The model uses the outfit stored in SelectionData, not one carried in this reply.
            InitPlayer(dic);
            
            SetLabel();
        }
    }

    void InitPlayer(Dictionary<ItemCloth_Type, uint> clothDic)
    {
        List<CItemInfo> listCloth = new List<CItemInfo>();
        CItemInfo itemInfo = null;
        if(clothDic != null)
        {
            // Item ids with no static data are skipped, so an outfit made only of unknown ids
            // gives an empty list and the default dress.
            foreach(ItemCloth_Type clothType in clothDic.Keys)
            {
                itemInfo = StaticData.ItemDataMgr.GetByID(clothDic[clothType]);
                if (itemInfo != null)
                {
                    listCloth.Add(itemInfo);
                }
            }
        }

        // The helper runs CreateModelPlayer with this list.
        ShowPlayerCoroutine.StartCoroutine(listCloth, false);
    }

    IEnumerator CreateModelPlayer(List<CItemInfo> list)
    {
        UIUtils.SetActive(m_ModelLoading, true);
        // An empty list copies the main player's current dress; otherwise a new player is created
        // from gender alone and dressed with the listed items below.
        if (list == null || list.Count == 0)
        {
            //使用默认
            mModelPlayer = PlayerManager.CopyLogicDress(CommonLogicData.MainPlayer);
        }
        else
        {
            //服务器暂未发送选美相关角色属性 临时使用简略属性创建用于展示
            BriefAttr attr = new BriefAttr();
            attr.m_bIsBoy = CommonLogicData.MainPlayer.RoleAttr.IsBoy;
            mModelPlayer = PlayerManager.CreateLogic(attr);
        }

        mModelPlayer.gameObject.name = CommonLogicData.MainPlayer.RoleAttr.RoleName;
        // Placed at y = -10 while loading; it is shown later through the UI role camera.
        mModelPlayer.cachedTransform.position = new Vector3(0, -10, 0);

        // Each enumerator is stepped once per frame, so the build spans several frames and can be
        // stopped between steps.
        IEnumerator itor = mModelPlayer.CreatePhysics(false, PhysicsType.Player_NoCollider);

        while (itor.MoveNext())
        {
            yield return null;
        }

        mModelPlayer.CurrentStyle = PlayerStyleType.World;
        mModelPlayer.RoleItem = CommonLogic.GetMainPlayerItem();

        CItemInfo itemInfo = null;
        //list 为null表明使用当前角色装扮
        for (int index = 0, length = (list != null ? list.Count : 0); index < length; index++)
        {
            itemInfo = list[index];

            // Nulls and non-cloth items are skipped; each cloth item loads its body part and then
            // its effect.
            if (itemInfo != null && itemInfo.IsCloth())
            {

                //穿装备
                itor = mModelPlayer.LoadBodyPartAsync(itemInfo.m_nType, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_strAtlas + ".clh", itemInfo.ExcludeItems);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                //载入装备特效
                itor = mModelPlayer.LoadClothEffect(itemInfo.m_nClothEffect, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_ClothColor);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }

        //可能在订制这个时间点 界面已经关闭
        if (!m_bNeedDestroyModel)
        {

            //显示模型
            mModelPlayer.CreateUIRoleCamera(m_DockTL.position, m_DockBR.position, m_DockCamera, new CameraLevel(CameraLevel.UICross), GameLayer.Player_UI_Secnod, 18f);
            AllPlayBase tempAllBase = new AllPlayBase(mModelPlayer);
            m_PlayerScrutinizeCtrl.TargetPlayer = tempAllBase;
        }

        // The loading indicator is hidden whether or not the model was shown.
        UIUtils.SetActive(m_ModelLoading, false);
    }

    void SetLabel()
    {
        // The button text depends on whether the player has already signed up.
        UIUtils.LabelShow(m_ApplyLabel, SelectionData.IsSignedUp ? "更换搭配" : "报名参赛");
        if (SelectionData.IsInActivityTime)
        {
            UIUtils.LabelShow(m_ThemeLbl, SelectionData.m_TimeInfo.Theme);
            DateTime startTime = SelectionData.m_TimeInfo.Startime;
            DateTime endTime = SelectionData.m_TimeInfo.Endtime;
            // Example: 9:05 gives hour "09" and minute "05"; year, month and day are not padded.
            string start = SystemTips.GetTipsContent("SelectionStartTime", string.Empty, startTime.Year.ToString(), startTime.Month.ToString(), startTime.Day.ToString(), startTime.Hour.ToString("D2"), startTime.Minute.ToString("D2"));
            string end = SystemTips.GetTipsContent("SelectionEndTime", string.Empty, endTime.Year.ToString(), endTime.Month.ToString(), endTime.Day.ToString(), endTime.Hour.ToString("D2"), endTime.Minute.ToString("D2"));
            UIUtils.LabelShow(m_StartTimeLbl, start);
            UIUtils.LabelShow(m_EndTimeLbl, end);
        }
        else
        {
            // Outside the event, the theme shows a fixed placeholder and both time labels are
            // emptied.
            UIUtils.LabelShow(m_ThemeLbl, "敬请期待");
            UIUtils.LabelShow(m_StartTimeLbl, string.Empty);
            UIUtils.LabelShow(m_EndTimeLbl, string.Empty);
        }
        
    }

    void ClearData()
    {
    }

    /// <summary>
    /// Save callback that OnClickToApply gives to the item picker; a null outfit does nothing.
    /// </summary>
    void SaveCloth(Dictionary<ItemCloth_Type, uint> clothList)
    {
        if(clothList == null)
        {
            return;
        }

        if (!SelectionData.IsSignedUp)
        {
            // The picked outfit travels with the confirmation box and reaches SendSaveClothMsg
            // when the player confirms.
            TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("SelectionSaveCloth"), SendSaveClothMsg, clothList);
        }
        else
        {
            bool changed = false;
            // Only slots in the picked outfit are checked. Example: with {A: 100} saved, picking
            // {A: 100, B: 0} counts as unchanged, while {A: 101} or {B: 5} counts as a change.
            foreach (KeyValuePair<ItemCloth_Type, uint> pair in clothList)
            {
                if (SelectionData.m_CurSelectionClothList.ContainsKey(pair.Key)
                    && SelectionData.m_CurSelectionClothList[pair.Key] != clothList[pair.Key])
                {
                    changed = true;
                    break;
                }
                else if (!SelectionData.m_CurSelectionClothList.ContainsKey(pair.Key) && clothList[pair.Key] != 0)
                {
                    changed = true;
                    break;
                }
            }

            if (changed)
            {
                TipsBoxControl.ShowYesNoTipsBox(SystemTips.GetTipsContent("SelectionChangeCloth"), SendSaveClothMsg, clothList);
            }
            else
            {
                // Nothing is sent when the outfit is unchanged.
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("SelectionNotChangeCloth"));
            }
        }
    }

    void SendSaveClothMsg(object obj)
    {
        // Recovers the dictionary that was passed along with the confirmation box.
        SelectionMsgSender.SendSaveClothMsg(obj as Dictionary<ItemCloth_Type, uint>);
    }

    void OnClickToApply()
    {
        Dictionary<ItemCloth_Type, uint> dic = SelectionData.m_CurSelectionClothList;
        ItemBagPickParam param = new ItemBagPickParam();
        param.m_UIFrom = UIFlag.ui_starshow;
        param.m_SaveCallBack = SaveCloth;
        param.m_ClothTypeArr = CommonDef.ALL_ITEM_CLOTH_TYPE;
        param.m_PermanentFilter = true;

        // A saved outfit is preselected; otherwise the picker starts from the main player's
        // equipped items whose Matune is -1, keyed by cloth slot.
        if (dic != null && dic.Count > 0)
        {
            param.m_DefaultShow = dic;
        }
        else
        {
            param.m_DefaultShow = new Dictionary<ItemCloth_Type,uint>();
            for (int i = 0; i < param.m_ClothTypeArr.Length; i++)
            {
                CEquipItem equipItem = CommonLogicData.MainPlayer.RoleItem.GetCurrentEquip(param.m_ClothTypeArr[i]);
                if (equipItem != null && equipItem.Matune == -1)
                {
                    param.m_DefaultShow.Add((ItemCloth_Type)((int)equipItem.ItemInfo.GetClothPos()), equipItem.ItemInfo.m_nType);
                }
            }
        }

        param.m_OtherData = SelectionData.m_TimeInfo.Theme;

        // The parameters are built either way, but the picker opens only during the event time.
        if (SelectionData.IsInActivityTime)
        {
            UIMgr.ShowUISync(UIFlag.ui_itembagpick, UIID, param, UIID);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("SelectionTimeOver"));
        }
    }

    void OnClickToJudge()
    {
        // Judging and the friend list are limited to the event time, like applying; the ranking
        // list and the shop below are not.
        if (SelectionData.IsInActivityTime)
        {
            UIMgr.ShowUISync(UIFlag.ui_selectionjudge, UIID, null, UIID);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("SelectionTimeOver"));
        }
    }

    void OnClickFriendList()
    {
        if (SelectionData.IsInActivityTime)
        {
            UIMgr.ShowUISync(UIFlag.ui_selectionfriends, UIID, null, UIID);
        }
        else
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("SelectionTimeOver"));
        }
    }

    void OnClickRankingList()
    {
        UIMgr.ShowUISync(UIFlag.ui_selectionranking, UIID, null, UIID);
    }

    void OnClickToExchange()
    {
        UIMgr.ShowUISync(UIFlag.ui_selectionshop, UIID, null, UIID);
    }


    void OnClickHelp()
    {
        // If there is no help controller, the click does nothing.
        if (null != m_HelpCtrl)
        {
            m_HelpCtrl.gameObject.SetActive(true);
            m_HelpCtrl.Show();
        }
    }

    void OnClickClose()
    {
        UIMgr.CloseUI(this);
    }
}
