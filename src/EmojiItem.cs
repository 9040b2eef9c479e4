/*
 * One cell in the big-emoji grid: it loads the emoji's icon atlas, shows a cooldown overlay, and
 * sends a head-emoji request to the server when clicked. InitItem stores the CBigEmojiInfo and
 * calls RefreshItem. RefreshItem first releases any atlas held before, then either uses an atlas
 * that is already loaded or starts an asynchronous load that finishes in SetSpriteValue.
 * m_AtlasName records the atlas currently held, so FreeAtlas releases it once and clears it. The
 * cooldown fill and visibility are driven from outside through SetArgus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Data.BigEmoji;
using LoveDance.Client.Data;
using LoveDance.Client.Network;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Network.Chat;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;


public class EmojiItem : OverlappedItemBase
{
    [SerializeField]
    private UISprite m_Icon;
    [SerializeField]
    private UISprite m_CoolDown;
    [SerializeField]
    private BoxCollider m_BoxCollider;

    private CBigEmojiInfo m_EmojiInfo;
    private CoroutineHelper m_LoadAtlasCor;
    private string m_AtlasName;
    #region
    /// <summary>
    /// Created on first access, binding LoadAtlas to MainCoroutine.mainCoroutine; FreeAtlas calls
    /// it on every refresh, so the first FreeAtlas call also creates it.
    /// </summary>
    private CoroutineHelper LoadAtalasCor
    {
        get
        {
            if (m_LoadAtlasCor == null)
            {
                m_LoadAtlasCor = new CoroutineHelper(MainCoroutine.mainCoroutine, LoadAtlas);
            }
            return m_LoadAtlasCor;
        }
    }

    #endregion
    public override void InitItem(object data)
    {
        m_EmojiInfo = data as CBigEmojiInfo;
        UIUtils.SetActive(m_CoolDown, false);
        RefreshItem();
    }

    public override void RefreshItem()
    {
        // Stops any pending load and releases the previous atlas before the new name is looked up,
        // because m_AtlasName is overwritten below.
        FreeAtlas();
        if (m_EmojiInfo != null && m_Icon != null)
        {
            m_AtlasName = BigEmojiDataMgr.GetEmojiAtlasName(m_EmojiInfo.AtlasID);
            if (m_AtlasName != null)
            {
                UIAtlas atalas = UIAtlasLoader.GetUIAtlas(m_AtlasName) as UIAtlas;
                if (atalas != null)
                {
                    SetSpriteValue(atalas);
                }
                else
                {
                    // The atlas is not in memory yet: LoadAtlas loads it by m_AtlasName and
                    // applies the sprite when done.
                    LoadAtalasCor.StartCoroutine(false);
                }
            }
            else
            {
                Debug.LogError("can not find a atlas which AtalasID is " + m_EmojiInfo.AtlasID);
            }
        }
    }

    public override void DestroyItem()
    {
        if (m_Icon != null)
        {
            m_Icon.atlas = null;
        }
        FreeAtlas();
    }

    public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
    {
    }

    public void OnClickEmoji()
    {
        // While the cooldown overlay is visible, a click only shows a tip and no message is sent.
        if (m_CoolDown != null && m_CoolDown.gameObject.activeSelf)
        {
            TipsBoxControl.ShowOKTipsBox(SystemTips.GetTipsContent("Room_EmojiLoading"));
            return;
        }
        if (m_EmojiInfo != null)
        {
            GameMsg_C2S_SendHeadEmoji msg = new GameMsg_C2S_SendHeadEmoji()
            {
                m_EmojiId = m_EmojiInfo.ID,
                m_EmojiType = m_EmojiInfo.Type
            };
            NetworkMgr.SendMsg(msg);
            // EmojiList starts the cooldown only when the server's MSG_S2C_SendHeadEmoji reply
            // carries no error.
            MsgWaitMgr.StartWaiting((GameMsgType)ChatMsgType.MSG_C2S_SendHeadEmoji);
        }
    }
    
    /// <summary>
    /// fillAmount falls from 1 toward 0 as EmojiList's cooldown runs; when Cooldowning is false the
    /// overlay is hidden.
    /// </summary>
    public void SetArgus(float fillAmount, bool Cooldowning)
    {
        if (m_CoolDown != null)
        {
            m_CoolDown.fillAmount = fillAmount;
        }
        UIUtils.SetActive(m_CoolDown, Cooldowning);
    }
    #region private
    private IEnumerator LoadAtlas()
    {
        IEnumerator itor = UIAtlasLoader.LoadUIAtlasAsync(m_AtlasName);
        // Advances the loader's enumerator once per frame until it finishes, then fetches the
        // loaded atlas by name.
        while (itor.MoveNext())
        {
            yield return null;
        }
        UIAtlas atalas = UIAtlasLoader.GetUIAtlas(m_AtlasName) as UIAtlas;
        SetSpriteValue(atalas);     
    }

    private void FreeAtlas()
    {
        // Stopping first keeps an unfinished load from applying an atlas after its name has been
        // released.
        LoadAtalasCor.StopCoroutine();
        if (!string.IsNullOrEmpty(m_AtlasName))
        {
            UIAtlasLoader.ReleaseUIAtlas(m_AtlasName);
            m_AtlasName = null;
        }
    }

    private void SetSpriteValue(UIAtlas atalas)
    {
        if (m_Icon != null && atalas != null)
        {
            m_Icon.atlas = atalas;
            m_Icon.spriteName = m_EmojiInfo.SpriteName;
            m_Icon.MakePixelPerfect();
            if (m_CoolDown != null)
            {
                m_CoolDown.cachedTransform.localScale = m_Icon.cachedTransform.localScale;
            }
            if (m_BoxCollider != null)
            {
                // The click area is the icon's scale plus 5 in x and y; for example, a 64x64 scale
                // gives a 69x69 collider.
                m_BoxCollider.size = m_Icon.cachedTransform.localScale + new Vector3(5, 5, 0);
            }
        }
        else
        {
            Debug.LogError("Atlas : " + m_AtlasName + " not exist");
        }
    }
    #endregion
}
