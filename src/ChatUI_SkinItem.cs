/*
 * Renders one chat skin entry in an overlapped grid. The grid passes in the skin data and the
 * picker controller, and RefreshItem uses them to draw the entry. It gets the selection and
 * current-skin state from the controller and the lock state from ChatData. Its frame visuals come
 * from the effect info keyed by the skin key. With no effect name, the label is plain and all
 * frame sprites are hidden. Otherwise the label gets outline colours, and a centre sprite plus
 * four corner sprites are named from the effect. Clicking a locked skin shows its unlock tip;
 * clicking any other skin tells the controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Chat;
using LoveDance.Client.Data;

public class ChatUI_SkinItem : OverlappedItemBase
{
    #region Item

    /// <summary>
    /// 字体
    /// </summary>
    [SerializeField]
    UILabel m_LblName = null;

    /// <summary>
    /// 皮肤形象边框
    /// </summary>
    [SerializeField]
    UISprite m_SprSkin = null;

    [SerializeField]
    UISprite m_SprSkinTR = null;
    [SerializeField]
    UISprite m_SprSkinBL = null;
    [SerializeField]
    UISprite m_SprSkinBR = null;
    [SerializeField]
    UISprite m_SprSkinTL = null;

    /// <summary>
    /// 无皮肤
    /// </summary>
    [SerializeField]
    UISprite m_SprSkinNone = null;

    /// <summary>
    /// 选中组件
    /// </summary>
    [SerializeField]
    GameObject m_GoChoosed = null;

    /// <summary>
    /// 未选中组件
    /// </summary>
    [SerializeField]
    GameObject m_GoUnChoosed = null;

    /// <summary>
    /// 当前皮肤组件
    /// </summary>
    [SerializeField]
    GameObject m_GoCur = null;

    /// <summary>
    /// 锁组件
    /// </summary>
    [SerializeField]
    GameObject m_GoLocked = null;

    [SerializeField]
    UIOverlappedContents m_OverlappedContent = null;

    #endregion

    List<string> m_Effect = null;
    LoveDance.Client.Data.Chat.CChatSkinInfo m_SkinInfo = null;

    /// <summary>
    /// 特效实例列表
    /// </summary>
    List<UnityEngine.Object> m_EffectInstanceList = null;

    /// <summary>
    /// 皮肤控制类
    /// </summary>
    ChatUI_SkinCtrl m_Ctrl = null;

    /// <summary>
    /// Item初始化
    /// </summary>
    /// <param name="data">item数据</param>
    public override void InitItem(object data)
    {
        // Data of any other type yields null, and RefreshItem then changes nothing.
        m_SkinInfo = data as LoveDance.Client.Data.Chat.CChatSkinInfo;
        RefreshItem();
    }

    /// <summary>
    /// Item刷新
    /// </summary>
    public override void RefreshItem()
    { 
        if (m_SkinInfo != null)
        {
            RefreshState(m_SkinInfo.Key);

            if (m_LblName != null)
            {
                m_LblName.text = m_SkinInfo.Name;
            }

            string skinEffect = null;
            // The skin key is narrowed to a byte because the effect lookup takes the type as a
            // byte.
            LoveDance.Client.Data.GeneEffect.ChatHornInfo chatSkinData = StaticData.EffectInfoMgr.GetChatHornInfoByType((byte)m_SkinInfo.Key);
            if (chatSkinData != null)
            {
                skinEffect = chatSkinData.m_HornContentEffect;
            }
            // An effect entry without a name counts the same as no entry, so the skin is drawn as
            // plain text.
            if (string.IsNullOrEmpty(skinEffect))
            {
                if (m_LblName != null)
                {
                    m_LblName.effectStyle = UILabel.Effect.None;
                    // Plain skins get a fixed label colour with no outline.
                    m_LblName.color = new Color32(88, 199, 255, 255);
                }

                UIUtils.SetActive(m_SprSkin, false);
                UIUtils.SetActive(m_SprSkinTR, false);
                UIUtils.SetActive(m_SprSkinBL, false);
                UIUtils.SetActive(m_SprSkinBR, false);
                UIUtils.SetActive(m_SprSkinTL, false);
                UIUtils.SetActive(m_SprSkinNone, false);
            }
            else
            {
                if (m_LblName != null)
                {
                    m_LblName.effectStyle = UILabel.Effect.Outline;
                    m_LblName.effectColor = StaticData.ChatDataMgr.GetColorById(m_SkinInfo.EffectColorId, new Color32(0, 5, 217, 255));
                    m_LblName.color = StaticData.ChatDataMgr.GetColorById(m_SkinInfo.ColorId, Color.white);
                }

                if (m_SprSkin != null)
                {
                    m_SprSkin.spriteName = skinEffect;
                    m_SprSkin.gameObject.SetActive(true);
                }
                if (m_SprSkinTR != null)
                {
                    // Corner sprite names add a suffix to the effect name: "_1" bottom-left, "_2"
                    // top-right, "_3" top-left, "_4" bottom-right; effect "X" gives "X_2" for the
                    // top-right corner.
                    m_SprSkinTR.spriteName = skinEffect + "_2";
                    SetSpriteScale(m_SprSkinTR);
                }
                if (m_SprSkinBL != null)
                {
                    m_SprSkinBL.spriteName = skinEffect + "_1";
                    SetSpriteScale(m_SprSkinBL);
                }
                if (m_SprSkinTL != null)
                {
                    m_SprSkinTL.spriteName = skinEffect + "_3";
                    SetSpriteScale(m_SprSkinTL);
                }
                if (m_SprSkinBR != null)
                {
                    m_SprSkinBR.spriteName = skinEffect + "_4";
                    SetSpriteScale(m_SprSkinBR);
                }

                // The "no skin" marker is hidden in both branches.
                UIUtils.SetActive(m_SprSkinNone, false);
            }
        }
    }

    /// <summary>
    /// Shows a sprite only when its atlas has an entry for its name and sizes it from the atlas; a
    /// skin without a given corner simply has that corner hidden.
    /// </summary>
    private void SetSpriteScale(UISprite spr)
    {
        if (spr != null)
        {
            UIAtlas.Sprite spriteAtlas = spr.atlas.GetSprite(spr.spriteName);

            if (spriteAtlas != null)
            {
                UIUtils.SetActive(spr, true);
                spr.cachedTransform.localScale = GlobalFunc.SpriteScale(spr.atlas, spr.spriteName);
            }
            else
            {
                UIUtils.SetActive(spr, false);
            }
        }
    }

    private void RefreshState(short id)
    {
        bool isCurSkin = false;
        bool isChoosed = false;
        // Without a controller both flags stay false, so the item draws as neither current nor
        // chosen.
        if (m_Ctrl != null)
        {
            isCurSkin = m_Ctrl.IsCur(id);
            isChoosed = m_Ctrl.IsChoose(id);
        }
        if (m_GoLocked != null)
        {
            m_GoLocked.SetActive(ChatData.IsLockSkin(id));
        }
        
        if (m_GoCur != null)
        {
            m_GoCur.SetActive(isCurSkin);
        }

        if (m_GoChoosed != null)
        {
            m_GoChoosed.SetActive(isChoosed);
        }

        if (m_GoUnChoosed != null)
        {
            m_GoUnChoosed.SetActive(!isChoosed);
        }
    }

    /// <summary>
    /// 析构
    /// </summary>
    public override void DestroyItem()
    {
        m_Effect = null;
    }

    /// <summary>
    /// The controller arrives from the grid, which received the picker itself in ShowSkin; IsCur,
    /// IsChoose and click handling all depend on it.
    /// </summary>
    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
        m_Ctrl = ctrl as ChatUI_SkinCtrl;
    }

    public override void SetOverlappedContent(UIOverlappedGrid grid)
    {
        base.SetOverlappedContent(grid);

        if (m_OverlappedContent != null)
        {
            m_OverlappedContent.Grid = grid;
        }
    }

    /// <summary>
    /// A missing skin is logged and ignored.
    /// </summary>
    void OnClick()
    {
        if (m_SkinInfo == null) 
        {
            UnityEngine.Debug.LogError("ChatUI_SkinItem.OnClick m_SkinInfo can not be null");
            return;
        }

        if (ChatData.IsLockSkin(m_SkinInfo.Key))
        {
            // The unlock tip is looked up as "Chat_Lock_" plus the unlock type, with the skin's
            // unlock text passed as an argument.
            LoveDance.Client.Logic.Tips.TipsBoxMgr.ShowOKTipsBox(LoveDance.Client.Data.Tips.SystemTips.GetTipsContent("Chat_Lock_" + m_SkinInfo.UnlockType, m_SkinInfo.UnlockTips));
        }
        else
        {
            // Selecting only marks the choice; the change is sent when the picker's confirm
            // handler runs.
            m_Ctrl.OnChooseSkin(m_SkinInfo.Key);
        }
    }
}
