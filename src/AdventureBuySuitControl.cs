/*
 * Window offering two buyable suits, normal and senior, for the adventure activity. Each show or
 * refresh rebuilds its content from AdventureActivityData.AdventureActivityInfo: the bonus levels
 * and their currency value, both prices, the horn skin preview and a head-border icon. It then
 * lays out the panels for the suit the player already owns. A buy click opens a yes/no tip box;
 * confirming sends the buy request with the suit type and starts waiting for the reply. The reply
 * handler, registered in Start, updates adventure level, bonus points and suit type and re-lays
 * the panels, or shows an error tip.
 */
using UnityEngine;
using System.Collections.Generic;

using LoveDance.Client.Common;

using LoveDance.Client.Network;
using LoveDance.Client.Network.Adventure;

using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Logic.Adventure;

using LoveDance.Client.Data.Chat;
using LoveDance.Client.Data;
using LoveDance.Client.Data.GeneEffect;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Loader;

public class AdventureBuySuitControl : UIWnd
{
    [SerializeField]
    private UILabel m_Tips;

    [SerializeField]
    private GameObject m_NormalPanel;
    [SerializeField]
    private GameObject m_SeniorPanel;

    [SerializeField]
    private GameObject m_RoleImage;

    [SerializeField]
    private UILabel m_LevelLbl;
    [SerializeField]
    private UILabel m_AddLevelLbl;
    [SerializeField]
    private UILabel m_ValueLbl;

    [SerializeField]
    private UISprite m_BaseMoneyTypeSprite;
    [SerializeField]
    private UILabel m_BaseMoneyCostLbl;
    [SerializeField]
    private UISprite m_HighMoneyTypeSprite;
    [SerializeField]
    private UILabel m_HighMoneyCostLbl;

    [SerializeField]
    private UIImageButton m_NormalBuyBtn;
    [SerializeField]
    private UIImageButton m_SeniorBuyBtn;
    [SerializeField]
    private UILabel m_NormalBuyLbl;
    [SerializeField]
    private UILabel m_SeniorBuyLbl;

    [SerializeField]
    private UISprite m_HornSprite;
    [SerializeField]
    private UILabel m_HornName;
    [SerializeField]
    private UITexture m_HeadTex;

    /// <summary>
    /// Snapshot taken in RefreshInfo; the purchase prompts read prices from it, so they show the
    /// values from the last show or refresh.
    /// </summary>
    private AdventureActivityInfo m_ActivityInfo;

    public override UIFlag UIID
    {
        get
        {
            return UIFlag.ui_adventuresuit;
        }
    }

