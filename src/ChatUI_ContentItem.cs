using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Chat;

/// <summary>
/// One line of a chat panel: the label with its text, the sprites drawn over it (emoticons, VIP
/// badge, title, voice clip), the horn frame of a world line, and the chat line it shows.
/// </summary>
public class ChatUI_ContentItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_ContentLabel = null;

    [SerializeField]
    private UISprite m_VIPSprite = null;

    [SerializeField]
    private GameObject m_VIPParticle = null;

    [SerializeField]
    private UISprite m_HornSprite = null;

    [SerializeField]
    private UISprite m_HornContentSprite = null;
    [SerializeField]
    private UISprite m_HornContent_TL = null;
    [SerializeField]
    private UISprite m_HornContent_BR = null;
    [SerializeField]
    private UISprite m_HornContent_TR = null;
    [SerializeField]
    private UISprite m_HornContent_BL = null;

    [SerializeField]
    private UISprite m_TransfromTitle = null;

    [SerializeField]
    private UISprite m_VoiceBg = null;
    [SerializeField]
    private UISprite m_VoiceSprite = null;
    [SerializeField]
    private Animation m_VocieAnimation = null;

    [SerializeField]
    private DragablePanelItemShow m_DragShow = null;

    /// <summary>
    /// The emoticon sprites the item owns, and how many of them the current line uses.
    /// </summary>
    public List<UISprite> m_ItemSprites = new List<UISprite>();
    public int m_OccupyCount = 0;

    public List<string> m_LineContents = new List<string>();

    public FriendUI_OptionList m_FriendOptionList = null;

    private ChatInfo m_CurChatInfo = null;
    private Camera m_Cam = null;
    private UIPanel m_Panel = null;
    private int m_FontScale = 0;

    private Transform m_PanelTL = null;
    private Transform m_PanelBR = null;

    private string m_VoiceUrl = string.Empty;
    private int m_VoiceTime = 0;

    public ChatInfo CurChatInfo
    {
        get { return m_CurChatInfo; }
    }

    public UILabel ContentLabel
    {
        get { return m_ContentLabel; }
    }

    public UISprite VIPSprite
    {
        get { return m_VIPSprite; }
    }

    public UISprite HornSprite
    {
        get { return m_HornSprite; }
    }

    public UISprite HornContentSprite
    {
        get { return m_HornContentSprite; }
    }

    public UISprite HornContent_TL
    {
        get { return m_HornContent_TL; }
    }

    public UISprite HornContent_BR
    {
        get { return m_HornContent_BR; }
    }

    public UISprite HornContent_TR
    {
        get { return m_HornContent_TR; }
    }

    public UISprite HornContent_BL
    {
        get { return m_HornContent_BL; }
    }

    public UISprite TransfromTitle
    {
        get { return m_TransfromTitle; }
    }

    public UISprite VoiceBg
    {
        get { return m_VoiceBg; }
    }

    public UISprite VoiceSprite
    {
        get { return m_VoiceSprite; }
    }

    public Animation VocieAnimation
    {
        get { return m_VocieAnimation; }
    }

    /// <summary>
    /// The item shows only while it lies between the two docks.
    /// </summary>
    public void InitDragPanelShow(Transform tl, Transform br)
    {
        if (m_DragShow != null)
        {
            m_DragShow.InitItem(tl, br);
        }
    }

    /// <summary>
    /// The corners of the panel's clip area.
    /// </summary>
    public void SetPanelBounds(Transform tl, Transform br)
    {
        m_PanelTL = tl;
        m_PanelBR = br;
    }

    /// <summary>
    /// Takes the chat line and its cut lines; the horn icon shows on world and global lines.
    /// </summary>
    public void InitData(ChatInfo info, List<string> lineContents, int fontScale, Camera cam, UIPanel panel)
    {
        m_CurChatInfo = info;
        m_LineContents = lineContents;
        m_FontScale = fontScale;
        m_Cam = cam;
        m_Panel = panel;

        bool isHorn = info != null && (info.Channel == ChatChannel.Global || info.Channel == ChatChannel.World);
        UIUtils.SetActive(m_HornSprite, isHorn);
        if (m_ContentLabel != null && info != null)
        {
            m_ContentLabel.color = CommonFunc.GetColor((eChatTextColor)info.TxtColor);
        }
    }

    /// <summary>
    /// Hides every sprite drawn over the text, before a new line fills them again.
    /// </summary>
    public void DisableAll()
    {
        for (int i = 0; i < m_ItemSprites.Count; i++)
        {
            if (m_ItemSprites[i] != null)
            {
                m_ItemSprites[i].gameObject.SetActive(false);
            }
        }
        m_OccupyCount = 0;

        UIUtils.SetActive(m_VoiceBg, false);
        m_VoiceUrl = string.Empty;
        m_VoiceTime = 0;
        if (m_VIPParticle != null)
        {
            m_VIPParticle.SetActive(false);
        }
    }

    /// <summary>
    /// A VIP sender's line glows across the width of its text.
    /// </summary>
    public void SetVIPParticle(ushort vipLevel, float contentLength)
    {
        if (m_VIPParticle != null)
        {
            m_VIPParticle.SetActive(vipLevel > 0);
            Vector3 scale = m_VIPParticle.transform.localScale;
            scale.x = contentLength;
            m_VIPParticle.transform.localScale = scale;
        }
    }

    /// <summary>
    /// The voice clip of the line; the clip gets a collider to be clicked when the panel wants it.
    /// </summary>
    public void SetVoiceInfo(string url, int time, bool needCollider)
    {
        m_VoiceUrl = url;
        m_VoiceTime = time;
        if (needCollider && m_VoiceBg != null && m_VoiceBg.GetComponent<BoxCollider>() == null)
        {
            NGUITools.AddWidgetCollider(m_VoiceBg.gameObject);
        }
    }

    /// <summary>
    /// Stops the voice animation.
    /// </summary>
    public void EndVoice()
    {
        if (m_VocieAnimation != null)
        {
            m_VocieAnimation.Stop();
        }
    }
}
