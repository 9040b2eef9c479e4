/*
 * Drives the panel that exchanges collected lantern pieces for a reward. Selecting a piece calls
 * CheckPieceItem, which records the index and fills the detail view from LanternData. The detail
 * view shows the piece icon, the piece and currency counts against their requirements, and the
 * first reward item, and it enables the exchange button only when both counts suffice. The
 * exchange button re-checks the counts and asks for confirmation, after which DoExchange sends the
 * current index. The current icon name is shared by the detail view and the close handler, which
 * both release it before it is replaced or the panel hides.
 */
using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Lantern;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Lantern;

public class LanternPiece : MonoBehaviour
{
    [SerializeField]
    LanternPieceList        m_PieceList;

    [SerializeField]
    GlobUI_GoodsItem        m_MoneyItem;

    [SerializeField]
    GlobUI_GoodsItem        m_RewardItem;
    [SerializeField]
    UITexture               m_SpritePieceIcon;
    [SerializeField]
    GameObject              m_LoadingTexture;
    [SerializeField]
    UILabel                 m_LabelPieceName;
    [SerializeField]
    UILabel                 m_LabelPieceCount;
    [SerializeField]
    UILabel                 m_LabelMoneyCount;

    [SerializeField]
    UIImageButton           m_BtnExchange;

    /// <summary>
    /// Index of the selected piece; DoExchange sends it, and RefreshPieceList re-reads the data
    /// stored under it.
    /// </summary>
    uint                    m_nCurPieceIndex  = 0;
    /// <summary>
    /// Last piece info shown, used by the exchange button for its checks and its confirmation text.
    /// </summary>
    LanternPieceInfo        m_PieceInfo       = null;
    /// <summary>
    /// Name of the icon currently requested from IconLoader; empty when none is held, so it is
    /// released at most once.
    /// </summary>
    string                  m_strCurPieceIconName = string.Empty;

    public void InitPieceList()
	{
        m_PieceList.InitPieceList();

        // With no pieces there is nothing to exchange, so the exchange button and both goods
        // buttons are disabled.
        if (LanternData.m_ListPiece.Count == 0)
        {
            m_BtnExchange.isEnabled = false;
            UIImageButton GoodsBtn = m_MoneyItem.gameObject.GetComponent<UIImageButton>();
            if (GoodsBtn != null)
            {
                GoodsBtn.isEnabled = false;
            }
            GoodsBtn = m_RewardItem.gameObject.GetComponent<UIImageButton>();
            if (GoodsBtn != null)
            {
                GoodsBtn.isEnabled = false;
            }
        }
	}

    public void RefreshPieceList()
	{
        // Re-reads the info under the current index and redraws the detail directly; if the index
        // no longer resolves, the old view and stored info stay.
        LanternPieceInfo tempInfo = LanternData.GetPieceInfoByIndex(m_nCurPieceIndex);
        if (tempInfo != null)
		{
            m_PieceInfo = tempInfo;
            SetPieceDetialInfo(m_PieceInfo);
		}
	}

    public void CheckPieceItem(uint index)
	{
        m_nCurPieceIndex = index;
        LanternPieceInfo tempInfo = LanternData.GetPieceInfoByIndex(index);

        if (tempInfo != null)
        {
            m_PieceInfo = tempInfo;
            // Stops any pending run started by name before starting a new one with the newly
            // selected info.
            StopCoroutine("SetPieceDetialInfo");
            StartCoroutine("SetPieceDetialInfo", tempInfo);
        }
	}

    void EnableLoadingTexture(bool isEnable)
	{
        m_LoadingTexture.SetActive(isEnable);
	}

    void LoadIconFinish(string strKey)
	{
		// Looks the texture up by the key the loader reports; the loading indicator is hidden
		// whether or not it was found.
		Texture texTemp = IconLoader.GetTexture(strKey);
        if (texTemp != null)
		{
            m_SpritePieceIcon.mainTexture = texTemp;
            m_SpritePieceIcon.cachedTransform.localScale = CommonFunc.GetTextureScale(texTemp);

            m_SpritePieceIcon.gameObject.SetActive(true);
		}
        else
		{
            Debug.Log("Lantern Piece Atlas not Exist : " + strKey);
		}
        EnableLoadingTexture(false);
	}