    private void Start()
    {
        // Registered in Start rather than OnShowWnd, so registration happens once for the
        // component, not on each show.
        NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Adventure_RequestBuySuitRes, OnBuySuitRes);
    }

    public override void OnShowWnd(WndData wndData)
    {
        base.OnShowWnd(wndData);
        Init();
    }

    public override void OnRefreshWnd()
    {
        // Content is rebuilt before the base refresh, the opposite order from OnShowWnd.
        Init();
        base.OnRefreshWnd();
    }

    public override void OnHideWnd()
    {
        base.OnHideWnd();
    }

    private void Init()
    {
        RefreshInfo();
    }

    private void RefreshInfo()
    {
        m_ActivityInfo = AdventureActivityData.AdventureActivityInfo;
        // The level label shows the raw bonus level count, while the next label shows it through
        // the formatted tip.
        UIUtils.LabelShow<int>(m_LevelLbl, m_ActivityInfo.m_nHighAddLevel);
        UIUtils.LabelShow(m_AddLevelLbl, SystemTips.GetTipsContent("AdventureAddLevel", m_ActivityInfo.m_nHighAddLevel));

        // Reward info id 1 supplies the per-level cost, so the value is bonus levels times that
        // cost; for example, 5 levels at 200 gives "1000" followed by the currency name.
        AdventureRewardInfo rewardInfo = AdventureRewardData.GetAdventureRewardInfo(1);
        string value = (m_ActivityInfo.m_nHighAddLevel * rewardInfo.m_nLevelUpMoneyCost).ToString();
        // The currency name is a tip keyed by "Money_Type_" plus the money type's byte value.
        string typeStr = SystemTips.GetTipsContent("Money_Type_" + (byte)rewardInfo.m_nLevelUpMoneyType);
        string info = SystemTips.GetTipsContent("AdventureValue", value + typeStr);
        UIUtils.LabelShow(m_ValueLbl, info);

        UIUtils.SpriteShow(m_BaseMoneyTypeSprite, CommonFunc.GetMallCoinSpriteName(m_ActivityInfo.m_nBaseMoneyType));
        UIUtils.LabelShow<int>(m_BaseMoneyCostLbl, m_ActivityInfo.m_nBaseMoneyCost);
        UIUtils.SpriteShow(m_HighMoneyTypeSprite, CommonFunc.GetMallCoinSpriteName(m_ActivityInfo.m_nHighMoneyType));
        UIUtils.LabelShow<int>(m_HighMoneyCostLbl, m_ActivityInfo.m_nHighMoneyCost);

        // The horn skin id is cast to byte for both the skin lookup and the horn-effect lookup.
        CChatSkinInfo skinInfo = StaticData.ChatDataMgr.GetSkinInfoById((byte)m_ActivityInfo.m_nHighSkinID);
        UIUtils.LabelShow(m_HornName, skinInfo.Name);
        string hornSpriteName = null;
        ChatHornInfo hornInfo = StaticData.EffectInfoMgr.GetChatHornInfoByType((byte)m_ActivityInfo.m_nHighSkinID);
        if (hornInfo != null)
            hornSpriteName = hornInfo.m_HornContentEffect;
        // Without a horn effect sprite, the name is drawn in a fixed light blue with no outline
        // and the sprite is hidden; otherwise it gets an outline colored from the skin's color
        // ids.
        if (string.IsNullOrEmpty(hornSpriteName))
        {
            m_HornName.effectStyle = UILabel.Effect.None;
            m_HornName.color = new Color32(0x58, 0xC7, 0xFF, 0xFF);
            UIUtils.SetActive(m_HornSprite, false);
        }
        else
        {
            m_HornName.effectStyle = UILabel.Effect.Outline;
            // The dark blue and white colors passed here are defaults for GetColorById.
            m_HornName.effectColor = StaticData.ChatDataMgr.GetColorById(skinInfo.EffectColorId, new Color32(0x00, 0x05, 0xD9, 0xFF));
            m_HornName.color = StaticData.ChatDataMgr.GetColorById(skinInfo.ColorId, Color.white);

            UIUtils.SetActive(m_HornSprite, true);
            m_HornSprite.spriteName = hornSpriteName;
        }

        // When no reward is a head border, no load starts and m_HeadTex keeps its current texture.
        string icon = GetHeadBoardIcon(m_ActivityInfo.m_highItemList);
        if (!string.IsNullOrEmpty(icon))
        {
            // The load is asynchronous; LoadIconFinish applies the texture when it arrives.
            IconLoader.LoadTextureAsync(icon, LoadIconFinish);
        }

        // The layout follows the suit type stored for the player in AdventureData.
        RefreshPanel(AdventureData.m_PlayerInfo.m_nSuitType);
    }

    private void LoadIconFinish(string name)
    {
        Texture tex = IconLoader.GetTexture(name);
        // Nothing is changed if the texture is not available by name.
        if (tex != null)
        {
            UIUtils.SetTextureMainTexture(m_HeadTex, tex);
            UIUtils.SetLocalScale(m_HeadTex.transform, new Vector3(50f, 50f));
        }
    }

    private string GetHeadBoardIcon(List<RewardItemElem> list)
    {
        string iconName = null;
        // Scans every reward item, so the last head-border item wins; an empty list or no match
        // gives null.
        for (int i = 0; i < list.Count; i++)
        {
            CItemInfo item = ItemDataMgr.GetByID(list[i].m_nItemID);
            if (item != null && HeadBorderMgr.IsHeadBorder(item.m_strIcon))
            {
                iconName = item.m_strIcon;
            }
        }
        return iconName;
    }

    private void OnClickBuyNormalSuit()
    {
        string type = SystemTips.GetTipsContent("Money_Type_" + (byte)m_ActivityInfo.m_nBaseMoneyType);
        string value = m_ActivityInfo.m_nBaseMoneyCost.ToString();

        // SuitType.Normal is the argument RequestBuySuit receives if the player confirms.
        TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Adventure_ConfirmBuyNormalSuit", type, value), RequestBuySuit, SuitType.Normal);
    }

    private void OnClickBuySeniorSuit()
    {
        string type = SystemTips.GetTipsContent("Money_Type_" + (byte)m_ActivityInfo.m_nHighMoneyType);
        int value = m_ActivityInfo.m_nHighMoneyCost;

        int addLevel = m_ActivityInfo.m_nHighAddLevel;
        int maxLevel = AdventureData.MaxLevel;

        // The senior prompt also shows the bonus levels and the adventure max level.
        TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("Adventure_ConfirmBuySeniorSuit", type, value, addLevel, maxLevel), RequestBuySuit, SuitType.Senior);
    }

    private void RequestBuySuit(object type)
    {
        // The suit type arrives boxed as object from the tip box and is cast back here.
        NetworkMgr.SendMsg(new GameMsg_C2S_Adventure_RequestBuySuit { m_nSuitType = (SuitType)((int)type) });

        // Starts the waiting state keyed on the response message type this window registered in
        // Start.
        MsgWaitMgr.StartWaiting(GameMsgType.MSG_S2C_Adventure_RequestBuySuitRes);
    }

    private void OnBuySuitRes(GameMsgBase msg)
    {
        GameMsg_S2C_Adventure_RequestBuySuitRes buySuitRes = msg as GameMsg_S2C_Adventure_RequestBuySuitRes;
        // Messages of any other type are ignored.
        if (buySuitRes != null)
        {
            // Error code 0 means success; any other code shows the tip keyed
            // "EAdventureBuySuitError_" plus the code.
            if (buySuitRes.m_nError == 0)
            {
                AdventureData.RefreshLevelAndPoint(buySuitRes.m_nLevel, buySuitRes.m_nBonusPoint);
                // RefreshPanel uses only its argument, so storing the suit type afterwards does
                // not change the layout.
                RefreshPanel(buySuitRes.m_nSuitType);

                AdventureData.m_PlayerInfo.m_nSuitType = buySuitRes.m_nSuitType;
                // The hint label is hidden once a suit is bought.
                UIUtils.SetActive(m_Tips, false);
            }
            else
            {
                TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("EAdventureBuySuitError_" + buySuitRes.m_nError));
            }
        }
    }

    private void RefreshPanel(SuitType type)
    {
        // None shows both panels at x = ±250 with the role image centered and both buttons enabled
        // ("购买", buy). Normal or Senior disables that suit's button, labels it "已购买" (purchased),
        // hides the other panel and moves the role image to the opposite side at x = ±150.
        switch (type)
        {
            // Role image at z -4 and panels at z -7 keep the same depth order in every case.
            case SuitType.None:
                //对战图片
                UIUtils.SetLocalPersition(m_RoleImage, new Vector3(0, 0, -4));
                UIUtils.SetLocalPersition(m_NormalPanel, new Vector3(-250, 0, -7));
                UIUtils.SetLocalPersition(m_SeniorPanel, new Vector3(250, 0, -7));
                UIUtils.SetActive(m_NormalPanel, true);
                UIUtils.SetActive(m_SeniorPanel, true);
                UIUtils.SetButtonEnable(m_NormalBuyBtn ,true);
                UIUtils.LabelShow(m_NormalBuyLbl, "购买");
                UIUtils.SetButtonEnable(m_SeniorBuyBtn, true);
                UIUtils.LabelShow(m_SeniorBuyLbl, "购买");
                break;
            case SuitType.Normal:
                UIUtils.SetLocalPersition(m_RoleImage, new Vector3(150, 0, -4));
                UIUtils.SetLocalPersition(m_NormalPanel, new Vector3(-150, 0, -7));
                UIUtils.SetButtonEnable(m_NormalBuyBtn, false);
                UIUtils.LabelShow(m_NormalBuyLbl, "已购买");
                UIUtils.SetActive(m_SeniorPanel, false);
                break;
            case SuitType.Senior:
                UIUtils.SetLocalPersition(m_RoleImage, new Vector3(-150, 0, -4));
                UIUtils.SetLocalPersition(m_SeniorPanel, new Vector3(150, 0, -7));
                UIUtils.SetButtonEnable(m_SeniorBuyBtn, false);
                UIUtils.LabelShow(m_SeniorBuyLbl, "已购买");
                UIUtils.SetActive(m_NormalPanel, false);
                break;
            default:
                // Any other suit type leaves the layout as it was.
                break;
        }
    }

    private void OnClickCloseBtn()
    {
        // Closes this window through UIMgr.
        UIMgr.CloseUI(this);
    }
}
