/*
 * Drives a menu window for raising an item's star level. The player picks an item from the bag
 * panel; the window then shows the current and next star level, the bonus values, the fusion
 * progress toward the next level's cost, the success and critical rates, and it enables either the
 * level-up or the fusion button. Fusion sends a request with a count chosen in the multiple-use
 * panel, and level-up sends a request with the selected item id. Server replies, registered in
 * Start, recompute the consume entries and redraw the window. Selection state set by ShowClickItem
 * is read by the send and confirm handlers and reset by ClearCurData.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data.StarLevel;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Rank;
using LoveDance.Client.Logic.StarLevel;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.VIP;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Network.StarLevel;
using LoveDance.Client.Network.VIP;
using UnityEngine;

public class StarLevelCtrl :UIMenuWnd
{
 
    [SerializeField]
    private StarLevelBagCtrl m_BagCtrl;

    [SerializeField]
    private UITexture m_LeftItemIcon;
    [SerializeField]
    private UILabel m_LeftName;
    [SerializeField]
    private UILabel m_LeftAdd;

    [SerializeField]
    private UITexture m_RightItemIcon;
    [SerializeField]
    private UILabel m_RightName;
    [SerializeField]
    private UILabel m_RightAdd;

    [SerializeField]
    private UILabel m_Progresslbl;
    [SerializeField]
    private UILabel m_OwnItemNumber;
    [SerializeField]
    private UILabel m_MaxTips;
    //技能描述
    [SerializeField]
    private GameObject m_JiaoHao;
    [SerializeField]
    private GameObject m_LeftDes;
    [SerializeField]
    private GameObject m_RightDes;
    [SerializeField]
    private GameObject m_ProgressObj;

    /// <summary>
    /// Each sprite takes the name at the same index of the array returned by
    /// GetShowStarSpriteNameArr, so that array must be at least as long as this one; the same holds
    /// for the right array.
    /// </summary>
    [SerializeField]
    private UISprite[] m_LeftStarSpriteArr;
    [SerializeField]
    private UISprite[] m_RightStarSpriteArr;

    [SerializeField]
    private byte m_Starlevel;

    [SerializeField]
    private UILabel m_SuccessPRlbl;
    [SerializeField]
    private UILabel m_CriticalPRlbl;

    [SerializeField]
    private UIImageButton m_StarLevelUpBtn;
    [SerializeField]
    private UIImageButton m_FusionBtn;

    [SerializeField]
    private ItemBagMutipleUse m_MutipleUse;
    [SerializeField]
    private Glob_HelpCtrl m_HelpCtrl;

    /// <summary>
    /// Played after a level-up; m_EffectBlocking is shown while it plays and hidden again by
    /// ShowOKTips.
    /// </summary>
    [SerializeField]
    private ParticleSystem m_ScuessEffext;
    [SerializeField]
    private GameObject m_EffectBlocking;

    /// <summary>
    /// Total consumable count needed for the next star: the ceiling of the next entry's Cost times
    /// the body modulus. It is compared against m_FusionCount to choose which button is enabled.
    /// </summary>
    private uint m_CurAllConsume;
    /// <summary>
    /// Wraps the item info of the star-up consumable. It is created once and reused; its name feeds
    /// the labels and it is handed to the multiple-use panel.
    /// </summary>
    private CItemBase m_ConsumeItemBase;
    /// <summary>
    /// Item type of the selected bag item, sent as m_ItemId in both requests; 0 after ClearCurData.
    /// </summary>
    private uint m_CurSelectID;
    /// <summary>
    /// Star progress of the selected item from StarLevelData; null means the item has no record
    /// yet, which ShowLevelUpInfo treats as star 0 with nothing fused.
    /// </summary>
    private ItemStarLevelInfo m_CurLevelInfo;
    /// <summary>
    /// Consume table entries at the item's effect level for the current star and for the next star.
    /// </summary>
    private StarLevelUpBasicConsume m_CurBasicStarLevelInfo;
    private StarLevelUpBasicConsume m_NextBasicConsume;
    

    /// <summary>
    /// Key of the loaded icon texture, kept so ReleaseTexture can release it later.
    /// </summary>
    private string m_CurIconName;

    public override UIFlag UIID
    {
        get { return UIFlag.ui_starlevel; }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

    // Use this for initialization
    void Start ()
    {
        // Handlers are registered once per component; OnShowWnd does not register them again.
        RegisterMsg();
    }

    void RegisterMsg()
    {
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestFusionRes, OnRequestFusionRes);
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_RequestStarLevelUpRes, OnRequestStarLevelUpRes);
    }

    #region 消息回调

    /// <summary>
    /// Handles the level-up reply. Error type 0 means success, and any other value selects a tip
    /// whose key ends with the error number. On success the two consume entries are rebuilt from
    /// the star reported by the server, and the window is redrawn.
    /// </summary>
    void OnRequestStarLevelUpRes(GameMsgBase Msg)
    {
        var msg = Msg as LoveDance.Client.Network.StarLevel.GameMsg_S2C_RequestStarLevelUpRes;
        if (msg != null)
        {
            if (msg.m_ErrorType == 0)
            {
                CItemInfo itemInfo = ItemDataMgr.GetByID(msg.m_ItemId);
                if (itemInfo != null)
                {
                    m_CurBasicStarLevelInfo = StaticData.StarLevelMgr.GetBasucConsumeByLevel((byte)itemInfo.m_EffectLevel, msg.m_CurStar);
                    m_NextBasicConsume = StaticData.StarLevelMgr.GetBasucConsumeByLevel((byte)itemInfo.m_EffectLevel, (byte)(msg.m_CurStar + 1));
                    ShowLevelUpInfo(itemInfo);

                    // Result 2 skips the effect and the blocker, but the tip below is still
                    // delayed by the effect's start lifetime.
                    if (m_ScuessEffext != null && msg.m_StarUpResult!=2)
                    {
                        m_ScuessEffext.gameObject.SetActive(true);
                        m_ScuessEffext.Play();
                        UIUtils.SetActive(m_EffectBlocking, true);
                    }

                    Debug.Log("OnRequestStarLevelUpRes_msg.m_CurStar: " + msg.m_CurStar);
                    Debug.Log("OnRequestStarLevelUpRes_msg.m_StarUpResult: " + msg.m_StarUpResult);

                    string tips = null;
                    switch (msg.m_StarUpResult)
                    {
                        case 0: 
                            // Result 0 shows a one-star step; for example, m_CurStar 5 is shown as
                            // 4 to 5.
                            tips = SystemTips.GetTipsContent("StarLevel_LevelUPResult_0", itemInfo.m_strName,msg.m_CurStar-1, itemInfo.m_strName, msg.m_CurStar);
                            break;
                        case 1:
                            // Result 1 shows a two-star step; for example, m_CurStar 5 is shown as
                            // 3 to 5.
                            tips = SystemTips.GetTipsContent("StarLevel_LevelUPResult_1",itemInfo.m_strName, msg.m_CurStar-2, itemInfo.m_strName, msg.m_CurStar);
                            break;
                        case 2:
                            // Result 2 shows the ReturnCost of the current entry. Any other result
                            // leaves tips null.
                            tips = SystemTips.GetTipsContent("StarLevel_LevelUPResult_2", m_CurBasicStarLevelInfo.ReturnCost);
                            break;
                    }
                    // Waits for the effect's lifetime so the tip appears after the effect.
                    StartCoroutine(ShowOKTips(m_ScuessEffext.startLifetime,tips));
                }   
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("StarLevel_LevelUPError_" + msg.m_ErrorType.ToString()));
            }
        }
    }

    /// <summary>
    /// Coroutine: after the delay it hides the blocker and then opens the tip box.
    /// </summary>
    System.Collections.IEnumerator ShowOKTips(float time, string tips)
    {
        yield return new WaitForSeconds(time);
        UIUtils.SetActive(m_EffectBlocking, false);
        TipsBoxControl.ShowOKTipsBox(tips);
    }

    /// <summary>
    /// Handles the fusion reply. The multiple-use panel is closed whatever the error. On success
    /// the level info is read again, and the progress label shows the server's m_CurCost against
    /// the unchanged m_CurAllConsume before the count and the buttons are refreshed.
    /// </summary>
    void OnRequestFusionRes(GameMsgBase Msg)
    {
        var msg = Msg as LoveDance.Client.Network.StarLevel.GameMsg_S2C_RequestFusionRes;
        if (msg != null)
        {
            if (m_MutipleUse!= null)
            {
                m_MutipleUse.OnCancelClick();
            }
            if (msg.m_ErrorType == 0)
            {
                m_CurLevelInfo = StarLevelData.GetStarLevelInfoByID(m_CurSelectID);
                UIUtils.LabelShow(m_Progresslbl, SystemTips.GetTipsContent("StarLevel_Progress", msg.m_CurCost,m_CurAllConsume));
                RefreshAllItemNumber();
                ShowBtnState();
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("StarLevel_FusionSuccess"));
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("StarLevel_FusionError_" + msg.m_ErrorType.ToString()));
            }
        }
    }

    #endregion

    #region 界面数据显示

    /// <summary>
    /// Every show resets the window through InitMainUI.
    /// </summary>
    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        InitMainUI();
    }

    public override void OnRefreshWnd()
    {
        base.OnRefreshWnd();
    }

    /// <summary>
    /// Hides all item-specific parts, shows m_JiaoHao in their place, and disables both buttons
    /// until an item is chosen. It then binds the consumable's item info and refreshes the owned
    /// count.
    /// </summary>
    void InitMainUI()
    {
        UIUtils.SetActive(m_BagCtrl, false);
        UIUtils.SetActive(m_MutipleUse, false);
        UIUtils.SetActive(m_JiaoHao, true);
        UIUtils.SetActive(m_ProgressObj, false);
        UIUtils.SetActive(m_LeftDes, false);
        UIUtils.SetActive(m_RightDes, false);
        UIUtils.SetActive(m_MaxTips, false);
        UIUtils.SetActive(m_LeftItemIcon, false);
        UIUtils.SetActive(m_RightItemIcon, false);
        UIUtils.SetActive(m_EffectBlocking, false);
        RefreshbtnState(false,false);
        SetHelpPanel();
        
        CItemInfo itemInfo= ItemDataMgr.GetByID(StaticData.StarLevelMgr.StarUpConsumeItemId); 
        if (m_ConsumeItemBase == null)
        {
            m_ConsumeItemBase = new CItemBase();
        }
        m_ConsumeItemBase.ItemInfo = itemInfo;
        RefreshAllItemNumber();
        if (m_ScuessEffext != null)
        {
            m_ScuessEffext.gameObject.SetActive(false);
            m_ScuessEffext.Stop();
        }
    }

    /// <summary>
    /// Reverses the hiding done by InitMainUI once an item has been selected.
    /// </summary>
    void RefreshitemShow()
    {
        UIUtils.SetActive(m_MaxTips, false);
        UIUtils.SetActive(m_JiaoHao, false);
        UIUtils.SetActive(m_ProgressObj, true);
        UIUtils.SetActive(m_LeftDes, true);
        UIUtils.SetActive(m_RightDes, true);
    }

    #endregion

    /// <summary>
    /// Called with a bag item; null or empty items are ignored. Earlier data and the texture are
    /// cleared before the new icon load starts, so the key stored by LoadIconFinish belongs to the
    /// new item.
    /// </summary>
    public void ShowClickItem(StarLevelBagItem bagItem)
    {
       if(bagItem == null)
            return;
       if (bagItem.CurItemBase!= null)         
       {
            ClearCurData();
            ReleaseTexture();
            RefreshitemShow();
            m_CurSelectID = bagItem.CurItemBase.ItemType;
            CItemInfo curItem = ItemDataMgr.GetByID(m_CurSelectID);
            if (curItem != null)
            {
                // Loads the icon asynchronously; LoadIconFinish shows it later.
                IconLoader.LoadTextureAsync(curItem.m_strIcon, LoadIconFinish);

                m_CurLevelInfo = StarLevelData.GetStarLevelInfoByID(m_CurSelectID);
                // Without a record the current star is taken as 0 and the next as 1.
                m_CurBasicStarLevelInfo = StaticData.StarLevelMgr.GetBasucConsumeByLevel((byte)curItem.m_EffectLevel, m_CurLevelInfo != null ? m_CurLevelInfo.m_StarLevel : (byte)0);
                m_NextBasicConsume = StaticData.StarLevelMgr.GetBasucConsumeByLevel((byte)curItem.m_EffectLevel, m_CurLevelInfo!=null? (byte)(m_CurLevelInfo.m_StarLevel+1):(byte)1);
                ShowLevelUpInfo(curItem);
            }
       }
    }

    /// <summary>
    /// Fills both sides in one of three ways. With a current consume entry, the next level is
    /// capped at MaxStarLevel; for example, star 10 with a max of 10 shows 10 on both sides, shows
    /// the max tip and disables both buttons. With level info but no entry there is no cap, and 30
    /// is used as the star maximum. With no level info it shows 0 to 1 with only fusion enabled.
    /// </summary>
    void ShowLevelUpInfo(CItemInfo itemInfo)
    {
        if (m_CurLevelInfo != null )
        {
            if (m_CurBasicStarLevelInfo != null)
            {
                UIUtils.LabelShow(m_LeftName, itemInfo.m_strName + SystemTips.GetTipsContent("StarLevel_Level", m_CurLevelInfo.m_StarLevel));
                uint nextLevel = m_CurLevelInfo.m_StarLevel + 1 > m_CurBasicStarLevelInfo.MaxStarLevel ? m_CurBasicStarLevelInfo.MaxStarLevel : m_CurLevelInfo.m_StarLevel + 1u;
                UIUtils.LabelShow(m_RightName, itemInfo.m_strName + SystemTips.GetTipsContent("StarLevel_Level", nextLevel));

                // For example, Cost 10 with a modulus of 1.25 gives 12.5, which rounds up to 13.
                m_CurAllConsume = (uint)System.Math.Ceiling(m_NextBasicConsume.Cost * StaticData.StarLevelMgr.GetBoadyModulusByType(itemInfo.GetClothPos()));
                UIUtils.LabelShow(m_Progresslbl, SystemTips.GetTipsContent("StarLevel_Progress", m_CurLevelInfo.m_FusionCount, m_CurAllConsume));

                ShowStarNumber((byte)m_CurBasicStarLevelInfo.MaxStarLevel,m_CurLevelInfo.m_StarLevel);

                if (m_CurLevelInfo.m_StarLevel >= m_CurBasicStarLevelInfo.MaxStarLevel)
                {
                    UIUtils.SetActive(m_MaxTips, true);
                    UIUtils.SetActive(m_ProgressObj, false);
                    UIUtils.LabelShow(m_MaxTips, SystemTips.GetTipsContent("StarLevel_MaxLevel"));
                    RefreshbtnState(false, false);
                }
                else if (m_CurLevelInfo.m_FusionCount < m_CurAllConsume)
                {
                    RefreshbtnState(false, true);
                }
                else
                {
                    RefreshbtnState(true, false);
                }
            }
            else
            {
                UIUtils.LabelShow(m_LeftName, itemInfo.m_strName + SystemTips.GetTipsContent("StarLevel_Level", m_CurLevelInfo.m_StarLevel));
                uint nextLevel = m_CurLevelInfo.m_StarLevel + 1u;
                UIUtils.LabelShow(m_RightName, itemInfo.m_strName + SystemTips.GetTipsContent("StarLevel_Level", nextLevel));

                m_CurAllConsume = (uint)System.Math.Ceiling(m_NextBasicConsume.Cost * StaticData.StarLevelMgr.GetBoadyModulusByType(itemInfo.GetClothPos()));
                UIUtils.LabelShow(m_Progresslbl, SystemTips.GetTipsContent("StarLevel_Progress", m_CurLevelInfo.m_FusionCount, m_CurAllConsume));
                ShowStarNumber(30, m_CurLevelInfo.m_StarLevel);

                if (m_CurLevelInfo.m_FusionCount < m_CurAllConsume)
                {
                    RefreshbtnState(false, true);
                }
                else
                {
                    RefreshbtnState(true, false);
                }
            }

            SetAllAdd(itemInfo, m_CurLevelInfo.m_StarLevel);
        }
        else
        {
            UIUtils.LabelShow(m_LeftName, itemInfo.m_strName + SystemTips.GetTipsContent("StarLevel_Level", 0));
            UIUtils.LabelShow(m_RightName, itemInfo.m_strName + SystemTips.GetTipsContent("StarLevel_Level", 1));
            m_CurAllConsume = (uint)System.Math.Ceiling(m_NextBasicConsume.Cost * StaticData.StarLevelMgr.GetBoadyModulusByType(itemInfo.GetClothPos()));
            ShowStarNumber(30, 0);
            UIUtils.LabelShow(m_Progresslbl, SystemTips.GetTipsContent("StarLevel_Progress", 0, m_CurAllConsume));
            RefreshbtnState(false, true);
            SetAllAdd(itemInfo, 0);
        }

        // At the max level the rate labels are hidden. Otherwise they show the next entry's base
        // rates plus a VIP bonus.
        if (m_CurLevelInfo!=null && m_CurBasicStarLevelInfo != null &&  m_CurLevelInfo.m_StarLevel >= m_CurBasicStarLevelInfo.MaxStarLevel)
        {
            UIUtils.SetActive(m_SuccessPRlbl, false);
            UIUtils.SetActive(m_CriticalPRlbl, false);
        }
        else
        {
            CVIPInfo curVip = VIPData.Instance.VIPInfo;
            CVIPPrivilegeInfo curVipPriv = VIPData.Instance.GetVIPPrivilegeInfoByLevel(curVip.m_nLevel);
            int addSuccessPR = 0;
            int addCriticalPR = 0;

            // The bonus stays 0 unless a VIP record exists and is valid.
            if (curVip != null && curVip.m_bValid)
            {
                addSuccessPR = curVipPriv.m_StarLevelUpSuccessPR;
                addCriticalPR = curVipPriv.m_StarLevelUpCriticalPR;
            }

            // The rate labels are kept inactive here, while their text is still updated.
            UIUtils.SetActive(m_SuccessPRlbl, false);
            UIUtils.SetActive(m_CriticalPRlbl, false);
            UIUtils.LabelShow(m_SuccessPRlbl, SystemTips.GetTipsContent("StarLevel_SuccessPR", m_NextBasicConsume.SuccessPR, addSuccessPR));
            UIUtils.LabelShow(m_CriticalPRlbl, SystemTips.GetTipsContent("StarLevel_CriticalPR", m_NextBasicConsume.CriticalPR, addCriticalPR));
        }
    }

    /// <summary>
    /// The left side shows the bonus at starLevel and the right side at starLevel + 1. At the max
    /// level the right side asks for an entry past the max, and AddValueString logs and returns
    /// null if no such entry exists.
    /// </summary>
    void SetAllAdd(CItemInfo itemInfo, byte starLevel)
    {
        UIUtils.LabelShow(m_LeftAdd, SystemTips.GetTipsContent("StarLevel_ClotchAdd", AddValueString(itemInfo, starLevel)));

        UIUtils.LabelShow(m_RightAdd, SystemTips.GetTipsContent("StarLevel_ClotchAdd", AddValueString(itemInfo, (byte)(starLevel + 1))));
    }

    /// <summary>
    /// Returns null for a null item, a missing entry or a missing Score, and "0" for star 0.
    /// Otherwise it scales m_AddValue by the body add factor. Percent types print the float with a
    /// "%", for example 5 × 1.5 gives "7.5%"; other types print the ceiling, so the same numbers
    /// give "8".
    /// </summary>
    string AddValueString(CItemInfo itemInfo, byte starLevel)
    {
        string resultStr = null;
        if (itemInfo == null)
            return resultStr ;
        if (starLevel == 0)
        {
            resultStr = "0";
            return resultStr;
        }
        StarLevelUpBasicConsume cueBasicAdd = StaticData.StarLevelMgr.GetBasucConsumeByLevel((byte)itemInfo.m_EffectLevel, starLevel);
        if (cueBasicAdd == null)
        {
            Debug.Log("cueBasicAdd == null,starLevel: " + starLevel);
            return resultStr;
        }
        BasicAddInfo basicAdd = cueBasicAdd.Score;

        if (basicAdd != null)
        {
            if (IsNeedPercent(basicAdd.m_AddType) == true)
            {
                resultStr = ((float)basicAdd.m_AddValue* StaticData.StarLevelMgr.GetBoadyAddByType(itemInfo.GetClothPos())).ToString() + "%";
            }
            else
            {
                resultStr = ((uint)System.Math.Ceiling((float)basicAdd.m_AddValue * StaticData.StarLevelMgr.GetBoadyAddByType(itemInfo.GetClothPos()))).ToString();
            }
        }
        
        return resultStr;
    }

    /// <summary>
    /// Only AddPercent returns true; AddBlue and any unknown type return false.
    /// </summary>
    bool IsNeedPercent(byte type)
    {
        bool IsPercent = false;
        switch (type)
        {
            case (byte)EAddType.AddBlue:
                IsPercent = false;
                break;
            case (byte)EAddType.AddPercent:
                IsPercent = true;
                break;
            default:
                break;
        }
        return IsPercent;
    }

    /// <summary>
    /// The key is stored even when no texture came back, so ReleaseTexture still releases it. Both
    /// icons share the texture and are scaled by GetTextureScale.
    /// </summary>
    void LoadIconFinish(string strKey)
    {
        Texture tmpTexture = IconLoader.GetTexture(strKey);
        m_CurIconName = strKey;
        if (tmpTexture != null)
        {
            if (m_LeftItemIcon != null)
            {
                UIUtils.SetActive(m_LeftItemIcon, true);
                m_LeftItemIcon.mainTexture = tmpTexture;
                m_LeftItemIcon.cachedTransform.localScale = CommonFunc.GetTextureScale(tmpTexture);
            }

            if (m_RightItemIcon != null)
            {
                UIUtils.SetActive(m_RightItemIcon, true);
                m_RightItemIcon.mainTexture = tmpTexture;
                m_RightItemIcon.cachedTransform.localScale = CommonFunc.GetTextureScale(tmpTexture);
            }
        }
    }

	/// <summary>
	/// Clears both icon textures, then releases the stored key once and nulls it, so a second call
	/// releases nothing.
	/// </summary>
	void ReleaseTexture()
    {
        if (m_LeftItemIcon!= null)
        {
            m_LeftItemIcon.mainTexture = null;
        }

        if (m_RightItemIcon != null)
        {
            m_RightItemIcon.mainTexture = null;
        }

        if (m_CurIconName != null)
        {
            ExtraLoader.ReleaseExtraTexture(m_CurIconName);
            m_CurIconName = null;
        }
    }

    /// <summary>
    /// The left row shows starLevel stars and the right row shows one more, unless starLevel
    /// already equals maxLevel. For example, max 30 and star 4 show 4 and 5, while max 10 and star
    /// 10 show 10 and 10.
    /// </summary>
    void ShowStarNumber(byte maxLevel, byte starLevel)
    {
        int leftCount = starLevel;
        string[] leftStr = StaticData.StarLevelMgr.GetShowStarSpriteNameArr(leftCount);
        for (int i = 0; i < m_LeftStarSpriteArr.Length; i++)
        {
            m_LeftStarSpriteArr[i].spriteName = leftStr[i];
            m_LeftStarSpriteArr[i].transform.localScale = new Vector3(24, 24, 0);
        }

        int middleCount = leftCount == maxLevel ? leftCount : (leftCount+1);
        string[] rightSrt = StaticData.StarLevelMgr.GetShowStarSpriteNameArr(middleCount);
        for (int i = 0; i < m_RightStarSpriteArr.Length; i++)
        {
            m_RightStarSpriteArr[i].spriteName = rightSrt[i];
            m_RightStarSpriteArr[i].transform.localScale = new Vector3(24, 24, 0);
        }
    }

    /// <summary>
    /// Without level info the buttons are left as they are.
    /// </summary>
    void ShowBtnState()
    {
        if (m_CurLevelInfo != null)
        {
            if (m_CurLevelInfo.m_FusionCount < m_CurAllConsume)
            {
                RefreshbtnState(false, true);
            } else
            {
                RefreshbtnState(true, false);
            }
        }
    }

    /// <summary>
    /// The first flag enables the level-up button and the second enables the fusion button.
    /// </summary>
    void RefreshbtnState(bool levelUpBtn, bool fusionBtn)
    {
       UIUtils.SetButtonEnable(m_StarLevelUpBtn, levelUpBtn);
       UIUtils.SetButtonEnable(m_FusionBtn, fusionBtn);
    }

    /// <summary>
    /// Counts the player's total stock of the star-up consumable; the label is written only once
    /// the consumable's item info is bound.
    /// </summary>
    void RefreshAllItemNumber()
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null)
        {
            uint allItemNum = mainPlayer.RoleItem.GetAllItemTotalCount(StaticData.StarLevelMgr.StarUpConsumeItemId);
            if (m_ConsumeItemBase != null && m_ConsumeItemBase.ItemInfo != null)
            {
                UIUtils.LabelShow(m_OwnItemNumber, SystemTips.GetTipsContent("StarLevel_OwnItemNumber", m_ConsumeItemBase.ItemInfo.m_strName, allItemNum));
            }
        }
    }

    void OnClickOpenStarBag()
    {
        if (m_BagCtrl != null)
        {
            UIUtils.SetActive(m_BagCtrl, true);
            m_BagCtrl.InitBagUI();
        }
    }

    /// <summary>
    /// Sets the rule text and keeps the panel hidden until OnClickHelp.
    /// </summary>
    void SetHelpPanel()
    {
       if (m_HelpCtrl != null)
       {
            string tips = SystemTips.GetTipsContent("StarLevel_RuleTips");
            m_HelpCtrl.SetHelp(null, tips);
            m_HelpCtrl.gameObject.SetActive(false);
        }
    }

    void OnClickHelp()
    {
       if (m_HelpCtrl != null)
       {
            m_HelpCtrl.gameObject.SetActive(true);
            m_HelpCtrl.Show();
       }
    }

    void OnClickStarLevelUp()
    {
        SendLevelUpMsg();

    }

    /// <summary>
    /// The request carries only the selected item id; the reply arrives in OnRequestStarLevelUpRes.
    /// </summary>
    void SendLevelUpMsg()
    {
        MsgSender.SendMsg<GameMsg_C2S_RequestStarLevelUp>(delegate (GameMsg_C2S_RequestStarLevelUp msg)
       {
           if(msg != null)
           {
               msg.m_ItemId = m_CurSelectID;
           }
           
       }, GameMsgType.MSG_S2C_RequestStarLevelUpRes);
    }

    /// <summary>
    /// Opens the multiple-use panel capped at the remaining need. For example, a total of 13 with 9
    /// fused leaves 4; owning 10 caps the panel at 4, and owning 2 caps it at 2. Owning none shows
    /// fusion error 4 instead.
    /// </summary>
    void OnClickFusion()
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;
        if (mainPlayer != null)
        {
            uint allItemNum = mainPlayer.RoleItem.GetAllItemTotalCount(StaticData.StarLevelMgr.StarUpConsumeItemId);
            if (allItemNum > 0)
            {
                UIUtils.SetActive(m_MutipleUse, true);
                uint tmpCount = 0;
                if (m_CurLevelInfo != null)
                {
                    tmpCount = m_CurAllConsume - m_CurLevelInfo.m_FusionCount;
                }
                else
                {
                    tmpCount = m_CurAllConsume;
                }
                
                string title =  SystemTips.GetTipsContent("StarLevel_MutipleUseTips", allItemNum, m_ConsumeItemBase.ItemInfo.m_strName,tmpCount);
                string btnName = SystemTips.GetTipsContent("ItemBag_SureUsing");

                if (allItemNum > 0)
                {
                    allItemNum = allItemNum >= tmpCount ? tmpCount : allItemNum;
                    m_MutipleUse.gameObject.SetActive(true);
                    m_MutipleUse.InitData(btnName, (int)allItemNum, m_ConsumeItemBase, title);
                }     
            }
            else
            {
                TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("StarLevel_FusionError_4"));
            }
        }
    }

    /// <summary>
    /// ConfirmInput runs first so ItemCount holds the entered value. A count of 0 sends nothing,
    /// and a count above the remaining need shows fusion error 3 instead of sending.
    /// </summary>
    void OnConfirmClick()
    {
        if (m_MutipleUse != null)
        {
            m_MutipleUse.ConfirmInput();
            uint tmpCount = 0;
            if (m_CurLevelInfo != null)
            {
                tmpCount = m_CurAllConsume - m_CurLevelInfo.m_FusionCount;
            }
            else
            {
                tmpCount = m_CurAllConsume;
            }

            if (m_MutipleUse.ItemCount!= 0)
            {
                if (m_MutipleUse.ItemCount <= tmpCount)
                {
                    MsgSender.SendMsg<GameMsg_C2S_RequestFusion>(delegate (GameMsg_C2S_RequestFusion msg)
                    {
                        if (msg != null)
                        {
                            msg.m_ItemId = m_CurSelectID;
                            msg.m_CostCount = (uint)m_MutipleUse.ItemCount;
                        }
                    }, GameMsgType.MSG_S2C_RequestFusionRes);

                }
                else
                {
                    TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("StarLevel_FusionError_3"));
                }
            }
        }
    }

    /// <summary>
    /// Resets the selection fields and the bag data and releases the icon; used before a new
    /// selection and when the window closes.
    /// </summary>
    void ClearCurData()
    {
        if (m_BagCtrl != null)
        {
            m_BagCtrl.ClearData();
        }
        ReleaseTexture();
        m_CurAllConsume = 0;
        m_CurSelectID = 0;
        m_CurLevelInfo = null;
        m_CurBasicStarLevelInfo = null;
    }

    void OnClickClose()
    {
        ClearCurData();
        UIMgr.CloseUI(this);
    }
}