    void SetPieceDetialInfo(LanternPieceInfo tempInfo)
	{
        if (tempInfo == null)
        {
            Debug.Log("Set Piece Detial Info Error: tempInfo is null");
            return;
        }

        string strTipsName = string.Empty;
        uint   nHaveCount  = 0;
        bool   isEnough    = true;

        // Releases the previously requested icon first; the field is emptied before the release
        // call so the same name is not released twice.
        if (!string.IsNullOrEmpty(m_strCurPieceIconName))
        {
            m_SpritePieceIcon.gameObject.SetActive(false);
            string strIconName = m_strCurPieceIconName;
            m_strCurPieceIconName = string.Empty;
            IconLoader.ReleaseTexture(strIconName, LoadIconFinish);
        }

        if (!string.IsNullOrEmpty(tempInfo.m_PieceAtlasName))
        {
            m_strCurPieceIconName = tempInfo.m_PieceIconName;
            // The loading indicator stays visible until LoadIconFinish runs for this key.
            EnableLoadingTexture(true);

            IconLoader.LoadTextureAsync(m_strCurPieceIconName, LoadIconFinish);
        }

        m_LabelPieceName.text = tempInfo.m_PieceName;

        // Example: 5 pieces against 3 demanded picks the enough text; 2 against 3 picks the plain
        // text and marks the exchange as not possible.
        if (tempInfo.m_PieceCount >= tempInfo.m_PieceDemanded)
            strTipsName = "Lantern_Count_Enough";
        else
        {
            strTipsName = "Lantern_Count";
            isEnough    = false;
        }

        m_LabelPieceCount.text = SystemTips.GetTipsContent(strTipsName, string.Empty, tempInfo.m_PieceCount.ToString(), tempInfo.m_PieceDemanded.ToString());

        PlayerBase pPlayer = CommonLogicData.MainPlayer;
        UIImageButton pGoodsBtn = m_MoneyItem.gameObject.GetComponent<UIImageButton>();
        // If the player is missing, the held amount stays 0, so any nonzero price reads as short.
        if (pPlayer != null && pPlayer.RoleAttr != null)
        {
            // A type of EGT_NONE or below leaves the goods item untouched and the held amount at
            // 0.
            if (tempInfo.m_MoneyType > (uint)EGoodsType.EGT_NONE)
            {
                // Types strictly between EGT_NONE and EGT_MAX are currencies read from role
                // attributes, with the goods button disabled. A currency type other than the three
                // listed leaves the held amount at 0. A type at or above EGT_MAX is treated as an
                // item ID counted from the inventory, and its goods button is enabled.
                if (tempInfo.m_MoneyType > (uint)EGoodsType.EGT_NONE && tempInfo.m_MoneyType < (uint)EGoodsType.EGT_MAX)
                {
                    if (tempInfo.m_MoneyType == (uint)EGoodsType.EGT_MCOIN)
                    {
                        m_MoneyItem.InitMcoin((int)tempInfo.m_MoneyCount);
                        nHaveCount = pPlayer.RoleAttr.Pt;
                    }
                    else if (tempInfo.m_MoneyType == (uint)EGoodsType.EGT_MBIND_MCOIN)
                    {
                        m_MoneyItem.InitMbindcoin((int)tempInfo.m_MoneyCount);
                        nHaveCount = pPlayer.RoleAttr.PtBind;
                    }
                    else if (tempInfo.m_MoneyType == (uint)EGoodsType.EGT_GOLD)
                    {
                        m_MoneyItem.InitMoney((int)tempInfo.m_MoneyCount);
                        nHaveCount = pPlayer.RoleAttr.Money;
                    }
                    UIUtils.SetEnable(pGoodsBtn, false);
                }
                else
                {
                    m_MoneyItem.InitGlobItem(tempInfo.m_MoneyType);
                    nHaveCount = pPlayer.RoleItem.GetAllItemTotalCount(tempInfo.m_MoneyType);
                    UIUtils.SetEnable(pGoodsBtn, true);
                }
            }
        }
        else
        {
            Debug.LogError("LanternPiece SetPieceDetialInfo, PlayerBase can not be null.");
        }

        // Same rule as the piece count: holding 100 against a price of 150 shows the plain text
        // and clears isEnough.
        if (nHaveCount >= tempInfo.m_MoneyCount)
            strTipsName = "Lantern_Count_Enough";
        else
        {
            strTipsName = "Lantern_Count";
            isEnough    = false;
        }
        m_LabelMoneyCount.text = SystemTips.GetTipsContent(strTipsName, string.Empty, nHaveCount.ToString(), tempInfo.m_MoneyCount.ToString());

        // Only the first reward entry is shown; the slot stays hidden when the list is empty or
        // its first entry is null.
        m_RewardItem.gameObject.SetActive(false);
        RewardItemElem tempReward = null;
        if (tempInfo.m_ListRewardItem.Count > 0 && tempInfo.m_ListRewardItem[0] != null)
        {
            tempReward = tempInfo.m_ListRewardItem[0];
            m_RewardItem.gameObject.SetActive(true);
            m_RewardItem.InitGlobItem(tempReward.m_nItemID, (uint)tempReward.m_nCount, tempReward.m_nMatune);
        }

        // True only if both the piece check and the currency check passed.
        m_BtnExchange.isEnabled = isEnough;
	}

