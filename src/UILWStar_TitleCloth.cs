/*
 * Runs a screen that shows suits of clothing which can be exchanged for an item, dresses a 3D
 * avatar in the chosen suit, grants a daily reward and prices items with a possible discount.
 * InitUI requests the exchange data. Its reply stores the discount state, selects suit 1 and calls
 * UpdateClothView, which fills the scrolling grid from static data and restarts the CreatePlayer
 * coroutine to dress the avatar. Replies for reward claims and exchanges come through processors
 * registered in Start and refresh the reward button, the red dot and the owned-count label. The
 * avatar, its UI camera and its loading coroutine are torn down through DestroyPlayer on each suit
 * refresh and on hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.LWStar;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.LWStar;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.LWStar;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Data.Tips;

public class UILWStar_TitleCloth : UIBaseBehavior {
    [SerializeField]
    private UILabel mLabelUITitle;
    [SerializeField]
    private UILabel mLabelCanHave;
    [SerializeField]
    private UILabel mLabelOwnMedalCount;
    [SerializeField]
    private UISimpleGrid mGrid;
    [SerializeField]
    private GameObject mItemPrefab;
    [SerializeField]
    private GameObject mPreBtn;
    [SerializeField]
    private GameObject mNextBtn;
    [SerializeField]
    private List<string> mBoyAniList;
    [SerializeField]
    private List<string> mGirlAniLIst;
    [SerializeField]
    private UIImageButton mRewardBtn;
    [SerializeField]
    private GameObject mRedPoint;
    [SerializeField]
    private UIPlayerShow mPlayerShow;
    [SerializeField]
    private GameObject mPlayerLoading;
    [SerializeField]
    private UIDraggablePanel mDragPanel;
    [SerializeField]
    private HornUIParam mMyTitleShow;
    [SerializeField]
    private Transform mTL;
    [SerializeField]
    private FullScreen_FullShowPlayer mFullShow;

    [SerializeField] private Vector3 mShiftOffset = Vector3.zero;
    [SerializeField] private float mRewardBtnOffset = 36f;

    /// <summary>
    /// Pool of grid entries reused between suits; it is created on the first UpdateClothView and
    /// only reset on later calls.
    /// </summary>
    private DragpanelItemCache<UILWStar_TitleClothItem> mCachedItem;

    private PlayerBase mShowPlayer;
    private LoveDance.Client.Common.CoroutineHelper mCreatePlayerCoroutine;
    /// <summary>
    /// One-based index of the suit on show: the exchange reply sets it to 1, the previous button
    /// shows only above 1 and the next button only below ExchangeSuitCount.
    /// </summary>
    private Int16 mCurSuitIndex;
    // 搭配外装数据
    private List<CExchangeExtern> mExchangeExternList;
    /// <summary>
    /// Item IDs the avatar is dressed in by CreatePlayer; filled from the suit's cloth items, or
    /// from the sex's super-body IDs when the suit holds no cloth.
    /// </summary>
    private List<UInt32> mClothIds = new List<UInt32>();
    // 积分兑换商品
    private CItemReward mExchangeItem;
    private UILWStar_TitleClothItem mTitleClothItem;
    private Camera mShowPlayerCamera;
    /// <summary>
    /// Culling mask read from the avatar camera when it is created, so CreatePlayer can restore it
    /// after loading with the mask narrowed to 1.
    /// </summary>
    private int mCameraCullMask;
    private bool mIsPlayerCreated = false;

    /// <summary>
    /// Handle of the SetAni coroutine started after the full-screen view returns; kept so a second
    /// return stops the first before starting again.
    /// </summary>
    private Coroutine mSetAniCoroutine;

    public int ExtraMedal { get; private set; }       // 每日声望奖励

    public int Discount { get; set; }	                // 打折百分比

    public float DiscountSurplusTime { get; private set; }	// 打折剩余时间

    public List<UInt32> DiscountCloths { get; private set; }// 打折衣服

    /// <summary>
    /// Lazily wraps CreatePlayer in a helper; DestroyPlayer stops it and nulls the field, so the
    /// next access builds a fresh helper.
    /// </summary>
    private LoveDance.Client.Common.CoroutineHelper CreatePlayerCoroutine {
        get {
            if (this.mCreatePlayerCoroutine == null) {
                this.mCreatePlayerCoroutine = new LoveDance.Client.Common.CoroutineHelper(this, new LoveDance.Client.Common.CallbackReturn<IEnumerator>(CreatePlayer));
            }
            return this.mCreatePlayerCoroutine;
        }
    }

    /// <summary>
    /// The owned count is shown at once from local item totals, while the suit list waits for the
    /// MSG_S2C_LWStar_GetExchangeClothRes reply to the request sent last.
    /// </summary>
    public override void InitUI(object initData) {
        base.InitUI(initData);
        mIsPlayerCreated = false;
        UIUtils.LabelShow(mLabelOwnMedalCount, "LWStar_TitleCloth_OwnMedal", LWStarData.ExchangeNeedItem.m_strName, CommonLogic.GetAllItemTotalCount(LWStarData.ExchangeNeedItem.m_nType));
        ShowTitle();
        LWStarMsgSender.SendGetExchangeClothReq();
    }

    /// <summary>
    /// Destroying the player first stops any CreatePlayer still loading parts into it; the handbook
    /// pose animations CreatePlayer may load are cleared here too.
    /// </summary>
    public override void HideUI() {
        DestroyPlayer();
        UIUtils.SetActive(mPlayerLoading, false);
        mExchangeExternList = null;
        mIsPlayerCreated = false;
        if (mMyTitleShow != null) {
            mMyTitleShow.Release();
        }
        AnimationLoader.ClearHandbookPoseAnimation();

        base.HideUI();
    }

    /// <summary>
    /// Integer math truncates: with Discount 75 and oriPrice 33, 75*33 = 2475, and 2475/100 gives
    /// 24. Items not in DiscountCloths, and every item before the first exchange reply, keep the
    /// original price.
    /// </summary>
    public Int32 GetDiscountPrice(UInt32 itemID, Int32 oriPrice) {
        if (DiscountCloths != null && 
            DiscountCloths.Contains(itemID)) {
                return Discount * oriPrice / 100;
        }
        return oriPrice;
    }

    protected void Start() {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_GetExchangeClothRes, OnGetExchangeClothRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_GetMedalRes, OnGetMedalRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_NoticeCanGetMedal, OnGetNoticMedalRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_LWStar_ExchangeRes, OnExchangeRes);
    }

    /// <summary>
    /// Remembers the reward and its grid entry so OnExchangeRes can mark the item exchanged and
    /// refresh that entry; only the index goes to the server.
    /// </summary>
    public void SendExchangeReq(CItemReward itemReward, UInt16 index, UILWStar_TitleClothItem titleClothItem) {
        mExchangeItem = itemReward;
        mTitleClothItem = titleClothItem;
        LWStarMsgSender.SendExchangeReq(index);
    }

    private void UpdateClothView() {
        if (mCachedItem == null) {
            mCachedItem = new DragpanelItemCache<UILWStar_TitleClothItem>(mItemPrefab, mGrid, mShiftOffset, mDragPanel);
        }
        // Returning all entries to the pool and emptying mClothIds before refilling keeps the
        // previous suit's entries and clothes from carrying over.
        mCachedItem.ResetCache();
        mClothIds.Clear();

        // The old avatar is destroyed before the new one is built, which also stops a CreatePlayer
        // still dressing it in the previous suit.
        DestroyPlayer();
        Byte sexType = (Byte)CommonLogic.GetMainPlayerSexType();

        mExchangeExternList = StaticData.LWStarDataMgr.GetExchangeExtern(mCurSuitIndex, sexType);
        if (mExchangeExternList != null) {
            UILWStar_TitleClothItem titleClothItem = null;
            CItemInfo itemInfo = null;
            for (Int32 i = 0; i < mExchangeExternList.Count; i++) {
                titleClothItem = mCachedItem.OccupyItem();
                if (titleClothItem != null) {
                    titleClothItem.Init(i, mExchangeExternList[i], this, mDragPanel, mTL);
                }
                itemInfo = LoveDance.Client.Data.StaticData.ItemDataMgr.GetByID(mExchangeExternList[i].ExchangeItemID);
                // Only items whose static data marks them as cloth go on the avatar; other rewards
                // still get a grid entry.
                if (itemInfo != null && itemInfo.IsCloth()) {
                    mClothIds.Add(mExchangeExternList[i].ExchangeItemID);
                }
            }
            if (mExchangeExternList.Count > 0) {
                // The screen title uses the first entry's SuitName.
                UIUtils.LabelShow(mLabelUITitle, mExchangeExternList[0].SuitName);
            }
            UIUtils.SetActive(mPreBtn, (mCurSuitIndex > 1));
            UIUtils.SetActive(mNextBtn, (mCurSuitIndex < StaticData.LWStarDataMgr.ExchangeSuitCount()));

            if (mDragPanel != null) {
                mDragPanel.ResetPosition();
            }
            // With no cloth in the suit, the avatar is dressed in the sex's super bodies instead.
            if (mClothIds.Count <= 0) {
                IEnumerable<UInt32> superBody = StaticData.LWStarDataMgr.GetSuperBodys(sexType);
                if (superBody != null) {
                    mClothIds.AddRange(superBody);
                }
            }
            // Reached only when the extern list exists; a null list leaves the grid empty and no
            // avatar built.
            CreatePlayerCoroutine.StartCoroutine(false);
        }
    }

    private void ShowTitle() {
        if (mMyTitleShow != null) {
            UInt32 titleID = StaticData.LWStarDataMgr.GetTitleIDByCharmLv(LWStarData.CharmLevel);
            CTitleInfo titleInfo = StaticData.TitleDataMgr.GetTitleInfoByID(titleID);
            if (titleInfo != null) {
                mMyTitleShow.ShowTitle(titleInfo.m_UIIconName, titleInfo.m_TitleEffectWidth);
                Vector3 tileParentLocalPos = mMyTitleShow.TitleParentCachedPos;
                // The title parent's x is set to half the title width, e.g. width 120 puts it at x
                // 60; the other axes keep their cached values.
                tileParentLocalPos.x = mMyTitleShow.Width / 2f;
                mMyTitleShow.UpdateTitleParentPos(tileParentLocalPos);
            } else {
                // With no title for the charm level, any title shown earlier is cleared.
                mMyTitleShow.Release();
            }
        }
    }

    private void OnClickPreBtn() {
        // The index moves before ContainsSuit is checked; the view refreshes only when the new
        // suit exists.
        --mCurSuitIndex;
        if (StaticData.LWStarDataMgr.ContainsSuit(mCurSuitIndex)) {
            UpdateClothView();
        }
    }

    private void OnClickNextBtn() {
        ++mCurSuitIndex;
        if (StaticData.LWStarDataMgr.ContainsSuit(mCurSuitIndex)) {
            UpdateClothView();	
        }
    }

    private void OnClickRewardBtn() {
        LWStarMsgSender.SendGetMedalReq();
    }

    /// <summary>
    /// Hands the avatar to the full-screen viewer: the scene camera is hidden, the PlayMaker FSMs
    /// that GlobalFunc.CollectPlayMaker selects with the "_ShowTime" key go to its show-time area,
    /// and the avatar's UI camera is destroyed; OnFullShowBack rebuilds it.
    /// </summary>
    private void OnClickFullBtn() {
        if (mShowPlayer != null) {
            UIUtils.SetActive(CommonLogicData.CurrentSceneCamera, false);
            PlayMakerFSM[] playMakerFsms = mShowPlayer.GetComponentsInChildren<PlayMakerFSM>();
            List<PlayMakerFSM> showPlayMakerFSM = new List<PlayMakerFSM>();
            GlobalFunc.CollectPlayMaker(playMakerFsms, showPlayMakerFSM, "_ShowTime");
            mShowPlayer.DestroyUIRoleCamera();
            AllPlayBase allPlayBase = new AllPlayBase(mShowPlayer, null);
            mFullShow.ShowPlayer(allPlayBase, new FullScreen_FullShowPlayer.OnBack(OnFullShowBack), PlayerStyleType.UIStyle, 1);
            mFullShow.InitShowTimeArea(showPlayMakerFSM);
        }
    }

    /// <summary>
    /// Undoes OnClickFullBtn: recreates the UI camera, caches its camera and mask again, reloads
    /// animations and plays one, then shows the scene camera.
    /// </summary>
    private void OnFullShowBack() {
        if (mShowPlayer != null) {
            if (mPlayerShow != null) {
                mPlayerShow.CreateUIPlayer(mShowPlayer, new CameraLevel(CameraLevel.UIPlayer));
            }
            if (mShowPlayer.UIRoleCamera != null) {
                mShowPlayerCamera = mShowPlayer.UIRoleCamera.GetComponent<Camera>();
                if (mShowPlayerCamera != null) {
                    mCameraCullMask = mShowPlayerCamera.cullingMask;
                }
            }
            if (mSetAniCoroutine != null) {
                StopCoroutine(mSetAniCoroutine);
            }
            // The callback clears the handle before PlayAni, so a later return does not try to
            // stop a coroutine that has already ended.
            mSetAniCoroutine = StartCoroutine(SetAni(delegate() {
                            mSetAniCoroutine = null;
                            PlayAni(mShowPlayer);
                        }));
            UIUtils.SetActive(CommonLogicData.CurrentSceneCamera, true);
        }
    }

    #region 消息处理
    private void OnGetExchangeClothRes(GameMsgBase msg) {
        GameMsg_S2C_LWStar_GetExchangeClothRes rsp = msg as GameMsg_S2C_LWStar_GetExchangeClothRes;
        if (rsp != null) {
            this.ExtraMedal = rsp.m_nExtraMedal;
            this.Discount = rsp.m_nDiscount;
            // Stored as a deadline on the realtime clock: 3600 seconds left, received at 100 s,
            // gives 3700.
            DiscountSurplusTime = rsp.m_nSurplusTime + Time.realtimeSinceStartup;
            DiscountCloths = rsp.m_listDiscountCloths;
            // Every exchange-data reply restarts at suit 1 and rebuilds the grid and the avatar.
            mCurSuitIndex = 1;
            UpdateClothView();
            // The button is enabled and the red dot shown only while the daily reward is not yet
            // gained.
            UIUtils.SetButtonEnable(mRewardBtn, !LWStarData.IsGainMedal);
            UIUtils.SetActive(mRedPoint, !LWStarData.IsGainMedal);
            if (ExtraMedal > 0) {
                // With an extra reward the amount is shown as daily plus extra text, e.g. "10+5".
                UIUtils.LabelShow(mLabelCanHave, "LWStar_TitleCloth_DailyGetMedal", 
                    StaticData.LWStarDataMgr.GetDailyMedalByCharmLv(LWStarData.CharmLevel) + "+" + this.ExtraMedal, 
                    LWStarData.ExchangeNeedItem.m_strName);
            } else {
                UIUtils.LabelShow(mLabelCanHave, "LWStar_TitleCloth_DailyGetMedal", 
                    StaticData.LWStarDataMgr.GetDailyMedalByCharmLv(LWStarData.CharmLevel), 
                    LWStarData.ExchangeNeedItem.m_strName);
            }

            if (mLabelCanHave != null) {
                // Places the reward button right of the label: x = label x + label width times
                // scale + mRewardBtnOffset, e.g. -100 + 10*20 + 36 = 136.
                Vector3 rewardBtnLocalPos = mRewardBtn.transform.localPosition;
                rewardBtnLocalPos.x = mLabelCanHave.cachedTransform.localPosition.x;
                rewardBtnLocalPos.x += Vector3.Scale(mLabelCanHave.relativeSize, mLabelCanHave.cachedTransform.localScale).x + mRewardBtnOffset;
                if (mRewardBtn != null) {
                    mRewardBtn.transform.localPosition = rewardBtnLocalPos;
                }
            }
        }
    }

    private void OnGetMedalRes(GameMsgBase msg) {
        GameMsg_S2C_LWStar_GetMedalRes rsp = msg as GameMsg_S2C_LWStar_GetMedalRes;
        if (rsp != null) {
            String strTips = null;
            if (rsp.Error == ErrorCode.Success) {
                UIUtils.SetButtonEnable(mRewardBtn, !LWStarData.IsGainMedal);
                UIUtils.SetActive(mRedPoint, !LWStarData.IsGainMedal);
                // The tip key ends with the error code; the success tip gets the item name and the
                // total gained, the daily amount plus ExtraMedal.
                strTips = SystemTips.GetTipsContent("LWStar_GainMedalRes_" + rsp.m_nError, LWStarData.ExchangeNeedItem.m_strName,
                    StaticData.LWStarDataMgr.GetDailyMedalByCharmLv(LWStarData.CharmLevel) + ExtraMedal);
                UIUtils.LabelShow(mLabelOwnMedalCount, "LWStar_TitleCloth_OwnMedal", LWStarData.ExchangeNeedItem.m_strName, CommonLogic.GetAllItemTotalCount(LWStarData.ExchangeNeedItem.m_nType));
            } else {
                strTips = SystemTips.GetTipsContent("LWStar_GainMedalRes_" + rsp.m_nError);
            }
            DynamicPrefabMgr.Instance.ToastTips.ShowToastMulti(strTips);
        }
    }

    /// <summary>
    /// Only refreshes the button and red dot from LWStarData; the message itself is not read.
    /// </summary>
    private void OnGetNoticMedalRes(GameMsgBase msg) {
        UIUtils.SetButtonEnable(mRewardBtn, !LWStarData.IsGainMedal);
        UIUtils.SetActive(mRedPoint, !LWStarData.IsGainMedal);
    }

    private void OnExchangeRes(GameMsgBase msg) {
        GameMsg_S2C_LWStar_ExchangeRes rsp = msg as GameMsg_S2C_LWStar_ExchangeRes;
        if (rsp != null) {
            if (rsp.Error == ErrorCode.Success) {
                if (mExchangeItem != null) {
                    // Only when Matune is -1 is the item recorded as exchanged and its grid entry
                    // refreshed; the owned count updates on any success.
                    if (mExchangeItem.Matune == -1) {
                        LWStarData.AddExchanged(mExchangeItem.ItemId);
                        mTitleClothItem.Refresh();
                    }
                } else {
                    Debug.LogError("Lwstar exchangeItem is null");
                }
                UIUtils.LabelShow(mLabelOwnMedalCount, "LWStar_TitleCloth_OwnMedal", LWStarData.ExchangeNeedItem.m_strName, CommonLogic.GetAllItemTotalCount(LWStarData.ExchangeNeedItem.m_nType));
            }
            // The tip is shown for success and failure alike, keyed by the error code.
            DynamicPrefabMgr.Instance.ToastTips.ShowToastMulti(SystemTips.GetTipsContent("LWStar_ExchangeMsgRes_" + rsp.m_nError, LWStarData.ExchangeNeedItem.m_strName));
        }
    }
    #endregion

    /// <summary>
    /// Each nested enumerator is stepped by MoveNext with one frame per step, so long loads spread
    /// across frames, and values yielded inside them are dropped rather than waited on.
    /// </summary>
    private IEnumerator CreatePlayer() {
        UIUtils.SetActive(mPlayerLoading, true);
        BriefAttr attr = new BriefAttr();
        attr.m_strRoleName = "LWStar_ShowTitle";
        attr.m_bIsBoy = CommonLogicData.MainPlayer.RoleAttr.IsBoy;
        IEnumerator itor = null;
        // Reverting in place applies only when a player exists and mIsPlayerCreated is set;
        // otherwise a new logic player is created, given physics and a UI camera, and its
        // animations loaded.
        if (mShowPlayer != null && mIsPlayerCreated) {
            // Mask 1 limits the camera to layer 0 while parts load; the saved mask is restored at
            // the end.
            mShowPlayerCamera.cullingMask = 1;
            itor = mShowPlayer.RevertBodyAsync();
            while (itor.MoveNext()) yield return null;
            itor = mShowPlayer.RevertClothEffectAsync();
            while (itor.MoveNext()) yield return null;
            itor = mShowPlayer.RevertEffectAsync();
            while (itor.MoveNext()) yield return null;
        } else {
            mShowPlayer = PlayerManager.CreateLogic(attr, true, null, null); 
            itor = mShowPlayer.CreatePhysics();
            while (itor.MoveNext()) yield return null;
            if (mShowPlayer.UIRoleCamera == null) {
                if (mPlayerShow != null) {
                    mPlayerShow.CreateUIPlayer(mShowPlayer, new CameraLevel(CameraLevel.UIPlayer));
                }
                if (mShowPlayer.UIRoleCamera != null) {
                    mShowPlayerCamera = mShowPlayer.UIRoleCamera.GetComponent<Camera>();
                    if (mShowPlayerCamera != null) {
                        mCameraCullMask = mShowPlayerCamera.cullingMask;
                        mShowPlayerCamera.cullingMask = 1;
                    }
                }
            }
            itor = SetAni(null);
            while (itor.MoveNext()) yield return null;
            // Handbook pose animations are loaded for the main player's sex only when not already
            // present.
            if (!AnimationLoader.HandbookAniExist) {
                itor = AnimationLoader.LoadHandbookPoseAnimation(CommonLogic.GetMainPlayerSexType() == Sex_Type.Male);
                while (itor.MoveNext()) yield return null;
            }
        }
        
        CItemInfo itemInfo = null;
        ItemCloth_Type clothType = ItemCloth_Type.ItemCloth_Type_Begin;
        // Each cloth is loaded as a body part from its atlas name plus ".clh", then its effect, at
        // the position from GetClothPos.
        for (Int32 i = 0; i < mClothIds.Count; i++ ) {
            itemInfo = StaticData.ItemDataMgr.GetByID(mClothIds[i]);
            if (itemInfo != null) {
                clothType = (ItemCloth_Type)itemInfo.GetClothPos();
                itor = mShowPlayer.LoadBodyPartAsync(itemInfo.m_nType, clothType, itemInfo.m_strAtlas + ".clh", itemInfo.ExcludeItems);
                while (itor.MoveNext()) yield return null;
                itor = mShowPlayer.LoadClothEffect(itemInfo.m_nClothEffect, clothType, itemInfo.m_ClothColor);
                while (itor.MoveNext()) yield return null;
            }
        }

        PlayAni(mShowPlayer);

        if (mShowPlayerCamera != null) {
            mShowPlayerCamera.cullingMask = mCameraCullMask;
        }
        UIUtils.SetActive(mPlayerLoading, false);
    }

    /// <summary>
    /// Picks one animation at random from the sex's list; the int form of Random.Range excludes the
    /// max, so the index stays in bounds, and an empty or null list plays nothing.
    /// </summary>
    private void PlayAni(PlayerBase player) {
        if (player.RoleStyle != null) {
            PlayerInteractionStyle playerIA = mShowPlayer.RoleStyle as PlayerInteractionStyle;
            if (playerIA != null) {
                List<string> aniList = CommonLogic.GetMainPlayerSexType() == Sex_Type.Male ? mBoyAniList : mGirlAniLIst;
                if (aniList != null && aniList.Count > 0) {
                    playerIA.PlaySingleAnimation(aniList[UnityEngine.Random.Range(0, aniList.Count)]);
                }
            }
        }
    }

    /// <summary>
    /// Switches the avatar to the interaction style and loads the sex's animations looping;
    /// finished runs after the load, or after one frame when no player exists.
    /// </summary>
    private IEnumerator SetAni(Callback finished) {
        if (mShowPlayer != null) {
            mShowPlayer.CurrentStyle = PlayerStyleType.Interaction;
            PlayerInteractionStyle style = mShowPlayer.RoleStyle as PlayerInteractionStyle;
            if (style != null) {
                List<String> aniList = CommonLogic.GetMainPlayerSexType() == Sex_Type.Male ? mBoyAniList : mGirlAniLIst;
                if (aniList != null) {
                    IEnumerator itor = style.LoadAnimations(aniList, WrapMode.Loop);
                    while (itor.MoveNext()) yield return null;
                }
            }
        } else {
            yield return null;
        }
        if (finished != null) {
            finished();
        }
    }

    /// <summary>
    /// Hides the base member of the same name. The field is cleared before the player is destroyed,
    /// so this class holds no reference to a destroyed player; the UI camera goes before the player
    /// itself.
    /// </summary>
    private new void DestroyPlayer() {
        CreatePlayerCoroutine.StopCoroutine();
        this.mCreatePlayerCoroutine = null;
        if (mShowPlayer != null) {
            PlayerBase tempPlayer = mShowPlayer;
            mShowPlayer = null;
            tempPlayer.DestroyUIRoleCamera();
            tempPlayer.DestroyPlayerImmediate();
        }
    }
}
