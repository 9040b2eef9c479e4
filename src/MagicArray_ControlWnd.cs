/*
 * Runs the magic array summon window. It picks which array to show, confirms a single or ten-times
 * call, checks call items and currency, sends the call request and shows the reward result.
 * OnShowWnd picks an index from the window data or the default, hides the sub-panels and loads the
 * array through InitMagicArrayInfo. A call button leads to PrepareCallMagicArray, which prefers an
 * owned call item over money, then to an optional confirm box, then to RequestCallMagicArray. The
 * server reply updates the free-call state and opens the reward panel, and a config sync reloads
 * the array on show.
 */
using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.MagicArray;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.Setting;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Mall;
using LoveDance.Client.Logic.VIP;
using LoveDance.Client.Logic.MagicArray;

public class MagicArray_ControlWnd : UIWnd
{
  #region System method
  public override UIFlag UIID
  {
    get
    {
      return UIFlag.ui_magicarray;
    }
  }
  #endregion

  #region Property
  public ushort LastArrayIndex
  {
    get
    {
      return m_nLastArrayIndex;
    }
  }

  public bool IsShowingReward
  {
    get
    {
      return m_IsShowingReward;
    }
  }
  #endregion

  #region UI action method
  [SerializeField] MagicArray_PreviewControl m_PreviewCtrl;
  [SerializeField] MagicArray_ExchangeControl m_ExchangeCtrl;
  [SerializeField] MagicArray_RewardControl m_RewardCtrl;
  [SerializeField] MagicArray_TipsControl m_TipsCtrl;
  [SerializeField] MagicArray_LuckyStarControl m_LuckyStarCtrl;
  [SerializeField] ParticleSystem[] m_ParticleSys;

  [SerializeField] MagicArray_MainUIControl m_MainUICtrl;
  [SerializeField] GameObject m_BtnSwitchGroup;
  [SerializeField] FullScreen_FullShowPlayer mFullShow;
  [SerializeField] MagicSwitchControl m_SwitchControl;
  [SerializeField] TweenAlpha m_TweenTips;

  [SerializeField] GameObject m_ExchangeBtn;

  MagicArrayInfo m_CurMagicArray = null;
  /// <summary>
  /// The call type sent with the request is 0 for a single call and 1 for a ten-times call.
  /// </summary>
  byte m_nCurCallType;
  /// <summary>
  /// This is the item that paid for the last item call. When it changes, both tip flags are reset.
  /// </summary>
  uint m_nCurCallItemID;
  bool m_IsShowingReward = false;
  ushort m_nLastArrayIndex = 0;

  /// <summary>
  /// m_bFirstUseMoney forces a confirm box the first time money pays for the current array or call
  /// item. m_bNeedTips decides whether any confirm box appears before a call.
  /// </summary>
  bool m_bFirstUseMoney = true;
  bool m_bNeedTips = true;
  #endregion

  #region OVERRIDE METHOD
  public override void OnShowWnd(WndData wndData)
  {
    base.OnShowWnd(wndData);
    ushort curIndex = MagicArrayData.GetDefaultShowMagicIndex();

    if (wndData != null)
    {
      // Only a boxed int naming an array that has config replaces the default index.
      if (wndData.ExData != null && wndData.ExData is int)
      {
        ushort nIndex = (ushort)((int)wndData.ExData);
        if (MagicArrayData.GetMagicArrayInfoByIndex(nIndex) != null)
        {
          curIndex = nIndex;
        }
      }
    }

    // Every sub-panel starts hidden. They are opened later by buttons, by the call reply or by the
    // tip flow.
    UIUtils.SetActive(m_PreviewCtrl.gameObject, false);
    UIUtils.SetActive(m_ExchangeCtrl.gameObject, false);
    UIUtils.SetActive(m_RewardCtrl.gameObject, false);
    UIUtils.SetActive(m_TipsCtrl.gameObject, false);
    UIUtils.SetActive(m_LuckyStarCtrl.gameObject, false);

    if (mFullShow)
    {
      mFullShow.Init();
    }

    // Zeroing the last index makes InitMagicArrayInfo treat the chosen array as new, so the tip
    // flags and the switch name are set again.
    m_nLastArrayIndex = 0;
    InitMagicArrayInfo(curIndex);

    ResetTips();
    if (m_SwitchControl)
    {
      m_SwitchControl.InitSwitch();
      m_SwitchControl.LoadingAni(false);
      // CancelTips is handed to the switch control so it can hide the hint that ResetTips started.
      m_SwitchControl.Register(CancelTips);
    }
  }

