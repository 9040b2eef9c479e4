/*
 * Drives the preview window for one reward pool index. It pages reward lists from the server and
 * dresses a temporary player model to show the items a player selects. Paged cells call
 * RequestSearch or RequestSearchTop, which remember the requesting cell and send a request at the
 * general or advance level. OnGetPreviewReward drops replies for other indices, and InitList
 * routes each reply back to the remembered cell by its level and sets that row's arrow buttons.
 * Item cells call RequestPreviewEquip, which offers a package download, replays the show on the
 * current model, or restarts the ProcDressPlayer coroutine. InitPreview must run first, since the
 * index it stores filters both requests and replies.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MagicArray;

using UnityEngine;

public partial class MagicArray_PreviewControl : NetMonoBehaviour
{
    [SerializeField]
    private MagicArray_PreviewList m_PreviewList                = null;
    [SerializeField]
    private GameObject             m_SpriteLoading              = null;
    [SerializeField]
    private GameObject[]           m_GoNeedHide                 = null;
    [SerializeField]
    private GameObject             m_ObjBtnLeftTop              = null;
    [SerializeField]
    private GameObject             m_ObjBtnRightTop             = null;
    [SerializeField]
    private GameObject             m_ObjBtnLeftBottom           = null;
    [SerializeField]
    private GameObject             m_ObjBtnRightBottom          = null;
    [SerializeField]
    private MagicArray_PreviewListTop m_PreviewListTop          = null;
    [SerializeField]
    private FullScreen_FullShowPlayer m_FullShow                = null;

    /// <summary>
    /// Both overlapped grids are built with this many pages in InitPreview.
    /// </summary>
    private int                 m_nPageCount                    = 2;
    /// <summary>
    /// Sent in every request and compared with each reply's index, so replies for another pool are
    /// ignored.
    /// </summary>
    private ushort              m_nCurMagicArrayIndex           = 0;
    /// <summary>
    /// The bottom-row cell that made the latest general-level request; InitList fills this cell,
    /// and the cell clears it through DestorySearch when hidden.
    /// </summary>
    private MagicArray_PreviewUnit m_PreviewUnit                = null;
    private byte                m_nCurPreviewLv_Genaral         = (byte)MagicArrayRewardLevel.MAREWLV_General;
    private byte                m_nCurPreviewLv_Advance         = (byte)MagicArrayRewardLevel.MAREWLV_Advance;
    /// <summary>
    /// The top-row cell that made the latest advance-level request; InitList fills it for
    /// advance-level replies.
    /// </summary>
    private MagicArray_PreviewUnitTop m_PreviewUnitTop          = null;
    private PlayerBase          m_PlayerModel                   = null;
    /// <summary>
    /// Built around m_PlayerModel once its body exists and handed to the full show; ClearPreview
    /// drops it.
    /// </summary>
    private AllPlayBase         m_AllBase                       = null;

    /// <summary>
    /// Set when a dress coroutine starts and cleared only by ClearPreview; while it is set,
    /// PreparePlayer destroys and rebuilds any existing model.
    /// </summary>
    private bool                m_IsProcDress                   = false;
    /// <summary>
    /// First item of the last list that finished dressing; a repeat request for the same
    /// non-vehicle item replays the show instead of dressing again.
    /// </summary>
    private CItemInfo           m_LastItemInfo                  = null;

    private MagicArray_ControlWnd       m_WindowCtrl            = null;
    /// <summary>
    /// Kept so that a finished resource download can replay the same request, and cleared through
    /// the callback given to the full show.
    /// </summary>
    private List<CItemInfo>     m_CurItemInfoList               = null;

    /// <summary>
    /// Stores the owning window and pool index, hides the loading sprite, then builds both grids on
    /// the first call or reinitialises them on later calls.
    /// </summary>
    public void InitPreview(MagicArray_ControlWnd ctrl, ushort index)
    {
        m_WindowCtrl = ctrl;
        UIUtils.SetActive(m_SpriteLoading, false);
        m_nCurMagicArrayIndex = index;
        m_PreviewList.ReinitList(m_nPageCount);
        m_PreviewListTop.InitOverLappedGrid(m_nPageCount);
    }

    /// <summary>
    /// Closes the show, stops every coroutine on this component (including a dress in progress),
    /// resets dress state and hides the bottom cell's items before the model is torn down.
    /// </summary>
    public void ClearPreview()
    {
        OnClickCloseShowBtn();
        StopAllCoroutines();
        m_IsProcDress = false;
        m_LastItemInfo = null;
        UIUtils.SetActive(m_SpriteLoading, false);
        if (m_PreviewUnit != null) {
            m_PreviewUnit.OnCellHide();
        }
        if (m_PlayerModel != null) {
            // The vehicle id is reset before the model is destroyed.
            m_PlayerModel.RoleAttr.VehicleID = 0;
            m_PlayerModel.DestroyUIRoleCamera();
            // The field is cleared before destroying, so m_PlayerModel never refers to a player
            // that is being destroyed.
            PlayerBase tempPlayer = m_PlayerModel;
            m_PlayerModel = null;
            tempPlayer.DestroyPlayerImmediate();
        }
        m_AllBase = null;
    }

    public void DestorySearch(MagicArray_PreviewUnitTop previewUnitTop)
    {
        m_PreviewUnitTop = null;
    }

    public void DestorySearch(MagicArray_PreviewUnit previewUnit)
    {
        m_PreviewUnit = null;
    }

    public void RequestSearchTop(MagicArray_PreviewUnitTop previewUnitTop)
    {
        m_PreviewUnitTop = previewUnitTop;
        // The top row always asks at the advance level, so its reply takes the advance branch of
        // InitList.
        RequestPreciewList(m_PreviewUnitTop.PreviewPage, m_PreviewUnitTop.PreviewCount, m_nCurPreviewLv_Advance);
    }

    public void RequestSearch(MagicArray_PreviewUnit previewUnit)
    {
        m_PreviewUnit = previewUnit;
        // The bottom row always asks at the general level, so its reply is routed to m_PreviewUnit
        // in InitList.
        RequestPreciewList(previewUnit.PreviewPage, previewUnit.PreviewCount, m_nCurPreviewLv_Genaral);
    }

    /// <summary>
    /// 预览战包未显示配件
    /// </summary>
    public void RequestPreviewEquip(List<CItemInfo> itemInfoList)
    {
        m_CurItemInfoList = itemInfoList;
        if (m_WindowCtrl != null)
        {
            // Moves the window's show model to the Default layer; OnClickCloseShowBtn moves it
            // back to Player_UI.
            m_WindowCtrl.SetShowModelVisible(GameLayer.Default);
        }
        bool hasItem = false;
        bool needDownload = false;
        // An item needs a download when it is not new and the package type is New. For example,
        // with [null, A], where A has m_bIsNew false and the package type is New, both flags
        // become true and only the download prompt appears.
        for (int i = 0; i < itemInfoList.Count; ++i)
        {
            if (itemInfoList[i] != null)
            {
                hasItem = true;
                if ((!itemInfoList[i].m_bIsNew) && (CommonValue.s_PackageType == Package_Type.New))
                {
                    needDownload = true;
                }
            }
        }
        if (hasItem)
        {
            if (needDownload)
            {
                // Only the prompt is shown here; the model is not dressed until OnDownLoadClothEnd
                // replays the request.
                string content = LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("UpdateResource_DownTips", new string[] {string.Empty,CommonValue.PackageSize });
                LoveDance.Client.Logic.Tips.TipsBoxMgr.ShowYesNoTipsBox(content, OnDownPackageCallBk, null);
            }
            else if (m_LastItemInfo == itemInfoList[0] && (!itemInfoList[0].IsVehicle()) && m_PlayerModel != null)
            {
                //播放托管表演
                PlayMakerFSM[] tempFSMs = m_PlayerModel.GetComponentsInChildren<PlayMakerFSM>();
                List<PlayMakerFSM> tempFSMsList = new List<PlayMakerFSM>();
                GlobalFunc.CollectPlayMaker(tempFSMs, tempFSMsList, "_ShowTime");
                // Replays the show on the existing model with ClearItemList as the callback;
                // nothing is dressed again.
                m_FullShow.ShowPlayer(m_AllBase, ClearItemList, PlayerStyleType.StyleType_Cabaret, (byte)ActionSet_Cabaret.Urban);
                m_FullShow.InitShowTimeArea(tempFSMsList);
            }
            else
            {
                
                // Clearing m_LastItemInfo first means an interrupted dress never counts as the
                // last shown item. The named coroutine is stopped before starting, so only one
                // dress runs at a time.
                m_LastItemInfo = null;
                StopCoroutine("ProcDressPlayer");
                StartCoroutine("ProcDressPlayer", itemInfoList);
            }
        }
    }

    private void ClearItemList()
    {
        m_CurItemInfoList = null;
    }

    protected override void OnEnable()
    {
        // Added on enable and removed on disable, so a download finishing while the panel is
        // inactive triggers nothing.
        Messenger<object>.AddListener("DOWNROLERES_END", OnDownLoadClothEnd);
        base.OnEnable();
    }


    protected override void OnDisable()
    {
        Messenger<object>.RemoveListener("DOWNROLERES_END", OnDownLoadClothEnd);
        base.OnDisable();
    }

    /// <summary>
    /// 资源下载完毕
    /// </summary>
    void OnDownLoadClothEnd(object arg1)
    {
        // Replays the stored list only while the full show is active.
        if(m_FullShow != null && m_FullShow.gameObject.activeSelf)
        {
            RequestPreviewEquip(m_CurItemInfoList);
        }
    }

    private void Start()
    {
        // Replies are handled from Start on, and are filtered by pool index in the handler.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestPreviewRewardRes, OnGetPreviewReward);
    }

    /// <summary>
    /// 服务器回复‘请求预览’列表回应
    /// </summary>
    private void OnGetPreviewReward(GameMsgBase msg)
    {
        GameMsg_S2C_RequestPreviewRewardRes tempMsg = msg as GameMsg_S2C_RequestPreviewRewardRes;
        if (tempMsg != null && tempMsg.m_nIndex == m_nCurMagicArrayIndex)
        {
            // The level is cast back to MagicArrayRewardLevel so InitList can choose the row.
            InitList(tempMsg.m_nPage, tempMsg.m_nTotalCount, tempMsg.m_ListReward, tempMsg.m_strIconNameList, tempMsg.m_strPreviewItemName, (MagicArrayRewardLevel)tempMsg.m_nLevel);
        }
    }

    private void OnDownPackageCallBk()
    {
        PAutoUpdateLogic.DownloadPackage();
    }

    private void OnStartPhotoCallback()
    {
        // Hides every object in m_GoNeedHide and sets the capture scale; OnEndPhotoCallback
        // restores both, with a scale of 1.
        for (int i = 0; i < m_GoNeedHide.Length; ++i)
        {
            m_GoNeedHide[i].SetActive(false);
        }
        PhotoCaptureControl.ChangeScale(0.001f);
    }

    private void OnEndPhotoCallback()
    {
        for (int i = 0; i < m_GoNeedHide.Length; ++i)
        {
            m_GoNeedHide[i].SetActive(true);
        }
        PhotoCaptureControl.ChangeScale(1f);
    }

    private void RequestPreciewList(int page, int count, byte previewLv)
    {
        // The page and count come from the requesting cell's PreviewPage and PreviewCount.
        NetworkMgr.SendMsg(new GameMsg_C2S_RequestPreviewReward() { m_nIndex = m_nCurMagicArrayIndex, m_nLevel = previewLv, m_nPage =  page, m_nCount = count });
    }

    private void InitList(int page, int totle, List<MagicArrayPreviewItem> previewList, List<string> strIconNameList, List<string> strPreviewItemNameList, MagicArrayRewardLevel lv)
    {
        if (lv != MagicArrayRewardLevel.MAREWLV_Advance){
            // Any level other than advance goes to the bottom row. For example, 15 items with 7
            // per page give CeilToInt(15 / 7f) = 3 pages.
            int totalpage = Mathf.CeilToInt((totle * 1f) / m_PreviewUnit.PreviewCount);
            SetButtonState(page, totalpage, m_ObjBtnLeftBottom, m_ObjBtnRightBottom);
            m_PreviewUnit.InitPreviews(page, totle, previewList);
        }else {
            int totalpage = Mathf.CeilToInt((totle * 1f) / m_PreviewUnitTop.PreviewCount);
            SetButtonState(page, totalpage, m_ObjBtnLeftTop, m_ObjBtnRightTop);
            m_PreviewUnitTop.InitPreview(page, totle, previewList, strIconNameList, strPreviewItemNameList);
        }
    }

    private void SetButtonState(int currentPage, int totalPage, GameObject btnLeft, GameObject btnRight)
    {
        // With 3 pages: page 0 shows only the right arrow, page 2 only the left, and page 1 both.
        // With 0 or 1 pages, both arrows are hidden.
        if (totalPage <= 1) {
            btnLeft.SetActive(false);
            btnRight.SetActive(false);
        }
        else if(currentPage == 0) {
            btnLeft.SetActive(false);
            btnRight.SetActive(true);
        }
        else if(currentPage == totalPage-1) {
            btnLeft.SetActive(true);
            btnRight.SetActive(false);
        }
        else {
            btnLeft.SetActive(true);
            btnRight.SetActive(true);
        }
    }

    /// <summary>
    /// 准备玩家资源
    /// </summary>
    private System.Collections.IEnumerator PreparePlayer()
    {
        System.Collections.IEnumerator itor = null;
        if (m_PlayerModel != null)
        {
            // ProcDressPlayer sets m_IsProcDress before calling this, so on that path an existing
            // model is destroyed here and a new one is created below.
            if (!m_PlayerModel.BodyCreated || m_IsProcDress)
            {
                PlayerBase tempPlayer = m_PlayerModel;
                m_PlayerModel = null;
                tempPlayer.DestroyPlayerImmediate();
            }
        }
        if (m_PlayerModel == null)
        {
            BriefAttr tempAttr = new BriefAttr();
            tempAttr.m_strRoleName = "MagicArrayPreviewModel";
            PlayerBase tempBase = LoveDance.Client.Logic.CommonLogicData.MainPlayer;
            // The new model takes the main player's gender and skin color, or falls back to a boy
            // with skin color 0 when there is no main player or role data.
            if (tempBase != null && tempBase.RoleAttr != null)
            {
                tempAttr.m_bIsBoy = tempBase.RoleAttr.IsBoy;
                tempAttr.m_nSkinColor = tempBase.RoleAttr.SkinColor;
            }
            else
            {
                tempAttr.m_bIsBoy = true;
                tempAttr.m_nSkinColor = 0;
            }
            m_PlayerModel = PlayerManager.CreateLogic(tempAttr, true, null, null);

            // Each nested enumerator is stepped by hand, yielding one frame per step, so the setup
            // spreads over frames inside this coroutine.
            itor = m_PlayerModel.CreatePhysics();
            while (itor.MoveNext())
            {
                yield return null;
            }

            Vector3 tempPos = m_PlayerModel.cachedTransform.position;
            // Only x is moved, far from the visible scene; y and z keep their created values.
            tempPos.x = -10000f;
            m_PlayerModel.cachedTransform.position = tempPos;

            itor = AnimationLoader.LoadHandbookPoseAnimation(tempAttr.m_bIsBoy);
            while (itor.MoveNext())
            {
                yield return null;
            }

            // AllPlayBase is built only after the body exists.
            while (!m_PlayerModel.BodyCreated)
            {
                yield return null;
            }

            m_AllBase = new AllPlayBase(m_PlayerModel, null);
        }
        else
        {
            itor = RevertPlayer();
            while(itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// 还原玩家
    /// </summary>
    private System.Collections.IEnumerator RevertPlayer()
    {
        if (m_PlayerModel != null)
        {
            System.Collections.IEnumerator itor = null;
            itor = m_PlayerModel.ReverBodyToNormalImageAsync();
            while (itor.MoveNext())
            {
                yield return null;
            }

            itor = m_PlayerModel.RevertEffectAsync(false);
            while (itor.MoveNext())
            {
                yield return null;
            }

            itor = m_PlayerModel.RevertClothEffectAsync();
            while (itor.MoveNext())
            {
                yield return null;
            }

            itor = m_PlayerModel.RevertVehicleAsync(false);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// 换装
    /// </summary>
    private System.Collections.IEnumerator ProcDressPlayer(List<CItemInfo> itemInfoList)
    {
        m_IsProcDress = true;
        // The loading sprite stays on until dressing finishes; ClearPreview and
        // OnClickCloseShowBtn also hide it.
        UIUtils.SetActive(m_SpriteLoading, true);

        #region 准备Player
        System.Collections.IEnumerator itor = PreparePlayer();
        while (itor.MoveNext())
        {
            yield return null;
        }
        #endregion

        #region 更换部件
        itor = ProcDressCloth(itemInfoList);
        while (itor.MoveNext())
        {
            yield return null;
        }
        #endregion

        // m_LastItemInfo is set only after dressing completes, which is what lets
        // RequestPreviewEquip take the replay path for a repeated item.
        if (itemInfoList != null && itemInfoList.Count > 0)
        {
            m_LastItemInfo = itemInfoList[0];
        }
        UIUtils.SetActive(m_SpriteLoading, false);
        if (m_PlayerModel != null)
        {            
            // Collects the PlayMaker state machines matching "_ShowTime" on the model and passes
            // them to the show area. Unlike the replay path, no callback is passed to ShowPlayer.
            PlayMakerFSM[] tempFSMs = m_PlayerModel.GetComponentsInChildren<PlayMakerFSM>();
            List<PlayMakerFSM> tempFSMsList = new List<PlayMakerFSM>();
            GlobalFunc.CollectPlayMaker(tempFSMs, tempFSMsList, "_ShowTime");
            m_FullShow.ShowPlayer(m_AllBase, null, PlayerStyleType.StyleType_Cabaret, (byte)ActionSet_Cabaret.Urban);
            m_FullShow.InitShowTimeArea(tempFSMsList);
        }
    }

    private void OnClickCloseBtn()
    {
        ClearPreview();
        // Clears the preview, then hides this whole control.
        gameObject.SetActive(false);
    }

    private void OnClickCloseShowBtn()
    {
        // Stops only the dress coroutine; the model stays, unlike in ClearPreview.
        StopCoroutine("ProcDressPlayer");
        if (m_PlayerModel != null)
        {
            m_PlayerModel.DestroyUIRoleCamera();
        }
        if (m_WindowCtrl != null)
        {
            m_WindowCtrl.SetShowModelVisible(GameLayer.Player_UI);
        }
        PhotoCaptureControl.DettachPhotoCapture();
        UIUtils.SetActive(m_SpriteLoading, false);
    }

    private void OnClickBtnLeftTop()
    {
        // The top arrows page the top grid and the bottom arrows page the bottom grid; button
        // visibility comes from SetButtonState after each reply.
        m_PreviewListTop.ShowPrevious();
    }

    private void OnClickBtnRightTop()
    {
        m_PreviewListTop.ShowNext();
    }

    private void OnClickBtnLeftBottom()
    {
        m_PreviewList.ShowPrevious();
    }

    private void OnClickBtnRightBottom()
    {
        m_PreviewList.ShowNext();
    }
}
