/*
 * Displays one reward or goods entry in a draggable list: an icon texture, a name label and a
 * second label for count or remaining time, plus optional VIP, loading, not-downloaded and
 * cloth-effect markers. Every full InitGlobItem overload first calls FreeResourcesAll to release
 * the previous icon. It then looks up a CItemInfo and starts an asynchronous icon load whose
 * callback, LoadIconFinish, swaps in the texture. Finally it fills the labels and sets the button
 * and markers. m_CurItemInfo and m_CurIconName record which icon key is held, so the matching
 * ReleaseTexture call can be made on the next init or when the object is disabled. SetIcon sizes
 * head-border icons differently, as decided by NeedScale.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.BusinessCard;


public class GlobUI_GoodsItem : DragpanelItem
{
    [SerializeField]
    private UILabel                 m_NameLabel;
    [SerializeField]
    private UILabel                 m_OtherLabel;
    [SerializeField]
    public UITexture                 m_IconSprite;
    [SerializeField]
    private Texture2D               m_DefaultTexture;
    [SerializeField]
    private GameObject              m_LoadingTexture;
    [SerializeField]
    private UIDragPanelContents     m_PanelContent;
    [SerializeField]
    private UIImageButton           m_Button;
    [SerializeField]
    private GameObject              m_NoneRes;
    [SerializeField]
    private UISprite                m_VipIconSprite;
    [SerializeField]
    private UIClothEffectSign       m_EffectSign;

    /// <summary>
    /// Item whose icon is currently loaded; set by the item, numeric and card initialisers, read by
    /// NeedScale and OnClickEvent, and set back to null when its texture is released.
    /// </summary>
    private CItemInfo               m_CurItemInfo;
    private bool                    m_IsVipReward = false;
    /// <summary>
    /// Icon key loaded by the string-based InitGlobItem, which has no CItemInfo; kept apart from
    /// m_CurItemInfo so FreeResourcesByItem can release that key too.
    /// </summary>
    private string                  m_CurIconName;

    /// <summary>
    /// 物品信息
    /// </summary>
    public CItemInfo CurItemInfo
    {
        get
        {
            return m_CurItemInfo;
        }
    }

    /// <summary>
    /// 滚动条实体
    /// </summary>
    public override UIDragPanelContents DragPanelContents
    {
        get
        {
            return m_PanelContent;
        }
    }

    public bool IsVipReward
    {
        get
        {
            return m_IsVipReward;
        }

        // Stores the flag and shows or hides the VIP marker to match; OnDisable hides the marker
        // again but leaves this flag unchanged.
        set
        {
            m_IsVipReward = value;
            if(m_VipIconSprite != null)
            {
                m_VipIconSprite.gameObject.SetActive(m_IsVipReward);
            }
        }
    }

    private void Awake()
    {
        // 设置非奖品的默认状态
        if (m_VipIconSprite != null)
        {
            m_VipIconSprite.gameObject.SetActive(false);
        }
    }

    private void Start ( )
    {
        // 字体设置
        if (m_NameLabel != null)
        {
            m_NameLabel.font = GlobalValue.s_UIFont;
        }
        if(m_OtherLabel != null)
        {
            m_OtherLabel.font = GlobalValue.s_UIFont;
        }
    }

    /// <summary>
    /// 创建一个默认物品，用于占位
    /// </summary>
    public void ShowDefaultItem()
    {
        // Clears both labels and shows the default texture directly; m_CurItemInfo and any icon
        // load already requested are left untouched.
        m_NameLabel.text = string.Empty; 
        m_OtherLabel.text = string.Empty;
        SetIcon(m_DefaultTexture);
    }

    /// <summary>
    /// 创建一个默认物品，用于占位
    /// </summary>
    public void ShowDefaultItem(string name, string other)
    {
        m_NameLabel.text = name;
        m_OtherLabel.text = other;
        SetIcon(m_DefaultTexture);
    }

    /// <summary>
    /// 获得高度
    /// </summary>
    /// <returns></returns>
    public float GetHeight()
    {
        // Height comes from the button's BoxCollider size, not from the labels or icon; 0 when the
        // button has no collider.
        BoxCollider collider = m_Button.GetComponent<BoxCollider>();
        if(collider != null)
        {
            return collider.size.y;
        }
        return 0;
    }

    /// <summary>
    /// 设置物品名称题字色
    /// </summary>
    /// <param name="shadowColor"></param>
    /// <param name="effStyle"></param>
    public void SetNameShadowStyle(Color shadowColor, UILabel.Effect effStyle)
    {
        if (m_NameLabel == null)
        {
            return;
        }
        m_NameLabel.effectColor = shadowColor;
        m_NameLabel.effectStyle = effStyle;
    }

    public void SetNameTextColor(Color txtColor)
    {
        if (m_NameLabel == null)
        {
            return;
        }
        m_NameLabel.color = txtColor;
    }

    public void SetState(bool hasScale, bool isBtnEnable)
    {
        // hasScale toggles the press-scale component on this object and isBtnEnable the button
        // itself; either is skipped when missing.
        UIButtonScale buttonScale  = GetComponent<UIButtonScale>();
        if (buttonScale != null)
        {
            buttonScale.enabled = hasScale;
        }
        if (m_Button != null)
        {
            m_Button.isEnabled = isBtnEnable;
        }
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public void ResetState()
    {
        SetState(true, true);
    }

    /// <summary>
    /// 初始化成长值
    /// </summary>
    /// <param name="growth"></param>
    public void InitGrowth(int growth)
    {
        InitGlobItem(ItemNumerical_Type.Growth, growth); 
    }

    /// <summary>
    /// 初始化经验
    /// </summary>
    /// <param name="nExp"></param>
    public void InitExp(int nExp)
    {
        InitGlobItem(ItemNumerical_Type.FestivalExperience, nExp);
    }

    public void InitMcoin(int mcoin)
    {
        InitGlobItem(ItemNumerical_Type.MCoin, mcoin);
    }

    public void InitMbindcoin(int mbCoin)
    {
        InitGlobItem(ItemNumerical_Type.MBindCoin, mbCoin);
    }

    public void InitMoney(int money)
    {
        // Shows the item name by default.
        InitMoney(money, true);
    }

    public void InitMoney(int money, bool isShowName)
    {
        InitGlobItem(ItemNumerical_Type.Money, money, isShowName);
    }

    public void InitMysterious()
    {
        // Replaces only the labels and markers: the icon, m_CurItemInfo and any loaded texture
        // stay as they were, and the button is disabled.
        SetName(SystemTips.GetTipsContent("Festival_Mysterious"));
        SetOther(string.Empty);
        if (m_Button != null)
        {
            m_Button.isEnabled = false;
        }
        if(m_NoneRes != null)
        {
            m_NoneRes.SetActive(false);
        }
    }

    /// <summary>
    /// 初始化物品
    /// </summary>
    /// <param name="itemId">物品ID</param>
    public void InitGlobItem(uint itemId)
    {
        // Goes through the virtual overload with count 0 and permanent validity, then blanks the
        // second label, so the permanent-time text that GetOtherStr may produce is never shown.
        InitGlobItem(itemId, 0, -1);
        SetOther(string.Empty);
    }

    /// <summary>
    /// 自动解析要初始化的物品
    /// </summary>
    /// <param name="obj">要初始化的物品参数</param>
    public void InitGlobItem(System.Object obj)
    {
        // Checks run in this order, so an object implementing both INumericalInfo and
        // IItemBriefInfo is treated as a currency value; null matches none of the checks and only
        // logs.
        if (obj is INumericalInfo)
        {
            InitGlobItem(obj as INumericalInfo);
        }
        else if (obj is IItemBriefInfo)
        {
            InitGlobItem(obj as IItemBriefInfo);
        }
        else if (obj is ICardFrameItemInfo)
        {
            InitGlobItem((ICardFrameItemInfo)obj);
        }
        else
        {
            Debug.Log("GlobUI_GoodsItem.InitGlobItem obj type error", this);
        }
    }

    /// <summary>
    /// 初始化物品
    /// </summary>
    /// <param name="coinInfo">数值信息</param>
    public void InitGlobItem(INumericalInfo coinInfo)
    {
        if (coinInfo != null)
        {
            InitGlobItem(coinInfo.CoinType, coinInfo.Value);
        }
    }

    /// <summary>
    /// 初始化物品
    /// </summary>
    /// <param name="numType">数值类型</param>
    /// <param name="nValue">值</param>
    public void InitGlobItem(ItemNumerical_Type numType, int nValue)
    {
        InitGlobItem(numType, nValue, true);
    }

    /// <summary>
    /// 初始化头像/名片框物品
    /// </summary>
    /// <param name="cardInfo">卡片/头像边框物品ID</param>
    private void InitGlobItem(ICardFrameItemInfo cardInfo)
    {
        // A null card info falls back to card id 0 and still goes through CreateCardItemInfo.
        uint cardId = cardInfo != null ? cardInfo.CardId : 0;

        FreeResourcesAll();
        // 创建物品信息 模拟一个匿名物品
        CItemInfo itemInfo = BusinessCardData.CreateCardItemInfo (cardId);
        if (itemInfo != null)
        {
            m_CurItemInfo = itemInfo;
            EnableLoadingTexture(true);
            IconLoader.LoadTextureAsync(itemInfo.m_strIcon, LoadIconFinish);

            string nameStr = itemInfo.m_strName;
            // m_nMatune is passed as the valid time, so a value of 0 makes GetTimeStr read
            // m_nMatune again, and -1 gives the permanent text.
            string otherStr = GetTimeStr(itemInfo.m_nMatune, itemInfo);
            SetName(nameStr);
            SetOther(otherStr);


        }
        else
        {
            Debug.LogError("CItemInfo can not be null. CardId : " + cardId);
        }

        // Card entries, like currency entries, leave the button disabled and never show the
        // not-downloaded marker.
        if (m_Button != null)
        {
            m_Button.isEnabled = false;
        }
        if(m_NoneRes != null)
        {
            m_NoneRes.SetActive(false);
        }

        // Id 0 is passed, so the effect sign is refreshed with the lookup for id 0 rather than for
        // this card.
        RefreshClothEffect(0);
    }

    /// <summary>
    /// 初始化物品
    /// </summary>
    /// <param name="numType">数值类型</param>
    /// <param name="nValue">值</param>
    /// <param name="isShowName">是否显示名称</param>
    public virtual void InitGlobItem(ItemNumerical_Type numType, int nValue, bool isShowName)
    {
        FreeResourcesAll();
        // 创建物品信息
        CItemInfo itemInfo = ItemDataMgr.GetByNumType(numType);
        if (itemInfo != null)
        {
            m_CurItemInfo = itemInfo;
            EnableLoadingTexture(true);
            IconLoader.LoadTextureAsync(itemInfo.m_strIcon, LoadIconFinish);
            // When isShowName is false the name label is not cleared and keeps the text of the
            // previous entry.
            if(isShowName)
            {
                SetName(SystemTips.GetTipsContent(itemInfo.m_strName));
            }
            // Only positive amounts are shown, prefixed with x: 500 gives x500, while 0 or a
            // negative value empties the label.
            if (nValue > 0)
            {
                SetOther("x" + nValue);
            }
            else
            {
                SetOther(string.Empty);
            }

        }
        else
        {
            Debug.LogError("CItemInfo can not be null. Num Type : " + numType);
        }

        if (m_Button != null)
        {
            m_Button.isEnabled = false;
        }
        if (m_NoneRes != null)
        {
            m_NoneRes.SetActive(false);
        }
       
        RefreshClothEffect(0);
    }

    /// <summary>
    /// 加载icon完成回调
    /// </summary>
    /// <param name="strKey">icon名称</param>
    private void LoadIconFinish(string strKey)
    {
        // strKey is the key passed to LoadTextureAsync; a missing texture falls back to
        // m_DefaultTexture so the slot is never left blank, and the loading marker is hidden
        // either way.
        Texture icon = IconLoader.GetTexture(strKey);
        if (icon != null)
        {
            SetIcon(icon);
        }
        else
        {
            SetIcon(m_DefaultTexture);
        }

        EnableLoadingTexture(false);
    }

    /// <summary>
    /// 初始化物品
    /// </summary>
    /// <param name="info">物品简要信息</param>
    public void InitGlobItem(IItemBriefInfo info)
    {
        if (info != null)
        {
            // Count is cast to uint before display and Matune becomes the valid-time argument.
            InitGlobItem(info.ItemId, (uint)info.Count, info.Matune);
        }
    }

    /// <summary>
    /// 初始化物品
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="itemCount">物品的展示数值</param>
    /// <param name="validTime">物品有效时间 -1 永久 0 使用默认规则</param>
    public virtual void InitGlobItem(uint itemId, uint itemCount, int validTime)
    {
        FreeResourcesAll();
        // 是否旧资源包装备
        bool isOldEquipLogo = true;
		// 创建物品信息
		CItemInfo itemInfo = ItemDataMgr.GetByID(itemId);
		if (itemInfo != null)
		{
            EnableLoadingTexture(true);
            IconLoader.LoadTextureAsync(itemInfo.m_strIcon, LoadIconFinish);
            m_CurItemInfo = itemInfo;
            SetName(itemInfo.m_strName);
            SetOther(GetOtherStr(itemInfo, validTime, itemCount));

            // 如果是新资源包的物品，没有下载
            if(CommonValue.s_PackageType == Package_Type.New && !itemInfo.m_bIsNew && itemInfo.IsCloth())
            {
                isOldEquipLogo = false;
            }
        }
		else
		{
			Debug.LogError("CItemInfo can not be null. ItemId : " + itemId.ToString());
        }

        // Unlike the other initialisers this one enables the button, even when the item lookup
        // failed.
        if (m_Button != null)
        {
            m_Button.isEnabled = true;
        }
        if (m_NoneRes != null)
        {
            m_NoneRes.SetActive(!isOldEquipLogo);
        }

        // The real item id is passed, so the cloth effect sign reflects this item.
        RefreshClothEffect(itemId);
    }

    /// <summary>
    /// Builds the remaining-time text from at most two units: days with hours when there is at
    /// least a day, otherwise hours with minutes. A GameTime of 0 days, 2 hours and 30 minutes
    /// gives 2 plus the hour tip and 30 plus the minute tip, while 3 days, 5 hours and 10 minutes
    /// drops the minutes. -1 gives the permanent text and other negative values an empty string.
    /// </summary>
    private string GetTimeStr(int validTime, CItemInfo itemInfo)
    {
        string otherStr = string.Empty;

        if (validTime >= 0)
        {
            // 0 means use the item's default validity m_nMatune.
            if (validTime == 0)
            {
                validTime = itemInfo.m_nMatune;
            }
            GameTime gameTime = new GameTime(validTime);
            if (gameTime.Day > 0)
            {
                otherStr += gameTime.Day.ToString() + SystemTips.GetTipsContent("ItemBag_Day");
                if (gameTime.Hour > 0)
                {
                    otherStr += gameTime.Hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                }
            }
            else
            {
                if (gameTime.Hour > 0)
                {
                    otherStr += gameTime.Hour.ToString() + SystemTips.GetTipsContent("ItemBag_Hour");
                }
                if (gameTime.Minute > 0)
                {
                    otherStr += gameTime.Minute.ToString() + SystemTips.GetTipsContent("ItemBag_Minute");
                }
            }
        }
        else if (validTime == -1)
        {
            otherStr = SystemTips.GetTipsContent("ItemBag_Forever");
        }
        return otherStr;
    }

        /// <summary>
        /// 初始化物品
        /// </summary>
        /// <param name="iconName">资源key值，一般在StaticItemData中检索</param>
        /// <param name="describeName">描述</param>
        public void InitGlobItem(string iconName, string describeName, uint itemCount)
    {
        FreeResourcesAll();
        // Recorded so the next FreeResourcesAll releases this key; m_CurItemInfo stays null, so
        // NeedScale is true and SetIcon uses the plain texture scale for these entries.
        m_CurIconName = iconName;
        EnableLoadingTexture(true);
        IconLoader.LoadTextureAsync(iconName, LoadIconFinish);
        SetName(describeName);
        // The count is always shown, even 0; the two-argument overload blanks it afterwards.
        SetOther(itemCount.ToString() + SystemTips.GetTipsContent("ItemBag_Unit"));
        if (m_Button != null)
        {
            m_Button.isEnabled = false;
        }
        if (m_NoneRes != null)
        {
            m_NoneRes.SetActive(false);
        }
        RefreshClothEffect(0);
    }

    /// <summary> 初始化物品，不显示数量 </summary>
    public void InitGlobItem(string iconName, string describeName)
    {
        InitGlobItem(iconName, describeName, 0);
        SetOther(string.Empty);
    }

    public void SetDragPanelContents(UIDraggablePanel panel)
    {
        if(m_PanelContent != null)
        {
            m_PanelContent.draggablePanel = panel;
        }
    }

    private void EnableLoadingTexture(bool isEnable)
    {
        if(m_LoadingTexture != null)
        {
            m_LoadingTexture.SetActive(isEnable);
        }
    }

    /// <summary>
    /// 设置名字
    /// </summary>
    /// <param name="val">名字</param>
    private void SetName(string val)
    {
        if (m_NameLabel != null)
        {
            m_NameLabel.text = val;
        }
    }

    /// <summary>
    /// 设置其他
    /// </summary>
    /// <param name="val"></param>
    private void SetOther(string val)
    {
        if (m_OtherLabel != null)
        {
            m_OtherLabel.text = val;
        }
    }

    /// <summary>
    /// 设置icon
    /// </summary>
    /// <param name="spName"></param>
    private void SetIcon(Texture spName)
    {
        m_IconSprite.mainTexture = spName;
        if (NeedScale())
        {
            m_IconSprite.cachedTransform.localScale =CommonFunc.GetTextureScale(spName); 
        }
        else
        {
            // Head-border icons keep their current displayed height, raised to at least 80, and
            // are scaled uniformly to it: with a current height of 60 and a texture scale height
            // of 160, height becomes 80 and both x and y are multiplied by 0.5.
            float height = m_IconSprite.cachedTransform.localScale.y;
            if (height < 80)
            {
                height = 80;
            }
            m_IconSprite.cachedTransform.localScale = CommonFunc.GetTextureScale(spName);
            float spcale = height / m_IconSprite.cachedTransform.localScale.y;
            m_IconSprite.cachedTransform.localScale = Vector3.Scale(m_IconSprite.cachedTransform.localScale, new Vector3(spcale, spcale, 1));
        }
        UIUtils.SetActive(m_IconSprite, true);
    }

    /// <summary>
    /// 是否是边框头像
    /// </summary>
    private bool NeedScale()
    {
        // True for anything that is not a head-border icon and for head borders flagged IsOther;
        // only a non-other head-border item takes the fixed-height branch of SetIcon.
        return m_CurItemInfo == null || 
            !HeadBorderMgr.IsHeadBorder(m_CurItemInfo.m_strIcon) ||
            m_CurItemInfo.IsOther();
    }

    /// <summary>
    /// 默认点击响应事件 详细界面中会有其它事件
    /// </summary>
    private void OnClickEvent()
    {
        // Called by name, e.g. through SendMessage from GlobUI_GoodsItemEx. When the client runs a
        // new-style package and the item's resources are not in it, it offers to download the
        // package instead of showing the item's intro.
        if (m_CurItemInfo != null)
        {
            if (CommonValue.s_PackageType == Package_Type.New && !m_CurItemInfo.m_bIsNew)
            {
                TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("UpdateResource_DownTips", new string[]{string.Empty, CommonValue.PackageSize}), OnDownPackageCallBk, null);
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(m_CurItemInfo.m_strIntro, null);
            }
        }
    }

    #region 释放资源
    private void FreeResourcesByItem()
    {
        // The effect sign is hidden even when no icon is held.
        if (m_EffectSign != null)
            m_EffectSign.Hide();
        if (m_CurItemInfo != null)
        {
            // The icon is reset to the default before the release, and the release is given the
            // same callback that was registered for the load.
            SetIcon(m_DefaultTexture);
            IconLoader.ReleaseTexture(m_CurItemInfo.m_strIcon, LoadIconFinish);
            EnableLoadingTexture(false);
            m_CurItemInfo = null;
        }
        // Checked separately from m_CurItemInfo, so a key from the string-based initialiser is
        // released too.
        if (m_CurIconName != null)
        {
            SetIcon(m_DefaultTexture);
            IconLoader.ReleaseTexture(m_CurIconName, LoadIconFinish);
            EnableLoadingTexture(false);
            m_CurIconName = null;
        }
    }

    public void FreeResourcesAll()
    {
        FreeResourcesByItem();
    }
    #endregion 释放资源

    private void OnDisable()
    {
        // Releasing here means a disabled entry holds no loaded icon and must be initialised again
        // to show one.
        FreeResourcesAll();
        if (m_VipIconSprite != null)
        {
            m_VipIconSprite.gameObject.SetActive(false);
        }
    }

    private void OnDownPackageCallBk()
    {
        PAutoUpdateLogic.DownloadPackage();
    }
    
    private void RefreshClothEffect(uint itemId)
    {
        if(m_EffectSign != null)
        {
            // Passes the lookup result, possibly null, to the effect sign; callers pass 0 for
            // entries that are not real items.
            CItemInfo itemInfo = ItemDataMgr.GetByID(itemId);
            m_EffectSign.Show(itemInfo);
        }
    }

    /// <summary>
    /// 设置名称其他文字，清空其他显示
    /// </summary>
    /// <param name="itemInfo"></param>
    /// <param name="validTime"></param>
    /// <param name="itemCount"></param>
    public void SetNameOtherOnly(CItemInfo itemInfo, int validTime, int itemCount)
    {
        FreeResourcesAll();
        // Hidden after FreeResourcesAll, because SetIcon inside it reactivates the icon.
        UIUtils.SetActive(m_IconSprite, false);
        SetName(itemInfo.m_strName);
        // itemCount is cast to ushort, so values above 65535 wrap: 70000 is shown as 4464.
        SetOther(GetOtherStr(itemInfo, validTime, (ushort)itemCount));
        if(m_NoneRes != null)
        {
            m_NoneRes.SetActive(false);
        }
    }

    private string GetOtherStr(CItemInfo itemInfo, int validTime, uint itemCount)
    {
        string otherStr = null;
        // Ordinary items show remaining time; expandable items and child props show a time from
        // their gene data, or else a count.
        if(!itemInfo.IsExpandable() && !itemInfo.IsChildProps())
        {
            otherStr = GetTimeStr(validTime, itemInfo);
        }
        else
        {
            // A box gene keeps its validity in m_nParam2.
            GeneInfo geneInfo = itemInfo.GetGeneInfo((ushort)CItemInfo.eBaseGeneID.eBGId_Box);
            if(geneInfo != null)
            {
                otherStr = GetTimeStr(geneInfo.m_nParam2, itemInfo);
            }
            else
            {
                // A photo-box gene's m_nParam1 is the head-border id whose ValidTime is used; a
                // missing entry falls through to the count text.
                geneInfo = itemInfo.GetGeneInfo((ushort)CItemInfo.eBaseGeneID.eBGId_PhotoBox);
                if(geneInfo != null)
                {
                    LoveDance.Client.Data.HeadBorder.CHeadBorderInfo photoBoz = HeadBorderMgr.GetPhotoBoxInfoByID((ushort)geneInfo.m_nParam1);
                    if(photoBoz != null)
                    {
                        otherStr = GetTimeStr(photoBoz.ValidTime, itemInfo);
                        return otherStr;
                    }
                }
                otherStr = itemCount + SystemTips.GetTipsContent("ItemBag_Unit");
            }    
        }
        return otherStr;
    }
}