  public override void OnHideWnd()
  {
    // Each sub-panel clears its content before the base class hides the window.
    m_PreviewCtrl.ClearPreview();
    m_ExchangeCtrl.ClearExchangeInfo();
    m_RewardCtrl.ClearReward();
    m_TipsCtrl.ClearTipBox();
    m_MainUICtrl.Hide();
    base.OnHideWnd();
  }

  public void SetFreeStatus(ushort index, bool isFree)
  {
    m_SwitchControl.SetFreeStatus((MagicType)index, isFree);
  }

  public void InitMagicArrayInfo(ushort index)
  {
    MagicArrayInfo info = MagicArrayData.GetMagicArrayInfoByIndex(index);
    if (info != null && MagicArrayData.IsOpen)
    {
      m_CurMagicArray = info;

      // The tip flags reset only when the array changes, so repeated calls on the same array keep
      // the player's choice to skip the tips.
      if (m_nLastArrayIndex != index)
      {
        m_nLastArrayIndex = index;
        m_bFirstUseMoney = true;
        m_bNeedTips = true;

        if (m_SwitchControl)
        {
          m_SwitchControl.SetName((MagicType)m_nLastArrayIndex);
        }
      }
      
      m_MainUICtrl.Init(this, m_CurMagicArray, true);
    }
    else
    {
      TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("MagicArray_NotGetConfig"), delegate()
      {
        // Falls back to the last array, or the default if that has no config. Only indices 1 to 3
        // are retried, and only while the feature is open; anything else closes the window.
        ushort showIndex = MagicArrayData.GetMagicArrayInfoByIndex(m_nLastArrayIndex) != null ? m_nLastArrayIndex : MagicArrayData.GetDefaultShowMagicIndex();
       
        if (MagicArrayData.IsOpen && showIndex > 0 && showIndex < 4)
        {
          InitMagicArrayInfo(showIndex);
          if (m_SwitchControl)
          {
            m_SwitchControl.SetCheck((MagicType)showIndex);
          }
        }
        else
        {
          OnClickBackBtn();
        }
      });
    }
  }

  public void ShowMainUI()
  {
    m_IsShowingReward = false;
    // A scale of 1 undoes the near-zero scale that OpenRewardCtrl set, bringing the hidden main UI
    // objects back.
    m_MainUICtrl.SetHidedObjectScale(1f);

    UIUtils.SetActive(m_BtnSwitchGroup, true);
    m_MainUICtrl.SetPlayerCameraPos(true);
  }

  public void SetShowModelVisible(GameLayer layer)
  {
    if (m_MainUICtrl != null)
    {
      m_MainUICtrl.SetCameraCullingMask(layer);
    }
  }

  void ResetTips()
  {
    if (m_TweenTips != null)
    {
      m_TweenTips.gameObject.SetActive(true);
      m_TweenTips.Reset();
      m_TweenTips.Play(true);
    }
  }

  void CancelTips()
  {
    if (m_TweenTips != null)
    {
      m_TweenTips.gameObject.SetActive(false);
      m_TweenTips.Reset();
    }
  }

  /// <summary>
  /// The argument must be a boxed bool, or the cast throws.
  /// </summary>
  void SetNeedShowTips(object need)
  {
    m_bNeedTips = (bool)need;
  }

  #endregion

  #region MonoBehiver method
  void Start()
  {
    NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestCallMagicArrayRes, OnGetCallMagicArrayRes);
    NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_GetLuckyStarResult, OnGetLuckyStarRes);
    NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_SyncMagicArrayConfig, OnGetMagicArrayConfig);

    m_MainUICtrl.OnStart(NetObserver);

    // Each particle system's scale is multiplied by the root scale of its object, once in Start,
    // so the effects follow the scaling of the UI root.
    for (int i = 0; i < m_ParticleSys.Length; ++i)
    {
      ParticleSystem particleObj = m_ParticleSys[i];
      Vector3 scale = particleObj.transform.localScale;
      scale = Vector3.Scale(scale, CommonFunc.GetRootScale(particleObj.gameObject));
      particleObj.transform.localScale = scale;
    }
  }

  void Update()
  {
    m_MainUICtrl.OnUpdate(Time.deltaTime);
  }
  #endregion

  #region Private method
  void OpenRewardCtrl(GameMsg_S2C_RequestCallMagicArrayRes msg)
  {
    // A near-zero scale, rather than deactivation, hides the main UI objects while the rewards are
    // shown.
    m_MainUICtrl.SetHidedObjectScale(0.00001f);

    UIUtils.SetActive(m_BtnSwitchGroup, false);
    UIUtils.SetActive(m_RewardCtrl.gameObject, true);
    m_RewardCtrl.InitReward(msg.m_nIndex, msg.m_nItemType, msg.m_nItemCount, msg.m_ListReward);
  }

  void PrepareCallMagicArray(byte callType)
  {
    if (m_CurMagicArray != null)
    {
      // The call type is stored because RequestCallMagicArray sends it later, possibly after a
      // confirm box.
      m_nCurCallType = callType;

      bool isUserItem = false;
      uint itemId = 0;
      uint itemCount = 0;

      // itemId and itemCount stay 0 unless an owned call item covers this call type. In that case
      // the item is used instead of money.
      CheckCallItem(callType, ref itemId, ref itemCount);

      uint moneyCost = 0;
      string strTip = string.Empty;

      if (itemId != 0 && itemCount != 0)
      {
        isUserItem = true;

        string itemName = GetItemName(itemId);

        strTip = SystemTips.GetTipsContent("MagicArray_UseItemCall", itemCount, itemName);
      }
      else
      {
        moneyCost = GetMoneyCostCount(callType);
        string moneyName = GetMoneyName(m_CurMagicArray.m_nMoneyType);

        strTip = SystemTips.GetTipsContent("MagicArray_UseMoneyCall", moneyCost, moneyName);

        // The first switch to money turns the tips back on, even if the player had turned them
        // off.
        if (m_bFirstUseMoney)
        {
          m_bFirstUseMoney = false;
          m_bNeedTips = true;
        }
      }

      // An item call confirms straight into the request. A money call confirms into CheckMoney
      // with the cost as data, so the balance is checked only after the player agrees.
      if (m_bNeedTips)
      {
        if (isUserItem)
        {
          m_TipsCtrl.gameObject.SetActive(true);
          m_TipsCtrl.ShowTipBoxNoData(strTip, RequestCallMagicArray, null, gameObject);
        }
        else
        {
          m_TipsCtrl.gameObject.SetActive(true);
          m_TipsCtrl.ShowTipBoxWithData(strTip, CheckMoney, moneyCost, null, null, gameObject);
        }
      }
      else
      {
        RequestCallMagicArray();
      }
    }
  }

  void CheckMoney(object moneyCost)
  {
    // The unboxing needs a uint, and PrepareCallMagicArray passes exactly that type.
    uint cost = (uint)moneyCost;

    uint playerGot = 0;
    if (m_CurMagicArray != null)
    {
      playerGot = GetMoneyPlayerCount(m_CurMagicArray.m_nMoneyType);
    }

    // For example, a cost of 100 with 80 held goes to the shortage branch. Type 1 offers a
    // recharge, while types 3 and 2 show a not-enough box.
    if (playerGot >= cost)
    {
      RequestCallMagicArray();
    }
    else
    {
      string strTips = string.Empty;

      if (m_CurMagicArray.m_nMoneyType == 1)
      {
        RequestRecharge();
      }
      else if (m_CurMagicArray.m_nMoneyType == 3)
      {
        strTips = SystemTips.GetTipsContent("MagicArray_NotEnoughMBbind_no");
        TipsBoxMgr.ShowYesNoTipsBox(strTips);
      }
      else if (m_CurMagicArray.m_nMoneyType == 2)
      {
        strTips = SystemTips.GetTipsContent("MagicArray_NotEnoughGlodCoin_no");
        TipsBoxMgr.ShowYesNoTipsBox(strTips);
      }
    }
  }

  void RequestRecharge()
  {
    string strTips = string.Empty;

    // A recharge is offered only when both the function switch and the system setting allow it.
    // Otherwise a plain OK box reports that the money is short.
    bool isOpenCharge = LoveDance.Client.Network.SystemSetting.SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Recharge) && SystemSetting.IsOpenCharge();
    if (isOpenCharge)
    {
      strTips = SystemTips.GetTipsContent("MagicArray_NotEnoughMB");
      string okText = SystemTips.GetTipsContent("Goods_Recharge");
      TipsBoxMgr.ShowYesNoTipsBox(strTips, okText, DoRecharge);
    }
    else
    {
      strTips = SystemTips.GetTipsContent("MagicArray_NotEnoughMoney");
      TipsBoxMgr.ShowOKTipsBox(strTips);
    }
  }

  void DoRecharge()
  {
    MainLogic.RequestRecharge();
  }

  void CheckCallItem(byte callType, ref uint itemID, ref uint itemCount)
  {
    PlayerBase mainPlayer = CommonLogicData.MainPlayer;
    if (mainPlayer != null && mainPlayer.RoleItem != null)
    {
      // The first configured item the player holds enough of wins. A needed count of 0 means that
      // item cannot pay for this call type. For example, a ten-times call needing 10 with 12 owned
      // uses that item with a count of 10.
      for (int i = 0; i < m_CurMagicArray.m_ListCallItemInfo.Count; ++i)
      {
        MagicArrayCallItemInfo itemInfo = m_CurMagicArray.m_ListCallItemInfo[i];
        uint count = mainPlayer.RoleItem.GetAllItemTotalCount(itemInfo.m_nItemType);
        uint needCount = 0;
        if (callType == 0)
        {
          needCount = (uint)itemInfo.m_nItemCount;
        }
        else if (callType == 1)
        {
          needCount = (uint)itemInfo.m_nItemCountTen;
        }
        if (needCount != 0 && count >= needCount)
        {
          itemID = itemInfo.m_nItemType;
          itemCount = needCount;
          // A different paying item than last time resets both tip flags, so the player confirms
          // the new cost.
          if (m_nCurCallItemID != itemID)
          {
            m_nCurCallItemID = itemID;
            m_bFirstUseMoney = true;
            m_bNeedTips = true;
          }
          break;
        }
      }
    }
  }

  /// <summary>
  /// Call types other than 0 and 1 cost 0.
  /// </summary>
  uint GetMoneyCostCount(byte callType)
  {
    uint moneyCost = 0;
    if (callType == 0)
    {
      moneyCost = (uint)m_CurMagicArray.m_nMoneyCount;
    }
    else if (callType == 1)
    {
      moneyCost = (uint)m_CurMagicArray.m_nMoneyCountTen;
    }

    return moneyCost;
  }

  /// <summary>
  /// Type 1 reads PriceM, 3 reads PriceMbind and 2 reads PriceG. Any other type, or missing pay
  /// info, gives 0.
  /// </summary>
  uint GetMoneyPlayerCount(byte moneyType)
  {
    uint playerGot = 0;

    PayInfo info = CommonLogic.GetMainPlayerPayInfo();
    if (info != null)
    {
      switch (moneyType)
      {
        case 1:
          playerGot = info.PriceM;
          break;
        case 3://MB积分
          playerGot = info.PriceMbind;
          break;
        case 2:
          playerGot = info.PriceG;
          break;
      }
    }

    return playerGot;
  }

  string GetItemName(uint itemID)
  {
    string name = string.Empty;

    CItemInfo itemInfo = ItemDataMgr.GetByID(itemID);
    if (itemInfo != null)
    {
      name = itemInfo.m_strName;
    }

    return name;
  }

  /// <summary>
  /// This uses the same type mapping as GetMoneyPlayerCount. Unknown types give an empty name.
  /// </summary>
  string GetMoneyName(byte moneyType)
  {
    string name = string.Empty;

    switch (moneyType)
    {
      case 1:
        name = SystemTips.GetTipsContent("Goods_Mcoin");
        break;
      case 3://MB积分
        name = SystemTips.GetTipsContent("Goods_MbindCoin");
        break;
      case 2:
        name = SystemTips.GetTipsContent("Goods_Gold");
        break;
    }

    return name;
  }
  #endregion

  #region Ui callback method
  void OnClickBackBtn()
  {
    UIMgr.CloseUI(this);
  }

  void OnClickPreviewBtn()
  {
    if (m_CurMagicArray != null)
    {
      m_PreviewCtrl.gameObject.SetActive(true);
      m_PreviewCtrl.InitPreview(this, m_CurMagicArray.m_nIndex);
    }
  }

  void OnClickExchangeBtn()
  {
    m_ExchangeCtrl.gameObject.SetActive(true);
    m_ExchangeCtrl.RequestExchangeList();
  }

  void OnClickCallOnceBtn()
  {
    if (m_CurMagicArray != null)
    {
      // One analytics event is sent per money type before the call. Unknown types send none.
      switch (m_CurMagicArray.m_nMoneyType)
      {
        case 1:
          GlobalFunc.SendUmengEventName("mbi_mfz_one");
          break;
        case 2:
          GlobalFunc.SendUmengEventName("jinquan_mzd_one");
          break;
        case 3:
          GlobalFunc.SendUmengEventName("bind_mbi_mfz_one");
          break;
      }
      // A free call skips the item check, the money check and every confirm box.
      if (m_MainUICtrl.IsFreeCall)
      {
        m_nCurCallType = 0;
        RequestCallMagicArray();
      }
      else
      {
        PrepareCallMagicArray(0);
      }
    }
    else
    {
      Debug.LogError("MagicArray_ControlWnd.OnClickCallOnceBtn m_CurMagicArray can not be null");
    }
  }

  void OnClickCallTenBtn()
  {
    if (m_CurMagicArray != null)
    {
      switch (m_CurMagicArray.m_nMoneyType)
      {
        case 1:
          GlobalFunc.SendUmengEventName("mbi_mfz_ten");
          break;
        case 2:
          GlobalFunc.SendUmengEventName("jiquan_mfz_ten");
          break;
        case 3:
          GlobalFunc.SendUmengEventName("bind_mbi_mfz_ten");
          break;
      }
      // A ten-times call has no free path and always goes through the cost checks.
      PrepareCallMagicArray(1);
    }
    else
    {
      Debug.LogError("MagicArray_ControlWnd.OnClickCallTenBtn m_CurMagicArray can not be null");
    }
  }

  void OnClickLuckStarBtn()
  {
    if (m_CurMagicArray != null)
    {
      MagicMsgSender.SendGetLuckyInfoReq(m_CurMagicArray.m_nIndex);
    }
  }

  void OnGetLuckyStarRes(GameMsgBase msg)
  {
    GameMsg_S2C_GetLuckyStarInfoRes realMsg = msg as GameMsg_S2C_GetLuckyStarInfoRes;
    if (realMsg != null && m_LuckyStarCtrl != null)
    {
      m_LuckyStarCtrl.Init(realMsg.m_LuckyStarInfoList);
    }
  }
  #endregion

  #region Receive Message
  void OnGetCallMagicArrayRes(GameMsgBase msg)
  {
    GameMsg_S2C_RequestCallMagicArrayRes realMsg = msg as GameMsg_S2C_RequestCallMagicArrayRes;

    if (realMsg != null)
    {
      if (realMsg.m_nErrorType == 0)
      {
        if (m_CurMagicArray != null)
        {
          // The free-call CD and the main UI are refreshed only when the reply matches the shown
          // array. The switch free status and the reward panel follow the reply's index in either
          // case.
          if (m_CurMagicArray.m_nIndex == realMsg.m_nIndex)
          {
            m_CurMagicArray.m_nFreeChanceCD = realMsg.m_nFreeCallCD;
            m_MainUICtrl.Init(this, m_CurMagicArray, false);
            m_IsShowingReward = true;
            m_MainUICtrl.SetPlayerCameraPos(false);
          }
          // A CD of 0 or less marks that array as free on the switch.
          SetFreeStatus(realMsg.m_nIndex, realMsg.m_nFreeCallCD <= 0);
          OpenRewardCtrl(realMsg);
        }
        else
        {
          Debug.LogError("MagicArray_ControlWnd.OnGetCallMagicArrayRes m_CurMagicArray can not be null");
        }
      }
      else
      {
        // Error codes pick a tip key by suffix. For example, code 2 reads
        // MagicArray_CallMagicArrayRes_2.
        string strTip = SystemTips.GetTipsContent("MagicArray_CallMagicArrayRes_" + realMsg.m_nErrorType);
        TipsBoxMgr.ShowOKTipsBox(strTip);
      }
    }
  }

  void OnGetMagicArrayConfig(GameMsgBase msg)
  {
    if (m_CurMagicArray != null)
    {
      // Reloading the shown array applies the new config. If the array no longer has config,
      // InitMagicArrayInfo shows its fallback box.
      InitMagicArrayInfo(m_CurMagicArray.m_nIndex);
    }
    else
    {
      Debug.Log("MagicArray_ControlWnd.OnGetMagicArrayConfig m_CurMagicArray can not be null");
    }
  }
  #endregion

  #region Send Message
  void RequestCallMagicArray()
  {
    if (m_CurMagicArray != null)
    {
      // The result of this request arrives in OnGetCallMagicArrayRes.
      MagicMsgSender.SendCallMagicArrayReq(m_CurMagicArray.m_nIndex, m_nCurCallType);
    }
    else
    {
      Debug.Log("MagicArray_ControlWnd.RequestCallMagicArray m_CurMagicArray can not be null");
    }
  }
  #endregion
}