    /// <summary>
    /// Repeats the piece and currency checks against the stored info and shows an OK box naming
    /// whichever is short. Only when a first reward exists does it show the yes/no box whose yes
    /// leads to DoExchange.
    /// </summary>
    void OnClickExchangeBtn()
	{
        if (m_PieceInfo == null)
		{
            Debug.Log("On Click Exchange Btn Error: m_PieceInfo is null");
            return;
		}

        string strTips     = string.Empty;
        string strName     = string.Empty;
        string strMoneyName = string.Empty;
        uint   nHaveCount  = 0;

        strName = m_PieceInfo.m_PieceName;

        if (m_PieceInfo.m_PieceCount < m_PieceInfo.m_PieceDemanded)
        {
            strTips = SystemTips.GetTipsContent("Lantern_ShortOfPiece", string.Empty, strName);
            TipsBoxMgr.ShowOKTipsBox(strTips);
            return;
		}

        PlayerBase pPlayer = CommonLogicData.MainPlayer;
        if (pPlayer != null && pPlayer.RoleAttr != null)
        {
            // Unlike the detail view, any type other than the three currencies is looked up as an
            // item here, including types below EGT_MAX.
            if (m_PieceInfo.m_MoneyType == (uint)EGoodsType.EGT_MCOIN)
            {
                strMoneyName = SystemTips.GetTipsContent("Goods_Mcoin");
                nHaveCount = pPlayer.RoleAttr.Pt;
            }
            else if (m_PieceInfo.m_MoneyType == (uint)EGoodsType.EGT_MBIND_MCOIN)
            {
                strMoneyName = SystemTips.GetTipsContent("Goods_MbindCoin");
                nHaveCount = pPlayer.RoleAttr.PtBind;
            }
            else if (m_PieceInfo.m_MoneyType == (uint)EGoodsType.EGT_GOLD)
            {
                strMoneyName = SystemTips.GetTipsContent("Goods_Gold");
                nHaveCount = pPlayer.RoleAttr.Money;
            }
            else
            {
				strMoneyName = ItemDataMgr.GetItemName(m_PieceInfo.m_MoneyType);
                nHaveCount = pPlayer.RoleItem.GetAllItemTotalCount(m_PieceInfo.m_MoneyType);
            }
        }
        else
        {
            Debug.LogError("LanternPiece OnClickExchangeBtn, PlayerBase can not be null.");
        }

        // With no player the held amount stays 0, so any nonzero price stops here.
        if (nHaveCount < m_PieceInfo.m_MoneyCount)
        {
            strTips = SystemTips.GetTipsContent("Lantern_ShortOfMoney", string.Empty, strMoneyName);
            TipsBoxMgr.ShowOKTipsBox(strTips);
            return;
		}

        RewardItemElem tempReward = null;

        // With no first reward, no confirmation is shown and nothing is sent.
        if (m_PieceInfo.m_ListRewardItem.Count > 0 && m_PieceInfo.m_ListRewardItem[0] != null)
        {
            tempReward = m_PieceInfo.m_ListRewardItem[0];

			string strRewardName = ItemDataMgr.GetItemNameAndCount(tempReward.m_nItemID, tempReward.m_nCount, tempReward.m_nMatune);

            strTips = SystemTips.GetTipsContent("Lantern_ExchangePiece", string.Empty, m_PieceInfo.m_PieceDemanded.ToString(),
                                                strName, m_PieceInfo.m_MoneyCount.ToString(), strMoneyName, strRewardName);

            TipsBoxMgr.ShowYesNoTipsBox(strTips, DoExchange);
        }
	}

    /// <summary>
    /// Releases the held icon the same way as SetPieceDetialInfo, clears and hides the list's
    /// items, then hides the panel.
    /// </summary>
    void OnClickCloseBtn()
	{
        if (!string.IsNullOrEmpty(m_strCurPieceIconName))
        {
            m_SpritePieceIcon.gameObject.SetActive(false);
            string strIconName = m_strCurPieceIconName;
            m_strCurPieceIconName = string.Empty;
            IconLoader.ReleaseTexture(strIconName, LoadIconFinish);
        }

        m_PieceList.ClearAllItem();
        gameObject.SetActive(false);
	}

    void DoExchange()
	{
        // Sends only the selected piece index; no local counts change here.
        GameMsg_C2S_ExchangePieceReward msgExchange = new GameMsg_C2S_ExchangePieceReward();
        msgExchange.m_RewardIndex = m_nCurPieceIndex;

        NetworkMgr.SendMsg(msgExchange);
	}
}
