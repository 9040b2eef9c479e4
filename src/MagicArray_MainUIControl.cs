/*
 * Drives the main panel for one magic array. It fills the title, description, preview sprite,
 * currency balance and prices from a MagicArrayInfo, and each frame it ticks the free-call
 * cooldown and the remaining duration. It also builds a preview of two avatars, either on a
 * vehicle or posed in a couple animation. The owning window calls OnStart once to register network
 * handlers, Init for each array shown, OnUpdate every frame and Hide to tear down. Avatar creation
 * runs as one coroutine that steps nested iterators by hand. The preview camera's far clip plane
 * stays at 0.1 until EVehicleSyncState reaches its second step, so the players appear only when
 * fully built.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.CoupleCloth;
using LoveDance.Client.Logic.MagicArray;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.CoupleCloth;
using LoveDance.Client.Data.Transform;
using LoveDance.Client.Data.Vehicle;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Common.Messengers;

public class MagicArray_MainUIControl : MonoBehaviour
{
    #region Inspector Variable

    [SerializeField]
    UILabel m_labelTitle;
    [SerializeField]
    UILabel m_labelCountdown;
    [SerializeField]
    UILabel m_labelOwnCurrency;
    [SerializeField]
    UISprite m_spriteOwnCurrency;
    [SerializeField]
    UILabel m_labelFreeCD;
    [SerializeField]
    UILabel m_labelDescribe;
    [SerializeField]
    UILabel m_labelDiscount;
    [SerializeField]
    UILabel m_labelBuyOncePrice;
    [SerializeField]
    UILabel m_labelBuyTenPrice;
    [SerializeField]
    GameObject m_ObjDiscount;
    [SerializeField]
    UIPlayerShow m_PlayerShow;
    [SerializeField]
    GameObject m_objCallOncePartical;
    [SerializeField]
    TweenScale m_tweenScaleContent;
    [SerializeField]
    FlashyComponent m_FlashyComponent;
    [SerializeField]
    GameObject m_PlayerLoading;
    [SerializeField]
    UISprite m_spritePreview;
    [SerializeField]
    private string m_strPreviewSprName = "t_xymf_ljcc";
    [SerializeField]
    Transform[] m_NeedHideTrans = null;

    #endregion

    /// <summary>
    /// Owning window, set in Init; it receives the free-status flag and supplies IsShowingReward
    /// for the camera check.
    /// </summary>
    MagicArray_ControlWnd m_WndControl;

    /// <summary>
    /// Created or fetched lazily in AttachCoupleAnimation, so OnUpdate ticks it only after a couple
    /// preview has been built once.
    /// </summary>
    Glob_CoupleControl m_GlobCoupleCtrl;
    // 倒计时控制
    GameTime m_GameTime;
    /// <summary>
    /// Formats the remaining duration; created once in Init and reused.
    /// </summary>
    GameTime m_DurationGameTime;

    /// <summary>
    /// True while Countdown should run each frame; cleared once the cooldown reaches zero, so the
    /// free state is applied only once.
    /// </summary>
    private bool m_isCountdown = true;

    MagicArrayInfo m_CurMagicArray;
    /// <summary>
    /// Copy of the array's index, still available after m_CurMagicArray is cleared.
    /// </summary>
    ushort m_nCurrentIndex;

    /// <summary>
    /// Created once in Init with the control window as its host, then reused for every rebuild.
    /// </summary>
    CoroutineHelper m_CoroutineCreatePlayer;
    PlayerBase m_PlayerMale;
    PlayerBase m_PlayerFemale;

    /// <summary>
    /// Counts the SetCameraToShow calls; the preview is revealed on the call made in state One.
    /// </summary>
    EVehicleSyncState m_eVehicleSyncState;
    /// <summary>
    /// Far clip plane read from the UI role camera at creation; restored whenever the preview is
    /// shown.
    /// </summary>
    float m_CameraFiled;
    Camera m_CachedPlayerCamera;

    /// <summary>
    /// Set only by SetCameraToShow when the reveal happens; SetPlayerCameraPos keeps the camera
    /// hidden until then.
    /// </summary>
    bool m_IsFinishedCreatePlayer = false;

    /// <summary>
    /// Cached in OnStart; disabled while avatars are built and re-enabled once the camera avatar is
    /// attached.
    /// </summary>
    Collider m_PlayerShowCollider;

    GameObject m_EffectObj;
    string m_EffectName;

    /// <summary>
    /// False when no array is set; otherwise true once its cooldown is at or below zero.
    /// </summary>
    public bool IsFreeCall
    {
        get
        {
            if (this.m_CurMagicArray != null)
            {
                return (this.m_CurMagicArray.m_nFreeChanceCD <= 0.0f);
            }
            return false;
        }
    }

    #region Unity function
    /// <summary>
    /// The listener is added and removed together with the component's enabled state, so
    /// passenger-animation syncs arrive only while it is active.
    /// </summary>
    void OnEnable()
    {
        Messenger<uint, byte>.AddListener("SYNC_VEHICLE_PASSENGER_ANIMATION", SyncVehiclePassengerAni);
    }

    void OnDisable()
    {
        Messenger<uint, byte>.RemoveListener("SYNC_VEHICLE_PASSENGER_ANIMATION", SyncVehiclePassengerAni);
    }
    #endregion

    /// <summary>
    /// Requires m_PlayerShow to be resolved first; a missing PlayerShow leaves the collider null.
    /// The three refresh messages all go to OnRefreshMoney, which redraws the balance for the
    /// current array's currency.
    /// </summary>
    public void OnStart(NetMsgObserver netObserver)
    {
        this.m_PlayerShowCollider = (null != this.m_PlayerShow) ? this.m_PlayerShow.collider : null;

        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_NoticeFreeCallMagicArray, this.OnNoticeFreeCall);
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshPt, this.OnRefreshMoney);
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshPtBind, this.OnRefreshMoney);
        netObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RefreshMoney, this.OnRefreshMoney);
    }

    /// <summary>
    /// Countdown runs only while m_isCountdown holds; the duration, flashy content and couple
    /// control are updated on every call.
    /// </summary>
    public void OnUpdate(float deltaTime)
    {
        if (this.m_isCountdown)
        {
            Countdown();
        }

        ShowDurationTime();

        this.m_FlashyComponent.OnUpdate(deltaTime);

        if (null != this.m_GlobCoupleCtrl)
        {
            this.m_GlobCoupleCtrl.OnUpdate(deltaTime);
        }
    }

    /// <summary>
    /// 清理场景
    /// </summary>
    public void Hide()
    {
        // The creation coroutine is stopped before the players are destroyed, so a half-finished
        // build does not keep loading onto them.
        this.ReleaseEffect();
        if (null != m_CoroutineCreatePlayer)
        {
            m_CoroutineCreatePlayer.StopCoroutine();
        }
        DestroyPlayer(m_PlayerMale);
        DestroyPlayer(m_PlayerFemale);
        // Clearing the array stops Countdown, ShowDurationTime and OnRefreshMoney from touching
        // the panel.
        m_CurMagicArray = null;
    }

    public void SetHidedObjectScale(float scale)
    {
        if(this.m_NeedHideTrans != null)
        {
            for (int i = 0; i < this.m_NeedHideTrans.Length; i++)
            {
                UIUtils.SetLocalScale(this.m_NeedHideTrans[i], scale);
            }
        }
    }

    public void SetCameraCullingMask(GameLayer layer)
    {
        if (null != this.m_CachedPlayerCamera)
        {
            // Replaces the whole mask with a single layer; for example, layer 9 gives a mask of
            // 512.
            this.m_CachedPlayerCamera.cullingMask = 1 << (int)layer;
        }
    }

    #region 界面数据填充显示
    /// <summary>
    /// Picks the balance and sprite by currency type; any other type shows 0 with a null sprite
    /// name. Nothing changes if no pay info exists.
    /// </summary>
    void ShowOwnCurrency(Money_Type moneyType)
    {
        LoveDance.Client.Logic.Mall.PayInfo payInfo = CommonLogic.GetMainPlayerPayInfo();
        if (null != payInfo)
        {
            uint nOwnCurrency = 0;
            string strSpriteOwnCurrency = null;
            if (Money_Type.MB == moneyType)
            {
                nOwnCurrency = payInfo.PriceM;
                strSpriteOwnCurrency = "Mb";
            }
            else if (Money_Type.MBbind == moneyType)
            {
                nOwnCurrency = payInfo.PriceMbind;
                strSpriteOwnCurrency = "Mbpink";
            }
            else if (Money_Type.GoldCoin == moneyType)
            {
                nOwnCurrency = payInfo.PriceG;
                strSpriteOwnCurrency = "jinquan";
            }

            m_labelOwnCurrency.text = nOwnCurrency.ToString();
            UIUtils.SpriteShow(m_spriteOwnCurrency, strSpriteOwnCurrency);
        }
    }

    void ShowPrice(MagicArrayInfo curMagicArray)
    {
        float discount = curMagicArray.Discount;
        // The discount badge is hidden only when the factor is exactly 1.
        UIUtils.SetActive(this.m_ObjDiscount.transform, discount != 1);
        // The factor is shown times ten with one decimal; for example, 0.75 becomes "7.5".
        UIUtils.LabelShow(m_labelDiscount, "MagicArray_Discount", (discount * 10).ToString("F01"));
        UIUtils.LabelShow(m_labelBuyOncePrice, "MagicArray_BuyOnce", curMagicArray.m_nMoneyCount);
        UIUtils.LabelShow(m_labelBuyTenPrice, "MagicArray_BuyTen", curMagicArray.m_nMoneyCountTen);
    }

    /// <summary>
    /// Only reads the cooldown. While it is positive, the label shows the remaining time and the
    /// paid single-call price, and the particle stays hidden. At zero or below it switches to the
    /// free labels, tells the window this index is free, and stops further calls through
    /// m_isCountdown.
    /// </summary>
    void Countdown()
    {
        if (null != m_CurMagicArray)
        {
            if (m_CurMagicArray.m_nFreeChanceCD > 0)
            {
                m_GameTime.UpdateTime(m_CurMagicArray.m_nFreeChanceCD);
                UIUtils.LabelShow(m_labelFreeCD, "MagicArray_FreeCallCD", m_GameTime.ToString());
                UIUtils.LabelShow(m_labelBuyOncePrice, "MagicArray_BuyOnce", m_CurMagicArray.m_nMoneyCount);
                SetCallOncePartical(false);
            }
            else
            {
                m_isCountdown = false;
                UIUtils.LabelShow(m_labelFreeCD, "MagicArray_FreeCall");
                UIUtils.LabelShow(m_labelBuyOncePrice, "MagicArray_BuyOnce_1");

                m_WndControl.SetFreeStatus(m_nCurrentIndex, true);
                SetCallOncePartical(true);
            }
        }
    }

    /// <summary>
    /// Uses the day format only when at least one full day remains. The label is written before the
    /// expiry check, so the final zero is shown once.
    /// </summary>
    void ShowDurationTime()
    {
        if (null != m_CurMagicArray)
        {
            m_DurationGameTime.UpdateTime((float)m_CurMagicArray.m_nDurationTime);
            if (m_DurationGameTime.Day > 0)
            {
                UIUtils.LabelShow(m_labelCountdown, "MagicArray_DurationTime", m_DurationGameTime.Day, m_DurationGameTime.Hour, m_DurationGameTime.Minute, m_DurationGameTime.Second);
            }
            else
            {
                UIUtils.LabelShow(m_labelCountdown, "MagicArray_DurationTime_1", m_DurationGameTime.Hour, m_DurationGameTime.Minute, m_DurationGameTime.Second);
            }

            // On expiry it requests fresh array config and drops the current array, so the
            // per-array updates stop until Init runs again.
            if (m_CurMagicArray.m_nDurationTime <= 0)
            {
                MagicMsgSender.SendGetMagicArrayConfigReq();
                m_CurMagicArray = null;
            }
        }
    }

    public void Init(MagicArray_ControlWnd control, MagicArrayInfo curMagicArray, bool isInitPlayer)
    {
        // Restarts the content scale tween and resets the sync state, so a rebuild needs the two
        // SetCameraToShow steps again.
        this.m_tweenScaleContent.enabled = true;
        this.m_tweenScaleContent.Reset();
        this.m_eVehicleSyncState = EVehicleSyncState.None;

        if (null == this.m_CoroutineCreatePlayer)
        {
            this.m_CoroutineCreatePlayer = new CoroutineHelper(control, this.CreatePlayer);
        }
        this.m_WndControl = control;
        this.m_CurMagicArray = curMagicArray;
        if (null == m_DurationGameTime)
        {
            m_DurationGameTime = new GameTime();
        }

        // With a null array, only the tween, sync state, coroutine helper and window are set, and
        // the labels keep their old values.
        if (null != m_CurMagicArray)
        {
            m_nCurrentIndex = m_CurMagicArray.m_nIndex;
            UIUtils.LabelShow(m_labelTitle, m_CurMagicArray.m_strTitle);
            UIUtils.LabelShow(m_labelDescribe, m_CurMagicArray.m_strContent);

            string strPreviewSprName = string.Intern(this.m_strPreviewSprName);
            if (LoveDance.Client.Common.MagicType.MbMagic == m_CurMagicArray.MagicType)
            {
                strPreviewSprName = string.Intern(this.m_strPreviewSprName + "_01");
            }
            UIUtils.SpriteShow(m_spritePreview, strPreviewSprName);

            ShowOwnCurrency((Money_Type)m_CurMagicArray.m_nMoneyType);
            ShowPrice(m_CurMagicArray);

            // Counting starts when the cooldown is above -1. For example, a cooldown of 0 still
            // runs Countdown once, which switches straight to the free state. A cooldown of -1
            // skips Countdown, leaving the free labels untouched.
            this.m_isCountdown = m_CurMagicArray.m_nFreeChanceCD + 1f > 0;
            // The timer is created only when counting will use it.
            if (this.m_isCountdown && null == this.m_GameTime)
            {
                this.m_GameTime = new GameTime();
            }

            if (null != this.m_FlashyComponent)
            {
                this.m_FlashyComponent.SetContent(this.m_CurMagicArray.m_flashyList);
            }

            // True rebuilds the avatars; false keeps the current ones and only reapplies the
            // camera clip.
            if (isInitPlayer)
            {
                m_CoroutineCreatePlayer.StartCoroutine(true);
            }
            else
            {
                SetPlayerCameraPos(true);
            }

            TweenFinished(null);

            // Publishes the exchange currency, amount and current index to the shared
            // MagicArrayData for other code to read.
            MagicArrayData.m_nExchangeMoneyType = m_CurMagicArray.m_nExchangeMoneyType;
            MagicArrayData.m_nExchangeMoneyCount = m_CurMagicArray.m_nExchangeMoneyCount;
            MagicArrayData.m_nCurMagicArrayIndex = m_nCurrentIndex;
        }
    }
    #endregion

    #region 创建和销毁玩家
    /// <summary>
    /// Shows the loading indicator and destroys any previous avatars first. It builds both avatars,
    /// then either a vehicle or the couple animation, and each stage finishes by calling
    /// SetCameraToShow. With no array set, the loading indicator stays visible.
    /// </summary>
    System.Collections.IEnumerator CreatePlayer()
    {
        IEnumerator itor = null;
        this.m_IsFinishedCreatePlayer = false;
        this.m_PlayerLoading.gameObject.SetActive(true);

        DestroyPlayer(m_PlayerMale);
        DestroyPlayer(m_PlayerFemale);
        if (m_CurMagicArray != null)
        {
            // The UI camera goes to the male avatar when its transform id is nonzero; otherwise it
            // goes to the female.
            bool isFirstCreateCamera = (m_CurMagicArray.m_AvatorInfo_Male.m_nTransformId != 0);
            UIUtils.ColliderEnable(m_PlayerShowCollider, false);

            itor = CreateMalePlayer(m_CurMagicArray.m_AvatorInfo_Male, 1, isFirstCreateCamera);
            while (itor.MoveNext())
            {
                yield return null;
            }

            itor = CreateMalePlayer(m_CurMagicArray.m_AvatorInfo_Female, 2, !isFirstCreateCamera);
            while (itor.MoveNext())
            {
                yield return null;
            }

            if (0 != m_CurMagicArray.m_nVehicleID)
            {
                itor = CreateVehicle();
                while (itor.MoveNext())
                {
                    yield return null;
                }

                // With one avatar missing, no passenger sync is expected, so the state jumps to
                // One and the next call reveals. With both present, the reveal waits for the
                // second of this call and SyncVehiclePassengerAni, in either order.
                if (m_PlayerMale == null || m_PlayerFemale == null)
                {
                    m_eVehicleSyncState = EVehicleSyncState.One;
                }
                SetCameraToShow();
            }
            else
            {
                // Without a vehicle, one SetCameraToShow call is enough to reveal.
                m_eVehicleSyncState = EVehicleSyncState.One;
                if (null != m_PlayerMale && null != m_PlayerFemale)
                {
                    itor = AttachCoupleAnimation();
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
                SetCameraToShow();
            }
        }
    }

    /// <summary>
    /// 创建人物
    /// </summary>
    IEnumerator CreateMalePlayer(MagicArrayAvatorInfo avatorInfo, uint roleId, bool needCamera)
    {
        IEnumerator itor = null;

        if (avatorInfo != null && avatorInfo.IsVaild())
        {
            PlayerBase player = null;
            BriefAttr attr = new BriefAttr();
            attr.m_bIsBoy = avatorInfo.IsBoy;
            attr.m_strRoleName = "MagicTemp_" + roleId;
            attr.m_nRoleID = roleId;

            CTransformInfo transformInfo = StaticData.TransfomrInfoMgr.GetTransformInfo(avatorInfo.m_nTransformId);
            if (transformInfo != null)
            {
                List<uint> clothItems = new List<uint>();
                // A transformed avatar gets its transform id and a single all-in-one cloth item;
                // otherwise each listed cloth item is loaded.
                if (transformInfo.IsTransform)
                {
                    attr.m_nTransformId = (ushort)avatorInfo.m_nTransformId;
                    clothItems.Add(transformInfo.AllCloth);
                }
                else
                {
                    clothItems.AddRange(transformInfo.ClothItems);
                }

                // The player is stored in its field before loading, so Hide or a rebuild can
                // destroy a partially built avatar.
                player = PlayerManager.CreateLogic(attr, true);

                if (roleId == 1)
                {
                    m_PlayerMale = player;
                }
                else
                {
                    m_PlayerFemale = player;
                }

                itor = player.CreatePhysics(false);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                itor = LoadClothAsync(clothItems, player);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                if (needCamera)
                {
                    this.m_PlayerShow.CreateUIPlayer(player, GameLayer.Player_UI);
                    UIUtils.ColliderEnable(this.m_PlayerShowCollider, true);

                    if (null != player && null != player.UIRoleCamera)
                    {
                        this.m_CachedPlayerCamera = player.UIRoleCamera.GetComponent<Camera>();
                        this.m_CameraFiled = m_CachedPlayerCamera.farClipPlane;
                        this.SetPlayerCameraPos(false);
                    }
                }
                else
                {
                    this.m_PlayerFemale.ChangeCurrentLayer(GameLayer.Player_UI, GameLayer.Player);
                }

                // Switching to the Interaction style makes RoleStyle an interaction style; the
                // cast relies on this.
                player.CurrentStyle = PlayerStyleType.Interaction;
                PlayerInteractionStyle interactionStyle = (PlayerInteractionStyle)player.RoleStyle;
                if (null != interactionStyle)
                {
                    itor = interactionStyle.LoadTransformAni(true);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }

                    if (null != avatorInfo.m_actionEffectDic)
                    {
                        // Each key is loaded as a play-once animation under its own name; an
                        // effect is registered only when the value is non-empty.
                        foreach (var pair in avatorInfo.m_actionEffectDic)
                        {
                            if (!string.IsNullOrEmpty(pair.Value))
                            {
                                EffectData.AddEffect(pair.Key, pair.Value);
                            }
                            itor = interactionStyle.LoadAnimation(pair.Key, pair.Key, WrapMode.Once, true);
                            while (itor.MoveNext())
                            {
                                yield return null;
                            }
                        }
                    }

                    // The looping stand clip is loaded here only for untransformed avatars, chosen
                    // by gender; the stand animation then plays in both cases.
                    if (!transformInfo.IsTransform)
                    {
                        string standClip = avatorInfo.IsBoy ? AnimationLoader.StandWorldBoy : AnimationLoader.StandWorldGirl;
                        itor = interactionStyle.LoadAnimation(standClip, AniMoveState.Stand.ToString(), WrapMode.Loop, false);
                        while (itor.MoveNext())
                        {
                            yield return null;
                        }
                    }
                    interactionStyle.PlaySingleAnimation(AniMoveState.Stand.ToString());

                    // A nonzero wing id swaps the move animation to the wing set.
                    if (transformInfo.Wing != 0)
                    {
                        interactionStyle.ChangeMoveAnimation(transformInfo.Wing, ItemCloth_Type.ItemCloth_Type_Wing);
                    }
                }
                player = null;
            }
            else
            {
                Debug.LogError("transforminfo is null!!!");
            }
        }
    }

    /// <summary>
    /// For each cloth id with item data, loads the body part from the item's atlas name plus ".clh"
    /// into the item's cloth slot, then loads its cloth effect. Unknown ids are skipped, and a null
    /// list yields nothing.
    /// </summary>
    IEnumerator LoadClothAsync(List<uint> clothItems, PlayerBase player)
    {
        if (null != clothItems)
        {
            IEnumerator itor = null;
            
            for (int i = 0; i < clothItems.Count; i++)
            {
                CItemInfo itemInfo = StaticData.ItemDataMgr.GetByID(clothItems[i]);
                if (itemInfo != null)
                {
                    itor = player.LoadBodyPartAsync(clothItems[i], (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_strAtlas + ".clh", null, false);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                    itor = player.LoadClothEffect(itemInfo.m_nClothEffect,
                        (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_ClothColor);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
        }
    }

    IEnumerator LoadAnimationAsync(PlayerBase player, bool isBoy)
    {
        yield return null;
    }

    /// <summary>
    /// 创建坐骑
    /// </summary>
    IEnumerator CreateVehicle()
    {
        IEnumerator itor = null;

        // Looks the id up first as a vehicle id, then falls back to treating it as an item type.
        VehicleInfo tempInfo = StaticData.VehicleMgr.GetVehicleInfoByID(m_CurMagicArray.m_nVehicleID);
        if (null == tempInfo)
        {
            tempInfo = StaticData.VehicleMgr.GetVehicleInfoByItemType(m_CurMagicArray.m_nVehicleID);
        }

        if (tempInfo != null)
        {
            // With a male avatar, he drives at position 0 and the female gets the passenger
            // animation. Without him, the female drives. The passenger step still runs when the
            // male has no RoleAttr.
            if (null != this.m_PlayerMale)
            {
                if (this.m_PlayerMale.RoleAttr != null)
                {
                    this.m_PlayerMale.RoleAttr.VehicleID = tempInfo.m_nVehicleID;
                    this.m_PlayerMale.RoleAttr.VehiclePos = 0;
                    itor = m_PlayerMale.RevertVehicleAsync(false);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }

                if (null != this.m_PlayerFemale && null != this.m_PlayerFemale.RoleStyle)
                {
                    itor = m_PlayerFemale.RoleStyle.AddVehicleAnimationWithInfo(1, 1, tempInfo);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
            }
            else if (null != this.m_PlayerFemale && null != this.m_PlayerFemale.RoleAttr)
            {
                this.m_PlayerFemale.RoleAttr.VehicleID = tempInfo.m_nVehicleID;
                this.m_PlayerFemale.RoleAttr.VehiclePos = 0;
                itor = m_PlayerFemale.RevertVehicleAsync(false);
                while (itor.MoveNext())
                {
                    yield return null;
                }
            }
        }
        else
        {
            Debug.LogError("config is error, don't exit vehicleId:" + m_CurMagicArray.m_nVehicleID);
        }
    }

    /// <summary>
    /// 加载双人动作
    /// </summary>
    IEnumerator AttachCoupleAnimation()      
    {
        // The couple control is reused from this GameObject when present, and added only once
        // otherwise.
        if (null == this.m_GlobCoupleCtrl)
        {
            this.m_GlobCoupleCtrl = this.gameObject.GetComponent<Glob_CoupleControl>();
            if (null == this.m_GlobCoupleCtrl)
            {
                this.m_GlobCoupleCtrl = this.gameObject.AddComponent<Glob_CoupleControl>();
            }
        }

        CTransformInfo transformInfo = null;
        CTransformInfo transformFemaleInfo = null;
        List<uint> clothItems = null;
        List<uint> femaleClothItems = null;
        if (null != m_CurMagicArray &&
            null != m_CurMagicArray.m_AvatorInfo_Male &&
            null != m_CurMagicArray.m_AvatorInfo_Female)
        {
            transformInfo = StaticData.TransfomrInfoMgr.GetTransformInfo(m_CurMagicArray.m_AvatorInfo_Male.m_nTransformId);
            transformFemaleInfo = StaticData.TransfomrInfoMgr.GetTransformInfo(m_CurMagicArray.m_AvatorInfo_Female.m_nTransformId);
        }

        // Cloth lists are built the same way as in CreateMalePlayer; a list stays null when its
        // transform info was not found.
        if (null != transformInfo)
        {
            clothItems = new List<uint>();
            if (transformInfo.IsTransform)
            {
                clothItems.Add(transformInfo.AllCloth);
            }
            else
            {
                clothItems.AddRange(transformInfo.ClothItems);
            }
        }

        if (null != transformFemaleInfo)
        {
            femaleClothItems = new List<uint>();
            if (transformFemaleInfo.IsTransform)
            {
                femaleClothItems.Add(transformFemaleInfo.AllCloth);
            }
            else
            {
                femaleClothItems.AddRange(transformFemaleInfo.ClothItems);
            }
        }

        CoupleClothInfo info = CoupleClothData.GetCoupleClothInfoByList(m_PlayerMale, m_PlayerFemale,
                                                                        clothItems, femaleClothItems);
        // A matching couple-cloth entry selects its specific couple animation; otherwise the
        // default couple animation is prepared.
        if (null != info)
        {
            IEnumerator itor = this.m_GlobCoupleCtrl.PrepareCoupleAnimation(m_PlayerMale, m_PlayerFemale, info);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        else
        {
            IEnumerator itor = this.m_GlobCoupleCtrl.PrepareCoupleAnimation(m_PlayerMale, m_PlayerFemale);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }

        if (info != null)
        {
            // The previous effect is released and one frame passes before the new effect loads.
            ReleaseEffect();
            yield return null;

            // 加载双人动作特效
            if (!string.IsNullOrEmpty(info.EffectName))
            {
                IEnumerator itor = EffectLoader.LoadEffectSync(info.EffectName);
                while (itor.MoveNext())
                {
                    yield return null;
                }

                this.m_EffectObj = EffectLoader.GetEffectSource(info.EffectName);
                if (null != m_EffectObj)
                {
                    // The instance is parented under the male avatar on the UI player layer.
                    // Deactivating and then reactivating it restarts its playback.
                    m_EffectObj = Instantiate(m_EffectObj) as GameObject;
                    CommonFunc.SetLayer(m_EffectObj, GameLayer.Player_UI);
                    UIUtils.SetParents(m_EffectObj.transform, m_PlayerMale.cachedTransform);
                    UIUtils.SetActive(m_EffectObj, false);
                    UIUtils.SetActive(m_EffectObj, true);
                }
            }
        }
    }

    /// <summary>
    /// Clears whichever field refers to the player before destroying it, so later null checks see
    /// it as gone. For example, DestroyPlayer(m_PlayerMale) nulls m_PlayerMale.
    /// </summary>
    void DestroyPlayer(PlayerBase player)
    {
        if (null != player)
        {
            PlayerBase play = player;
            player = null;
            if (play == m_PlayerMale)
            {
                m_PlayerMale = null;
            }
            if (play == m_PlayerFemale)
            {
                m_PlayerFemale = null;
            }
            play.DestroyPlayerImmediate();
        }
    }
    #endregion

    #region 缩放处理
    void TweenFinished(UITweener tw)
    {
        bool isFirst = (m_nCurrentIndex == 1);
        bool isSingleData = MagicArrayData.IsSingleData;
    }

    /// <summary>
    /// The owner id is not checked: both avatars play the state, and each call counts toward the
    /// camera reveal.
    /// </summary>
    void SyncVehiclePassengerAni(uint ownerID, byte moveState)
    {
        SyncPlayerAnimation(m_PlayerMale, moveState);
        SyncPlayerAnimation(m_PlayerFemale, moveState);
        SetCameraToShow();
    }

    void SyncPlayerAnimation(PlayerBase player, byte moveState)
    {
        if(null != player && null != player.RoleStyle)
        {
            player.RoleStyle.PlayMoveAnimation((AniMoveState)moveState);
        }
    }
    #endregion

    /// <summary>
    /// None moves to One. One reveals the preview and moves to Second. Second ignores further
    /// calls, so the reveal happens once per build.
    /// </summary>
    void SetCameraToShow()
    {
        if (m_eVehicleSyncState == EVehicleSyncState.None)
        {
            m_eVehicleSyncState = EVehicleSyncState.One;
        }
        else if (m_eVehicleSyncState == EVehicleSyncState.One)
        {
            this.m_IsFinishedCreatePlayer = true;
            this.m_PlayerLoading.gameObject.SetActive(false);
            SetPlayerCameraPos(true);
            m_eVehicleSyncState = EVehicleSyncState.Second;
        }
    }

    /// <summary>
    /// 设置摄相机位置
    /// </summary>
    public void SetPlayerCameraPos(bool isShow)
    {
        if (null != this.m_WndControl && null != this.m_CachedPlayerCamera)
        {
            // Hides by shrinking the far clip plane rather than disabling the camera. The full
            // distance is used only when showing, no reward is on screen, and creation has
            // finished.
            this.m_CachedPlayerCamera.farClipPlane = (isShow && !this.m_WndControl.IsShowingReward && this.m_IsFinishedCreatePlayer) ? m_CameraFiled : .1f;
        }
    }

    /// <summary>
    /// Tracks the camera-reveal steps: None before any step, One after the first, Second once the
    /// preview has been revealed.
    /// </summary>
    enum EVehicleSyncState : byte
    {
        None = 0,
        One,
        Second
    }

    private void OnNoticeFreeCall(LoveDance.Client.Network.GameMsgBase msg)
    {
        LoveDance.Client.Network.MagicArray.GameMsg_S2C_NoticeFreeCallMagicArray rmsg = msg as LoveDance.Client.Network.MagicArray.GameMsg_S2C_NoticeFreeCallMagicArray;
        if (rmsg != null)
        {
            // Notices for other arrays are ignored. Zeroing the cooldown and calling Countdown
            // switches to the free state at once, even when counting had stopped.
            if (this.m_CurMagicArray != null && this.m_CurMagicArray.m_nIndex == rmsg.m_nIndex)
            {
                this.m_CurMagicArray.m_nFreeChanceCD = 0f;
                this.Countdown();
            }
        }
    }

    private void OnRefreshMoney(LoveDance.Client.Network.GameMsgBase msg)
    {
        if (m_CurMagicArray != null)
        {
            ShowOwnCurrency((Money_Type)m_CurMagicArray.m_nMoneyType);
        }
    }

    void SetCallOncePartical(bool isShow)
    {
        // Toggles only on change, because Countdown calls this every frame.
        if (isShow != this.m_objCallOncePartical.activeSelf)
        {
            this.m_objCallOncePartical.SetActive(isShow);
        }
    }

    /// <summary>
    /// Releases the named effect source if one is recorded, then destroys the spawned instance. The
    /// field is cleared either way.
    /// </summary>
    void ReleaseEffect()
    {
        if (!string.IsNullOrEmpty(this.m_EffectName))
        {
            EffectLoader.ReleaseEffect(m_EffectName);
            this.m_EffectName = null;
        }

        if (null != this.m_EffectObj)
        {
            Destroy(this.m_EffectObj);
        }
        this.m_EffectObj = null;
    }
}
