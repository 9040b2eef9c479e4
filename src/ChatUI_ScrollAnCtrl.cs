/*
 * Plays a scrolling announcement banner, one message at a time, across a clipped panel. Each
 * frame, Update checks whether the main player is on stage or one of several full-screen UIs is
 * open. If so, it enables the camera and, when nothing is displaying, takes the first queued admin
 * chat and shows it. Showing a message applies a skin prefab, restarts the background scale tween,
 * fills the label and starts a position tween. That tween's finish callback clears the displaying
 * flag and hides label and background, which lets the next queued message through.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Chat;
using LoveDance.Client.Network;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChatUI_ScrollAnCtrl : MonoBehaviour
{
    #region LableScrollAn
    #region [Field]
    /// <summary>
    /// The main camera.
    /// </summary>
    [SerializeField]
    Camera m_MainCamera = null;

    /// <summary>
    /// The content label.
    /// </summary>
    [SerializeField]
    UILabel m_ContentLabel = null;

    /// <summary>
    /// Scroll speed in local units per second; ReCalculate divides the travel distance by it to get
    /// the tween duration.
    /// </summary>
    [SerializeField]
    float m_Speed = 30.0f;

    [SerializeField]
    TweenPosition m_TweenPosition = null;

    /// <summary>
    /// Start and end scale of the skin sprite's widening tween, before atlas padding is subtracted
    /// in RebuildSkinPos.
    /// </summary>
    [SerializeField]
    Vector3 m_MinScale = new Vector3(136, 76, 1);

    [SerializeField]
    Vector3 m_MaxScale = new Vector3(536, 76, 1);

    [SerializeField]
    float m_ScaleTweenTime = 2.0f;

    /// <summary>
    /// Inspector list of skin configurations, copied into m_RacePrefabDict in Start; null entries
    /// are skipped and a later entry with the same skin replaces an earlier one.
    /// </summary>
    [SerializeField]
    HorseRacePrefab[] m_HorseRacePrefabs = null;

    [SerializeField]
    UIPanel m_Panel = null;

    [SerializeField]
    UISprite m_SpriteSkin = null;

    [SerializeField]
    GameObject m_DefaultBGObj = null;

    [SerializeField]
    Animation m_DefaultBGAnimation = null;
    #endregion

    #region [field]
    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy, so Instance is null before Awake and after
    /// destruction.
    /// </summary>
    static ChatUI_ScrollAnCtrl m_Instance = null;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    public static ChatUI_ScrollAnCtrl Instance
    {
        get { return m_Instance; }
    }

    /// <summary>
    /// The m_ label tran.
    /// </summary>
    Transform m_LabelTran = null;
    /// <summary>
    /// The m_ orglabe l_pos.
    /// </summary>
    Vector3 m_orgLabelPos = Vector3.zero;

    /// <summary>
    /// The m_ displaying.
    /// </summary>
    bool m_Displaying = false;

    /// <summary>
    /// Background of the message being scrolled, hidden when the scroll finishes; only the Default
    /// type sets it.
    /// </summary>
    GameObject m_CurBackground = null;

    ChatInfo m_NewChatInfo = null;
    #endregion

    #endregion

    #region Tools

    /// <summary>
    /// Prefab activated for the previous message, kept so SetSkin can hide it before activating the
    /// next one.
    /// </summary>
    HorseRacePrefab m_PrevHorseRacePrefab = null;
    Dictionary<HorseRaceSkin, HorseRacePrefab> m_RacePrefabDict = new Dictionary<HorseRaceSkin, HorseRacePrefab>();

    /// <summary>
    /// Per-skin configuration: a decoration object created on first use, plus the sprite name and
    /// label outline settings applied while that skin is active.
    /// </summary>
    [Serializable]
    public class HorseRacePrefab
    {
        public HorseRaceSkin m_RaceSkin;

        [SerializeField]
        CreatePrefab m_Prefab = null;
        [SerializeField]
        string m_SpriteSkinName = null;

        /// <summary>
        /// Created on first activation and kept afterwards, only toggled on and off.
        /// </summary>
        GameObject m_Instance = null;
        
        [SerializeField]
        Color m_LabelColor = Color.white;
        [SerializeField]
        UILabel.Effect m_Effect = UILabel.Effect.Outline;
        [SerializeField]
        UnityEngine.Vector2 m_EffectDistance = Vector2.zero;

        /// <summary>
        /// Only activation touches the sprite and label; deactivation leaves them as they were
        /// until the next skin overwrites them.
        /// </summary>
        public void SetActive(bool isActive, UISprite sprite, UILabel contentLabl)
        {
            if (isActive && m_Instance == null)
            {
                CreateInstance();
            }
            UIUtils.SetActive(m_Instance, isActive);
            if (isActive)
            {
                if (sprite != null)
                {
                    sprite.spriteName = m_SpriteSkinName;
                }
                if (contentLabl != null)
                {
                    contentLabl.effectColor = m_LabelColor;
                    contentLabl.effectStyle = m_Effect;
                    contentLabl.effectDistance = m_EffectDistance;
                }
            }
        }

        private void CreateInstance()
        {
            if (m_Prefab != null)
            {
                Transform tran = m_Prefab.CreateItemPrefab<Transform>();
                if (tran != null)
                {
                    // Created hidden, so the SetActive call that follows in the caller decides
                    // visibility.
                    UIUtils.SetActive(tran.gameObject, false);
                    m_Instance = tran.gameObject;
                }
            }
        }
    }
    #endregion

    PlayerBase mainPlayer = null;
    /// <summary>
    /// Caches the first non-null main player and looks it up again on every access while it is
    /// still null.
    /// </summary>
    PlayerBase MainPlayer
    {
        get
        {
            if (mainPlayer == null)
            {
                mainPlayer = CommonLogicData.MainPlayer;
            }
            return mainPlayer;
        }
    }

    private void CreateDict()
    {
        HorseRacePrefab raceprefab = null;
        for (int i = 0, max = m_HorseRacePrefabs.Length; i < max; i++)
        {
            raceprefab = m_HorseRacePrefabs[i];
            if (raceprefab != null)
            {
                m_RacePrefabDict[raceprefab.m_RaceSkin] = raceprefab;
            }
        }
    }

    #region Unity Event
    /// <summary>
    /// Caches the label transform and its starting position, because ReCalculate resets the label
    /// there for every message, and disables the tween so nothing moves before the first message.
    /// </summary>
    private void Awake()
    {
        m_Instance = this;

        GlobalFunc.SetFont(gameObject);

        m_LabelTran = m_ContentLabel.cachedTransform;
        m_orgLabelPos = m_LabelTran.localPosition;
        m_TweenPosition.enabled = false;

        
        // Keeps the banner alive across scene loads so queued admin chats keep being consumed.
        DontDestroyOnLoad(gameObject);
    }
    private void OnDestroy()
    {
        m_Instance = null;
    }
    /// <summary>
    /// Runs after Awake and before the first Update, so the skin dictionary exists before
    /// DisplayScrollAn can use it.
    /// </summary>
    void Start()
    {
        m_DefaultBGObj.SetActive(false);
        m_ContentLabel.gameObject.SetActive(false);

        CreateDict();
	}
    /// <summary>
    /// Toggles the camera's whole GameObject; this is separate from the enabled flag that Update
    /// sets every frame.
    /// </summary>
    public void ShowScorllAn(bool isActive)
    {
        m_MainCamera.gameObject.SetActive(isActive);
    }

    private void Update()
    {
        // Outside these contexts nothing is taken from the queue, so messages wait until a
        // qualifying UI or the stage is shown.
        if (JudgeInFullScreenUI())
        {
            m_MainCamera.enabled = true;

            if (!m_Displaying)
            {
                m_NewChatInfo = ChatData.GetAdminChatFirst();
                if (m_NewChatInfo != null)
                {
                    // Removes index 0 right after reading it so each message is shown once.
                    ChatData.RemoveAdminChat(0);
                    DisplayScrollAn(m_NewChatInfo);
                }
            }
        }
        else
        {
            m_MainCamera.enabled = false;
        }
    }
    #endregion

    #region Curtain Border

    /// <summary>
    /// Skin, sprite position and label visibility are applied for every type, but text, scrolling
    /// and m_Displaying only for Default. For other types m_Displaying stays false, because SetSkin
    /// cleared it, so Update takes the next message on the following frame.
    /// </summary>
    void DisplayScrollAn(ChatInfo info)
    {
        ScrollAnType chatType = (ScrollAnType)info.ExtraType;
        SetSkin(info.m_SkinType);
        RebuildSkinPos();

        if (chatType == ScrollAnType.Default)
        {
            // Builds "sender + colon + text" with newlines removed so the banner stays on one
            // line.
            string name = info.SendRoleName + SystemTips.GetTipsContent("All_Colon") + info.Txt.Replace("\n", string.Empty);
            // This is empty only when the sender, the colon tip and the text are all empty.
            if (string.IsNullOrEmpty(name))
            {
                name = SystemTips.GetTipsContent("All_SysAnNoContent");
            }

            m_ContentLabel.gameObject.SetActive(true);
            Color color = CommonFunc.GetColor((eChatTextColor)info.TxtColor);
            m_ContentLabel.color = color;
            m_ContentLabel.text = name;
            ReCalculate(name);

            m_Displaying = true;

            m_CurBackground = GetCurrentBG(chatType);
        }

        // The Rocket skin sprite is shifted 16 units down; every other skin is centred.
        if (info.m_SkinType == HorseRaceSkin.Rocket)
        {
            UIUtils.SetLocalPersition(m_SpriteSkin.gameObject, new Vector3(0, -16, 0));
        }
        else
        {
            UIUtils.SetLocalPersition(m_SpriteSkin.gameObject, new Vector3(0, 0, 0));
        }

        m_ContentLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Recomputes the skin sprite's size so the atlas padding is excluded. Padding values are
    /// fractions of the outer size: with an outer width of 100 and paddingLeft plus paddingRight of
    /// 0.1, clipPadding.x is 10, so the tween runs from 126 to 526 in x.
    /// </summary>
    void RebuildSkinPos()
    {
        if (m_SpriteSkin == null)
        {
            return;
        }

        UIAtlas.Sprite spriteAtlas = m_SpriteSkin.GetAtlasSprite();
        if (spriteAtlas == null)
        {
            return;
        }

        Vector3 spriteSize = new Vector3(spriteAtlas.outer.width, spriteAtlas.outer.height);
        Vector3 clipPadding = Vector3.Scale(new Vector3(spriteAtlas.paddingLeft + spriteAtlas.paddingRight, spriteAtlas.paddingBottom + spriteAtlas.paddingTop), spriteSize);

        m_SpriteSkin.cachedTransform.localScale = m_MinScale - clipPadding;
        // Offsets the sprite by its left padding and half the bottom-minus-top padding, converted
        // to units by the sprite size.
        m_SpriteSkin.cachedTransform.localPosition = Vector3.Scale(new Vector3(spriteAtlas.paddingLeft, (spriteAtlas.paddingBottom - spriteAtlas.paddingTop) / 2), spriteSize);

        // Restarts for each message, so the banner widens from the minimum to the maximum scale
        // every time.
        TweenScale.Begin(m_SpriteSkin.gameObject, m_ScaleTweenTime, m_MaxScale - clipPadding);
    }

    /// <summary>
    /// Clears m_Displaying, hides the previous prefab and activates the one for this skin. For an
    /// unknown skin no prefab becomes active, and the sprite and label keep the previous skin's
    /// look. The default background is turned on in every case.
    /// </summary>
    void SetSkin(HorseRaceSkin skin)
    {
        m_Displaying = false;
        if (m_PrevHorseRacePrefab != null)
        {
            m_PrevHorseRacePrefab.SetActive(false, m_SpriteSkin, m_ContentLabel);
        }

        HorseRacePrefab raceprefab = null;
        if (m_RacePrefabDict.TryGetValue(skin, out raceprefab) && raceprefab != null)
        {
            raceprefab.SetActive(true, m_SpriteSkin, m_ContentLabel);
            m_PrevHorseRacePrefab = raceprefab;
        }

        if (m_DefaultBGObj != null)
        {
            m_DefaultBGObj.SetActive(true);
        }
    }

    /// <summary>
    /// With no main player this returns false. On stage it returns true; in any other style it
    /// returns true only while one of the five listed UIs is showing.
    /// </summary>
    bool JudgeInFullScreenUI()
    {
        if (MainPlayer != null)
        {
            if (MainPlayer.CurrentStyle != PlayerStyleType.Stage)
            {
                return UIMgr.IsUIShowing(UIFlag.ui_lobby) || UIMgr.IsUIShowing(UIFlag.ui_room) || UIMgr.IsUIShowing(UIFlag.ui_world) || UIMgr.IsUIShowing(UIFlag.ui_mall) || UIMgr.IsUIShowing(UIFlag.ui_itembag);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moves the label left from its original position by its printed width plus the panel clip
    /// width, so the text starts at the right edge and fully leaves. For example, a width of 200 at
    /// scale 1 with a clip width of 400 gives a distance of 600, which at speed 30 takes 20
    /// seconds.
    /// </summary>
    private void ReCalculate(string txt)
    {
        m_LabelTran.localPosition = m_orgLabelPos;
        float len = m_ContentLabel.font.CalculatePrintedSize(txt, m_ContentLabel.supportEncoding, m_ContentLabel.symbolStyle).x * m_LabelTran.localScale.x;
        Vector3 tweenpos = m_orgLabelPos - Vector3.right * (len + m_Panel.clipRange.z);
        float duration = (len + m_Panel.clipRange.z) / m_Speed;
        // The finish callback is wired by name, so OnFinishTweenPosEvent must keep that exact name
        // for displays to end.
        m_TweenPosition = TweenPosition.Begin(m_ContentLabel.gameObject, duration, tweenpos);
        m_TweenPosition.from = m_orgLabelPos;
        m_TweenPosition.eventReceiver = gameObject;
        m_TweenPosition.callWhenFinished = "OnFinishTweenPosEvent";
    }

    /// <summary>
    /// Only the Default type has a background; Admin, Player and unknown types get none.
    /// </summary>
    private GameObject GetCurrentBG(ScrollAnType nType)
    {
        switch (nType)
        {
            case ScrollAnType.Default:
                {
                    return m_DefaultBGObj;
                }
            case ScrollAnType.Admin:
                {
                    return null;
                }
            case ScrollAnType.Player:
                {
                    return null;
                }
            default:
                return null;
        }
    }

    /// <summary>
    /// Ends the current display; Update then takes the next queued message on a later frame.
    /// </summary>
    private void OnFinishTweenPosEvent()
    {
        m_Displaying = false;
        if (m_CurBackground != null)
        {
            m_CurBackground.SetActive(false);
        }
        m_ContentLabel.gameObject.SetActive(false);
    }
    #endregion
}
