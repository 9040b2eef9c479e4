/*
 * List entry showing a pushed function: InitItem takes an IPushFunctionInfo, turns its complete
 * reward for the main player's sex type into a list of money, bound money and item cells, then
 * RefreshItem draws the icon, texts, recommend mark, jump button and reward grid. The icon comes
 * either from an atlas sprite or from a texture loaded asynchronously through IconLoader, which is
 * released before each reload and in DestroyItem. Reward cells call back into this item, which
 * forwards button and preview events to m_MiShuCtrl.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Logic.MiShu;
using LoveDance.Client.Data.Item;

public class PushFuncItem : MiShuItemBase
{
    [SerializeField]
    UITexture m_FuncIconTex;
    [SerializeField]
    Texture m_DefaultTexture;
    [SerializeField]
    GameObject m_LoadingTexture;
    [SerializeField]
    UISprite m_FuncIconSprite;
    [SerializeField]
    UILabel m_TitleLbl;
    [SerializeField]
    UILabel m_Describe;
    [SerializeField]
    GameObject m_Recommend;
    [SerializeField]
    OverlappedGrid m_RewardOverlapped;
    [SerializeField]
    UIImageButton m_JumpBtn;
    [SerializeField]
    GameObject m_RewardTitle;
    /// <summary>
    /// Null until InitItem; while null, RefreshItem does nothing and JumpTarget reports None.
    /// </summary>
    IPushFunctionInfo m_PushFuncInfo = null;
    /// <summary>
    /// Cells for the reward grid: empty when there is no reward, null after ClearData.
    /// </summary>
    List<RewardItemOrMoney> m_RewardItemList;
    /// <summary>
    /// Name of the texture requested from IconLoader, kept so the same name and callback can be
    /// released; null when nothing is held.
    /// </summary>
    string m_CurTextureName;
    protected override JumpType JumpTarget
    {
        get
        {
            return m_PushFuncInfo == null ? JumpType.None : m_PushFuncInfo.JumpTargetType;
        }
    }

    public override void RefreshItem()
    {
        if (m_PushFuncInfo != null)
        {
            // Hands back the previously requested texture together with LoadIconFinish before
            // choosing a new icon.
            RealseTexture();
            EnableLoadingTexture(false);
            // IconType 0 uses the atlas sprite named by StrIconName, scaled to that sprite; 1
            // loads a texture; any other value leaves both icon objects as they were.
            if (m_PushFuncInfo.IconType == 0)
            {
                m_FuncIconSprite.gameObject.SetActive(true);
                m_FuncIconTex.gameObject.SetActive(false);

                m_FuncIconSprite.spriteName = m_PushFuncInfo.StrIconName;
                Vector3 vSprScale = GlobalFunc.SpriteScale(m_FuncIconSprite.atlas, m_FuncIconSprite.spriteName);
                m_FuncIconSprite.transform.localScale = vSprScale;
            }
            else if (m_PushFuncInfo.IconType == 1)
            {
                m_FuncIconSprite.gameObject.SetActive(false);
                // Both icons stay hidden until LoadIconFinish shows the texture; the loading
                // object is visible meanwhile.
                m_FuncIconTex.gameObject.SetActive(false);

                m_CurTextureName = m_PushFuncInfo.StrIconName;
                if (string.IsNullOrEmpty(m_CurTextureName))
                {
                    // An empty name falls back to the default texture and logs an error instead of
                    // starting a load.
                    SetSmallTexture(m_DefaultTexture);
                    Debug.LogError("PushFuncItem.RefreshItem m_CurTextureName can not be null or empty");
                }
                else
                {
                    EnableLoadingTexture(true);
                    LoveDance.Client.Loader.IconLoader.LoadTextureAsync(m_CurTextureName, LoadIconFinish);
                }
            }

            // Texts, recommend mark, button and title are optional; a missing widget is skipped.
            if (m_TitleLbl != null)
            {
                m_TitleLbl.text = m_PushFuncInfo.StrName;
            }
            if (m_Describe != null)
            {
                m_Describe.text = m_PushFuncInfo.StrSynopsis;
            }
            if (m_Recommend != null)
            {
                m_Recommend.SetActive(m_PushFuncInfo.IsRecommend);
            }
            if (m_JumpBtn != null)
            {
                // Jump button: hidden when there is no target, shown but disabled while
                // QuestData.CanJump is false, otherwise shown and enabled.
                if (m_PushFuncInfo.JumpTargetType == JumpType.None)
                {
                    m_JumpBtn.gameObject.SetActive(false);
                }
                else if (!QuestData.CanJump)
                {
                    m_JumpBtn.gameObject.SetActive(true);
                    m_JumpBtn.isEnabled = false;
                }
                else
                {
                    m_JumpBtn.gameObject.SetActive(true);
                    m_JumpBtn.isEnabled = true;
                }
            }

            if (m_RewardTitle != null)
            {
                // Shown here and hidden again by RefreshRewardGrid when the reward list is empty.
                m_RewardTitle.SetActive(true);
            }

            RefreshRewardGrid();
        }
    }

    public override void DestroyItem()
    {
        RealseTexture();
    }

    public override void InitItem(object data)
    {
        // data must be an IPushFunctionInfo, since the next line uses the result without a null
        // check.
        m_PushFuncInfo = data as IPushFunctionInfo;

        IRewardBase rewardBase = m_PushFuncInfo.GetCompleteReward(CommonLogic.GetMainPlayerSexType());
        // With no reward the list stays empty, so a reused entry shows no old rewards.
        m_RewardItemList = new List<RewardItemOrMoney>();
        if (rewardBase != null)
        {
            RewardItemOrMoney rewardItemOrMoney = null;
            // Each positive money kind becomes its own cell, then one cell per reward item; e.g.
            // Money 100, BindMoney 0 and two items give three cells, money first.
            if (rewardBase.Money > 0)
            {
                rewardItemOrMoney = new RewardItemOrMoney();
                rewardItemOrMoney.m_nMoney = rewardBase.Money;
                m_RewardItemList.Add(rewardItemOrMoney);
            }
            if (rewardBase.BindMoney > 0)
            {
                rewardItemOrMoney = new RewardItemOrMoney();
                rewardItemOrMoney.m_nBindMCoin = rewardBase.BindMoney;
                m_RewardItemList.Add(rewardItemOrMoney);
            }
            // A null RewardItems list counts as zero items.
            for (int i = 0, imax = rewardBase.RewardItems == null ? 0 : rewardBase.RewardItems.Count; i < imax; i++)
            {
                rewardItemOrMoney = new RewardItemOrMoney();
                rewardItemOrMoney.RewardItem = rewardBase.RewardItems[i];
                m_RewardItemList.Add(rewardItemOrMoney);
            }
        }
        RefreshItem();
    }

    /// <summary>
    /// Callback for the async load: uses the texture found under strKey, or the default when none
    /// is found, then shows the texture and hides the loading object.
    /// </summary>
    private void LoadIconFinish(string strKey)
    {
        Texture styleTexture = IconLoader.GetTexture(strKey);
        if (styleTexture != null)
        {
            SetSmallTexture(styleTexture);
        }
        else
        {
            SetSmallTexture(m_DefaultTexture);
        }
        if (m_FuncIconTex != null)
        {
            m_FuncIconTex.gameObject.SetActive(true);
        }
        EnableLoadingTexture(false);
    }
    /// <summary>
    /// Sets the texture and scales its transform by CommonFunc.GetTextureScale for that texture.
    /// </summary>
    private void SetSmallTexture(Texture styleTexture)
    {
        if (m_FuncIconTex != null)
        {
            m_FuncIconTex.mainTexture = styleTexture;
            m_FuncIconTex.cachedTransform.localScale = CommonFunc.GetTextureScale(styleTexture);
        }
    }
    private void EnableLoadingTexture(bool isEnable)
    {
        if (m_LoadingTexture != null)
        {
            m_LoadingTexture.SetActive(isEnable);
        }
    }

    private void RealseTexture()
    {
        // Clearing the name afterwards makes a second call do nothing, so RefreshItem and
        // DestroyItem can both call it.
        if (!string.IsNullOrEmpty(m_CurTextureName))
        {
            IconLoader.ReleaseTexture(m_CurTextureName, LoadIconFinish);
            m_CurTextureName = null;
        }
    }
    /// <summary>
    /// Clears each cached reward cell, then drops this item's info and rewards; RefreshItem does
    /// nothing until InitItem runs again.
    /// </summary>
    public void ClearData()
    {
        ClearRewardItems();
        m_PushFuncInfo = null;
        m_RewardItemList = null;
    }
    private void RefreshRewardGrid()
    {
        // Does nothing when the grid or the list is missing; after the grid is rebuilt,
        // m_MiShuCtrl is asked to clear its reward item cache.
        if (m_RewardOverlapped != null && m_RewardItemList != null)
        {
            if (m_RewardItemList.Count == 0 && m_RewardTitle != null)
            {
                m_RewardTitle.SetActive(false);
            }
            m_RewardOverlapped.RefreshGrid(m_RewardItemList, this, null);
            ClearRewardItemCache();
        }
    }

    void ClearRewardItemCache()
    {
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.ClearRewardItemCache();
        }
    }

    /// <summary>
    /// Called by a reward cell on click and passed on to m_MiShuCtrl; ignored when that control is
    /// null.
    /// </summary>
    public void SetButtonState(PushFuncRewardItem tempRewardItem)
    {
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.SetButtonState(tempRewardItem);
        }
    }

    /// <summary>
    /// Preview request from a reward cell, passed on unchanged.
    /// </summary>
    public void OnClickPreview(CItemInfo[] item)
    {
        if (m_MiShuCtrl != null)
        {
            m_MiShuCtrl.OnClickPreview(item);
        }
    }
    void ClearRewardItems()
    {
        PushFuncRewardItem tempRewardItem = null;
        // Any null link from the grid down to its item manager skips the whole step; otherwise
        // every cached cell with a PushFuncRewardItem is cleared.
        if (m_RewardOverlapped != null && m_RewardOverlapped.Unit != null && m_RewardOverlapped.Unit.ItemMgr != null)
        {
            DragpanelItemCache<OverlappedItemBase> tempItemCache = m_RewardOverlapped.Unit.ItemMgr.ItemCache;
            if (tempItemCache != null)
            {
                for (int i = 0; i < tempItemCache.ItemList.Count; i++)
                {
                    tempRewardItem = tempItemCache.ItemList[i].GetComponent<PushFuncRewardItem>();
                    if (tempRewardItem != null)
                    {
                        tempRewardItem.ClearData();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Pages the reward grid forward; ignored without a grid.
    /// </summary>
    void OnClickNext()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowNext();
        }
    }
    /// <summary>
    /// Pages the reward grid back; ignored without a grid.
    /// </summary>
    void OnClickPre()
    {
        if (m_RewardOverlapped != null)
        {
            m_RewardOverlapped.ShowPre();
        }
    }
}
