/*
 * Lays out a vertical list of chat messages with NGUI, drawing text alongside emoticon sprites, a
 * VIP badge, a voice bubble, a title effect and a horn-skin frame. Each public Refresh method
 * calls RefreshList with its own width, spacing and font scale. RefreshList first returns every
 * item to the pool. For each message, ParseText wraps the text and records where each inline token
 * lands, and the Add methods place widgets at those spots. Last, HandleUsedItems stacks the items
 * and HandleUnusedItems hides the rest. ParseText leaves its widest-line result in
 * m_ContentLength, which the horn and VIP steps read afterwards for the same message.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Chat;
using LoveDance.Client.Data.GeneEffect;
using LoveDance.Client.Data.Title;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Chat;
using LoveDance.Client.Logic.VIP;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class ChatUI_ScreenList : MonoBehaviour
{
    /// <summary>
    /// Only BigWindow changes behaviour in the shown code: it hands friendOptionList to each item.
    /// </summary>
    private enum ChatPanelType : byte
    {
        BigWindow,
        HornWindow,
        SmallWindow,
        MyDanceGroup
    }

    /// <summary>
    /// When true, each item gets a BoxCollider sized to its text lines, and voice items get the
    /// same flag.
    /// </summary>
    [SerializeField]
    private bool m_NeedItemCollider = true;

    [SerializeField]
    private GameObject chatItemPrefab;

    [SerializeField]
    private FriendUI_OptionList friendOptionList;

    [SerializeField]
    private ChatPanelType chatPanelType;

    /// <summary>
    /// Picks the stacking direction in HandleUsedItems: Up places items at positive y, Down at
    /// negative y, and any other value leaves positions untouched.
    /// </summary>
    [SerializeField]
    private ChatType m_ChatType;

    [SerializeField]
    private UIPanel m_Panel;

    /// <summary>
    /// TL and BR are passed to every item through InitDragPanelShow, both when pooling in Awake and
    /// again after each layout.
    /// </summary>
    [SerializeField]
    private Transform TL;

    [SerializeField]
    private Transform BR;

    /// <summary>
    /// These two markers are moved to the corners of the panel's clip area by RefreshPanelBoundsPos
    /// and are given to each pooled item as its panel bounds.
    /// </summary>
    [SerializeField]
    private Transform m_TransPanelTL;

    [SerializeField]
    private Transform m_TransPanelBR;

    /// <summary>
    /// Used only in ParseText, to measure title icons whose resource comes from an atlas.
    /// </summary>
    [SerializeField]
    private UIAtlas m_HornAtlas;

    /// <summary>
    /// Filled lazily from the prefab's VIP sprite by GetVipSpriteCalScale when not assigned.
    /// </summary>
    [SerializeField]
    private UIAtlas m_VipAtlas;
    
    // 聊天ui用的摄像机
    private Camera m_Cam;

    /// <summary>
    /// Items showing messages in this refresh, in the same order as the trimmed message list.
    /// </summary>
    private List<ChatUI_ContentItem> m_UsedList = new List<ChatUI_ContentItem>();

    /// <summary>
    /// Pool of hidden items. ResetAllItems puts the items from the last refresh at its front.
    /// </summary>
    private List<ChatUI_ContentItem> m_UnusedList = new List<ChatUI_ContentItem>();

    /// <summary>
    /// Shared between ParseText, which writes it, and SetHornEffect and AddVIP, which read it for
    /// the message just parsed.
    /// </summary>
    private float m_ContentLength = 0f;

    /// <summary>
    /// Looks for a camera on this transform, then walks up the parent chain and stops at the first
    /// transform that has one. The result is cached, so the search runs again only while m_Cam is
    /// null.
    /// </summary>
    private Camera Cam
    {
        get
        {
            if (m_Cam == null)
            {
                Transform t = transform;
                m_Cam = t.camera;
                if (m_Cam == null)
                {
                    while (t.parent != null)
                    {
                        if (t.camera != null)
                        {
                            m_Cam = t.camera;
                            break;
                        }
                        t = t.parent;
                    }
                }
            }
            return m_Cam;
        }
    }

    /// <summary>
    /// Pre-creates 20 hidden items, the same count RefreshList trims to. A full refresh can
    /// therefore normally be served from the pool without instantiating.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < 20; i++)
        {
            GameObject itemObj = NGUITools.AddChild(this.gameObject, chatItemPrefab);
            ChatUI_ContentItem item = itemObj.GetComponent<ChatUI_ContentItem>();
            item.InitDragPanelShow(TL, BR);
            item.SetPanelBounds(m_TransPanelTL, m_TransPanelBR);
            m_UnusedList.Add(item);
            item.gameObject.SetActive(false);
        }
        // Runs after pooling, so the bound markers already given to the items are moved into
        // place.
        RefreshPanelBoundsPos();
    }

    /// <summary>
    /// clipRange holds the centre (x, y) and the size (z, w). For example, (0, 0, 600, 400) puts
    /// the top-left marker at (-300, 200) and the bottom-right marker at (300, -200) relative to
    /// the panel transform.
    /// </summary>
    public void RefreshPanelBoundsPos()
    {
        if (m_Panel != null)
        {
            //对于scrollview上下移动的情况，不需要判断scroolview是否关闭，可以直接获取
            Vector4 panelClipRange = m_Panel.clipRange;
            CommonFunc.SetTransOffset(m_TransPanelTL, m_Panel.cachedTransform, new Vector3(panelClipRange.x - panelClipRange.z / 2, panelClipRange.y + panelClipRange.w / 2));
            CommonFunc.SetTransOffset(m_TransPanelBR, m_Panel.cachedTransform, new Vector3(panelClipRange.x + panelClipRange.z / 2, panelClipRange.y - panelClipRange.w / 2));
        }
    }

    public void RefreshMyDanceGroupList()
    {
        if (chatItemPrefab == null)
        {
            Debug.LogError("ChatPanelType or chatPrefab can not be null!");
            return;
        }

        // RefreshList removes entries from the list it receives, so the list is copied first.
        List<ChatInfo> listInfo = ChatData.GetChatsDance();

        if (listInfo != null)
        {
            //进行列表的深copy
            listInfo = new List<ChatInfo>(listInfo);
        }
        RefreshList(listInfo, 0f, 4f, 390f, 20);
    }

    /// <summary>
    /// The caller's list is passed straight through, so the trim to 20 in RefreshList shortens it
    /// in place.
    /// </summary>
    public void RefreshChatList(List<ChatInfo> list)
    {
        RefreshList(list, 0f, 3f, 664f, 24);
    }

    /// <summary>
    /// screenWidth is the wrap width for a line, fontScale sets both the glyph scale and the line
    /// height, and spacing is the extra gap between items. For example, the main chat uses 664 wide
    /// at scale 24 with a gap of 3.
    /// </summary>
    private void RefreshList(List<ChatInfo> list, float startPosY, float spacing, float screenWidth, int fontScale)
    {
        // Must come first so that GetOneItem can pick from every item, including those shown last
        // time.
        ResetAllItems();

        if (list != null)
        {
            // Keeps only the last 20 entries by removing from the front, which matches the 20
            // items pooled in Awake.
            while (list.Count > 20)
            {
                list.RemoveAt(0);
            }

            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                ChatInfo info = list[i];
                if (info != null)
                {
                    ChatUI_ContentItem item = GetOneItem(info);
                    // An item that GetOneItem matched to this same message is not rebuilt: it
                    // keeps the widgets and layout it already has.
                    if (item != null && item.CurChatInfo == null || item.CurChatInfo != info)
                    {
                        string chatText = info.GetShowTxt(ChatUI_Util.ParseChatContent(info));
                        // On global and world channels the horn icon takes room on the line, so
                        // its width is subtracted before wrapping.
                        float realWidth = screenWidth;

                        //如果是世界频道，减去显示喇叭宽度
                        if (info.Channel == ChatChannel.Global || info.Channel == ChatChannel.World)
                        {
                            realWidth -= ChatParam.BigHornScale.x;
                        }

                        // Must run before SetHornEffect and AddVIP, because it sets the
                        // m_ContentLength they read.
                        ChatItemContent chatItemContent = ParseText(chatText, realWidth, fontScale, info);
                        List<string> lineContents = chatItemContent.m_ContentList;
                        item.InitData(info, lineContents, fontScale, Cam, m_Panel);

                        if (chatPanelType == ChatPanelType.BigWindow)
                        {
                            item.m_FriendOptionList = friendOptionList;
                        }

                        // 多行文本
                        AddText(item.ContentLabel, lineContents, info, fontScale);

                        // The collider spans the full wrap width and one line height per line plus
                        // half the spacing. For example, 2 lines at scale 24 with spacing 3 give a
                        // height of 49.5. It is centred at half the width and z -4.
                        if (m_NeedItemCollider)
                        {
                            // 为多行文本增加anchor collider
                            BoxCollider collider = item.gameObject.GetComponent<BoxCollider>();
                            if (collider != null)
                            {
                                collider.center = new Vector3(screenWidth / 2, 0f, -4f);
                                collider.size = new Vector3(screenWidth, lineContents.Count * fontScale + spacing / 2, 0);
                            }
                            else
                            {
                                // Only items that have no BoxCollider yet get one here; on later
                                // refreshes the branch above resizes it.
                                NGUITools.AddWidgetCollider(item.gameObject);
                            }
                        }

                        // Motion信息
                        List<ChatItemMotion> motions = chatItemContent.ListMotion;
                        AddMotion(item, lineContents.Count, motions, fontScale);

                        // VIP信息
                        List<ChatItemVIP> listVIP = chatItemContent.ListVip;
                        AddVIP(item, lineContents.Count, listVIP, fontScale);

                        // 喇叭信息
                        if (info.Channel == ChatChannel.World)
                        {
                            // Only the World channel gets a horn frame, chosen by the message's
                            // SkinId. All other cases hide the frame body and its four corners.
                            ChatHornInfo hornInfo = StaticData.EffectInfoMgr.GetChatHornInfoByType((byte)info.SkinId);
                            if (hornInfo != null && !string.IsNullOrEmpty(hornInfo.m_HornContentEffect))
                            {
                                SetHornEffect(item, hornInfo, m_ContentLength, fontScale, lineContents.Count);
                            }
                            else
                            {
                                UIUtils.SetActive<UISprite>(item.HornContentSprite, false);
                                UIUtils.SetActive<UISprite>(item.HornContent_TL, false);
                                UIUtils.SetActive<UISprite>(item.HornContent_BR, false);
                                UIUtils.SetActive<UISprite>(item.HornContent_TR, false);
                                UIUtils.SetActive<UISprite>(item.HornContent_BL, false);
                            }
                        }
                        else
                        {
                            UIUtils.SetActive<UISprite>(item.HornContentSprite, false);
                            UIUtils.SetActive<UISprite>(item.HornContent_TL, false);
                            UIUtils.SetActive<UISprite>(item.HornContent_BR, false);
                            UIUtils.SetActive<UISprite>(item.HornContent_TR, false);
                            UIUtils.SetActive<UISprite>(item.HornContent_BL, false);
                        }

                        //语音
                        List<ChatItemVoice> listVoice = chatItemContent.ListVoice;
                        // Voice and title widgets use the same line number and line offset that
                        // ParseText recorded for their placeholders.
                        AddVoice(item, lineContents.Count, listVoice, fontScale, m_NeedItemCollider);

                        //换装特效TranformTitle
                        List<ChatItemTransformTitle> listTransformTitle = chatItemContent.ListTransformTitle;
                        AddClothEffectTranformTitle(item, lineContents.Count, listTransformTitle, fontScale);
                    }
                }
                else
                {
                    Debug.LogError("ChatUI_ScreenList RefreshList failed.ChatInfo can not be null.");
                }
            }
        }

        // Positions are set only after every item is filled, because each item's y depends on the
        // line count of the item placed before it.
        HandleUsedItems(startPosY, spacing, fontScale);

        HandleUnusedItems();
    }

    // 把Motion信息从ChatUI_ContentItem中取出，如果数量不够，则再生成新的
    // 如果用的比Awake中初始化的还多...也没办法了，只好每次动态new物体了
    private void AddMotion(ChatUI_ContentItem item, int lineCount, List<ChatItemMotion> motions, float fontScale)
    {
        // Reuses the item's pool of emoticon sprites, starting at m_OccupyCount, and adds a new
        // sprite only when the pool runs out. Entries whose ID is not an emoticon are logged and
        // skipped.
        if (item == null)
        {
            Debug.Log("Chat Add Motion Error: item is null");
            return;
        }

        // Called before the loop, so widgets from this item's previous message are cleared before
        // new ones are placed.
        item.DisableAll();

        int count = motions.Count;
        for (int i = 0; i < count; i++)
        {
            ChatItemMotion motionStruct = motions[i];
            short motionID = motionStruct.MotionID;
            int lineNum = motionStruct.LineNum;
            float lineWidth = motionStruct.LineWidth;

            //先检查动作的ID是否为表情
            if (!StaticData.ChatDataMgr.IsEmoticon(motionID))
            {
                // ParseText records a motion for any ID that parses as a number, so non-emoticon
                // IDs are filtered out again here.
                Debug.LogError("Can not find motion id," + motionID);
                continue;
            }

            CChatEmoticonInfo motionInfo = StaticData.ChatDataMgr.GetEmoticonById(motionID);
            if (motionInfo == null)
            {
                Debug.LogError("motionInfo can not be null");
                continue;
            }

            string atlasName = StaticData.ChatDataMgr.GetAtlasNameByEmoticonId(motionID);
            UIAtlas atlasRes = UIAtlasLoader.GetUIAtlas(atlasName) as UIAtlas;

            if (atlasRes != null)
            {
                UISprite motionSprite = null;

                // Takes the next free sprite in the item's list and advances the occupied count.
                if (item.m_ItemSprites.Count > 0 && item.m_OccupyCount < item.m_ItemSprites.Count)
                {
                    motionSprite = item.m_ItemSprites[item.m_OccupyCount];
                    item.m_OccupyCount++;
                    motionSprite.atlas = atlasRes;
                    motionSprite.spriteName = motionInfo.SpriteName;
                    motionSprite.gameObject.SetActive(true);
                }
                else
                {
                    // The new sprite is appended and counted, so later messages on this item can
                    // reuse it.
                    motionSprite = NGUITools.AddSprite(item.gameObject, atlasRes, motionInfo.SpriteName);
                    item.m_ItemSprites.Add(motionSprite);
                    item.m_OccupyCount++;
                }

                motionSprite.cachedTransform.localPosition
                    = new Vector3(lineWidth + fontScale / 2 + item.ContentLabel.cachedTransform.localPosition.x,
                    (lineCount - 1) * fontScale / 2 - lineNum * fontScale, -3);
                motionSprite.cachedTransform.localScale = new Vector3(fontScale, fontScale, 1);
                motionSprite.pivot = UIWidget.Pivot.Center;
            }
            else
            {
                Debug.LogError("Atlas: " + atlasName + " not exist");
            }
        }
    }

    // 处理多行文本
    private void AddText(UILabel label, List<string> lineContents, ChatInfo info, float fontScale)
    {
        // The label's scale, not the font size, sets the glyph size, which matches the widths
        // ParseText measured with the same factor.
        label.font = GlobalValue.s_UIFont;
        label.transform.localScale = new Vector3(fontScale, fontScale, 1);
        // Lines are joined with newlines, so the label breaks exactly where ParseText wrapped.
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < lineContents.Count; i++)
        {
            if (i == 0)
            {
                sb.Append(lineContents[i]);
            }
            else
            {
                sb.Append("\n" + lineContents[i]);
            }
        }

        label.text = sb.ToString();
    }

    // 解析Content，如果有Motion，单独处理
    private ChatItemContent ParseText(string chatContent, float screenWidth, float fontScale, ChatInfo info)
    {
        // voiceLenth stays empty for non-voice messages, and that turns off the '@' token branch
        // below.
        string voiceLenth = string.Empty;
        string voiceMark = string.Empty;

        // 对于语音Chat的特殊处理
        if (info.m_nIsVoice)
        {
            //{@12345@url&voiceSecond=(time)}
            Regex reg = new Regex(@"@12345@(?<url>.+)&voiceSecond=(?<sec>.+)");
            // If the pattern does not match, both groups are empty. IndexOf of an empty string
            // returns 0, so nothing is cut, and only a space and two quote marks are appended.
            Match m = reg.Match(chatContent);
            string voiceurl = m.Groups["url"].Value;
            voiceLenth = m.Groups["sec"].Value;
            voiceMark = voiceurl;

            // Cuts off the URL and everything after it, which keeps the text up to and including
            // the marker before the URL. The seconds are then appended, so the bubble width can be
            // read in the loop.
            int index = chatContent.IndexOf(voiceurl);
            if (index != -1 && index != 0)
                chatContent = chatContent.Substring(0, index);

            chatContent = chatContent + " " + voiceLenth + "''";
        }

        // Collects the wrapped lines plus, for each inline token, the line number and the x offset
        // where it starts.
        ChatItemContent chatItemContent = new ChatItemContent();

        string lineContent = string.Empty;
        float lineWidth = 0f;
        int lineCount = 0;
        int rawChatTextCount = 0;
        string chatText = string.Empty;

        // Reset per message, because the field is shared across every message in a refresh.
        m_ContentLength = 0f;

        // Each pass consumes one token: a #n# emoticon, a &n& VIP badge, an @n@ voice marker, a
        // $n$ title, or else a single character. It measures the token's width, wraps if the token
        // does not fit, records where the token landed, and appends the token's display text.
        while (rawChatTextCount < chatContent.Length)
        {
            float charWidth = 0f;

            bool isMotionID = false;
            short motionID = 0; // 表情ID

            bool isVIPLevel = false;
            ushort vipLevel = 0; // 等级

            // Start of this token in the raw text. It is used at the bottom of the loop to copy
            // the consumed raw text into chatText.
            int nStartCount = rawChatTextCount;

            // 语音
            bool isVoiceMark = false;
            ushort nVoiceMark = 0;

            // Transform title 显示的
            bool isTransformTitle = false;
            ushort modelID = 0;
            CTitleInfo tInfo = null;
            float titleWidth = 0f;

            // cc is what goes into the label, while cString is the raw token length to skip. For
            // tokens they differ, because placeholder or filler text replaces the marker.
            string cc = chatContent[rawChatTextCount].ToString();
            string cString = chatContent[rawChatTextCount].ToString();

            // If it's a emotic
            if (cString == (('#').ToString()) && rawChatTextCount + 1 < chatContent.Length)
            {
                // A delimiter with no closing partner leaves the flags false, so the character is
                // treated as plain text.
                int iFind = chatContent.IndexOf('#', rawChatTextCount + 1);
                if (iFind != -1)
                {
                    string strID = chatContent.Substring(rawChatTextCount + 1, iFind - rawChatTextCount - 1);
                    isMotionID = short.TryParse(strID, out motionID);
                    cString = chatContent.Substring(rawChatTextCount, iFind - rawChatTextCount + 1);
                }
            }
            // If it's a vip level
            else if (cString == (('&')).ToString() && rawChatTextCount + 1 < chatContent.Length)
            {
                // chatText holds only the raw text consumed so far, so NeedShowVIP decides based
                // on what precedes the badge.
                bool needShowVIP = info.NeedShowVIP(chatText);
                if (needShowVIP)
                {
                    int iFind = chatContent.IndexOf('&', rawChatTextCount + 1);
                    if (iFind != -1)
                    {
                        string strID = chatContent.Substring(rawChatTextCount + 1, iFind - rawChatTextCount - 1);
                        isVIPLevel = ushort.TryParse(strID, out vipLevel);
                        if (isVIPLevel)
                        {
                            // The parsed number carries an offset of 12345, which is removed here.
                            // The result is then accepted only in the range 1 to VIPMaxLevel.
                            vipLevel -= 12345;
                            cString = chatContent.Substring(rawChatTextCount, iFind - rawChatTextCount + 1);

                            if (vipLevel <= 0 || vipLevel > VIPData.Instance.VIPMaxLevel)
                                isVIPLevel = false;
                        }
                    }
                }
            }
            else if (cString == ('@').ToString() && rawChatTextCount + 1 < chatContent.Length && voiceLenth != string.Empty && info.m_nIsVoice)
            {
                // Checked only when the voice pattern above produced a duration. The token counts
                // as a voice bubble only if its number is 12345.
                int iFind = chatContent.IndexOf('@', rawChatTextCount + 1);
                if (iFind != -1)
                {
                    string strID = chatContent.Substring(rawChatTextCount + 1, iFind - rawChatTextCount - 1);
                    isVoiceMark = ushort.TryParse(strID, out nVoiceMark);
                    cString = chatContent.Substring(rawChatTextCount, iFind - rawChatTextCount + 1);
                }
            }
            // title
            else if (cString == (('$')).ToString() && rawChatTextCount + 1 < chatContent.Length)
            {
                // The title ID carries the same 12345 offset as VIP levels. An ID with no title
                // data is treated as plain text.
                int iFind = chatContent.IndexOf('$', rawChatTextCount + 1);
                if (iFind != -1)
                {
                    string strID = chatContent.Substring(rawChatTextCount + 1, iFind - rawChatTextCount - 1);
                    isTransformTitle = ushort.TryParse(strID, out modelID);
                    if (isTransformTitle)
                    {
                        modelID -= 12345;
                        cString = chatContent.Substring(rawChatTextCount, iFind - rawChatTextCount + 1);
                        tInfo = StaticData.TitleDataMgr.GetTitleInfoByID(modelID);
                        if (tInfo == null)
                        {
                            isTransformTitle = false;
                        }
                    }
                }
            }

            // The emoticon is replaced by MotionStr placeholder text, whose width is reserved so
            // the sprite can be drawn over it later.
            if (isMotionID && StaticData.ChatDataMgr.IsEmoticon(motionID))
            {
                charWidth = ChatUI_Util.MotionStrWidth * fontScale;
                cc = ChatUI_Util.MotionStr;
                rawChatTextCount += cString.Length;
            }
            else if (isVIPLevel)
            {
                // The badge's width in the chat font comes from the VIP sprite size.
                // CalcNeedFillString sets the filler text and its width, which are then scaled by
                // fontScale.
                float fWidth = GetVipSpriteCalScale(vipLevel, fontScale).x;
                ChatUI_Util.CalcNeedFillString(fWidth, fontScale, ref cc, ref charWidth);
                charWidth *= fontScale;
                rawChatTextCount += cString.Length;
            }
            else if (isVoiceMark && nVoiceMark == 12345)
            {
                // Uses the same width rule as the voice background, so the reserved gap matches
                // the bubble AddVoice draws. For example, 10 seconds reserves 91 before scaling.
                int time = 0;
                int.TryParse(voiceLenth, out time);
                float w = GetVoiceBgWidth(time);
                ChatUI_Util.CalcNeedFillString(w, ref cc, ref charWidth);
                charWidth *= fontScale;
                rawChatTextCount += cString.Length;
            }
            else if (isTransformTitle)
            {
                if (tInfo != null)
                {
                    // Widths here are in units of font size 24: AddClothEffectTranformTitle scales
                    // the recorded width by fontScale/24.
                    titleWidth = tInfo.m_TitleEffectWidth;
                    IconStruct hornStruct = tInfo.m_UIIconName;
                    if (hornStruct != null)
                    {
                        if (hornStruct.GetFlagType == TitleResFrom.FromAtlas)
                        {
                            Vector3 scale = GlobalFunc.SpriteScale(m_HornAtlas, hornStruct.m_strName);
                            titleWidth = scale.x;
                            // For atlas icons, two size-24 characters of padding are added to the
                            // sprite width.
                            titleWidth += ChatUI_Util.OneCharScale.x * 24f * 2;
                        }
                        ChatUI_Util.CalcNeedFillString(titleWidth, ref cc, ref charWidth);
                        charWidth *= fontScale;
                    }
                    else
                    {
                        Debug.LogError("ChatUI_ScreenList.ParseText hornStruct can not be null");
                    }
                }
                else
                {
                    cc = string.Empty;
                }
                rawChatTextCount += cString.Length;
            }
            else
            {
                // Plain character: its printed width in the global UI font, times fontScale.
                charWidth = GlobalValue.s_UIFont.CalculatePrintedSize(chatContent[rawChatTextCount].ToString(), false, UIFont.SymbolStyle.Uncolored).x * fontScale;
                rawChatTextCount++;
            }

            // 下一行
            float leftWidth = screenWidth - lineWidth;
            // A token wider than the remaining space goes to a new line. If it is wider than the
            // whole line, it still pushes the current line, even when that line is empty.
            if (leftWidth < charWidth)
            {
                chatItemContent.AddContent(lineContent);
                lineContent = string.Empty;
                // Holds the width of the line just closed. After the loop it is raised to the last
                // line's width if that is larger.
                m_ContentLength = lineWidth;
                lineWidth = 0f;
                lineCount++;
            }

            // Recorded after the wrap check, so the line number and offset give the token's final
            // position.
            if (isMotionID)
            {
                chatItemContent.AddMotion(motionID, lineCount, lineWidth);
            }
            else if (isVIPLevel)
            {
                chatItemContent.AddVIP(vipLevel, lineCount, lineWidth, Vector2.zero);
            }
            else if (isVoiceMark)
            {
                chatItemContent.AddVoice(charWidth, lineCount, lineWidth, Vector2.zero, voiceLenth, voiceMark);
            }
            else if (isTransformTitle)
            {
                // The width is stored unscaled and cast to uint, which drops any fraction.
                chatItemContent.AddTransformTitle((uint)titleWidth, lineCount, lineWidth, Vector2.zero);
            }

            lineContent += cc;
            lineWidth += charWidth;
            // chatText grows with the original raw text, markers included, not with the
            // placeholders.
            chatText += chatContent.Substring(nStartCount, rawChatTextCount - nStartCount);
        }

        if (lineWidth > m_ContentLength)
        {
            m_ContentLength = lineWidth;
        }

        // An empty trailing line is not added, so an empty message yields no lines.
        if (!string.IsNullOrEmpty(lineContent))
        {
            chatItemContent.AddContent(lineContent);
        }

        return chatItemContent;
    }

    /// <summary>
    /// Popping from the end and inserting at 0 keeps the used order. For example, used [A, B, C]
    /// becomes the front of the pool as [A, B, C, ...].
    /// </summary>
    private void ResetAllItems()
    {
        // 把上次用的放到没用过的内存池里
        while (m_UsedList.Count > 0)
        {
            ChatUI_ContentItem temp = m_UsedList[m_UsedList.Count - 1];
            m_UsedList.RemoveAt(m_UsedList.Count - 1);
            m_UnusedList.Insert(0, temp);
        }
    }

    /// <summary>
    /// Prefers a pooled item already showing an equal ChatInfo, so RefreshList can skip rebuilding
    /// it. Otherwise it takes the front of the pool.
    /// </summary>
    private ChatUI_ContentItem GetOneItem(ChatInfo info)
    {
        ChatUI_ContentItem item = null;
        if (m_UnusedList.Count > 0)
        {
            int listCount = m_UnusedList.Count;
            for (int index = 0; index < listCount; index++)
            {
                ChatUI_ContentItem contentUIItem = m_UnusedList[index];
                if (contentUIItem != null)
                {
                    if (info.Equals(contentUIItem.CurChatInfo))
                    {
                        item = contentUIItem;
                        break;
                    }
                }
                else
                {
                    Debug.LogError("ChatUI_ScreenList GetOneItem failed.ChatUI_ContentItem can not be null.");
                }
            }

            if (item == null)
            {
                // The front item is the oldest one from the previous refresh, because
                // ResetAllItems inserts in order at index 0.
                item = m_UnusedList[0];
            }

            m_UnusedList.Remove(item);
            m_UsedList.Add(item);
            item.gameObject.SetActive(true);
        }
        else
        {
            // When the pool is empty, a new item is instantiated from the prefab. It is tracked as
            // used and later returns to the pool through ResetAllItems.
            GameObject itemObj = NGUITools.AddChild(this.gameObject, chatItemPrefab);
            item = itemObj.GetComponent<ChatUI_ContentItem>();
            m_UsedList.Add(item);
        }

        return item;
    }

    /// <summary>
    /// Works from the last used item, which is the last message, so that message is placed at
    /// startPosY. Each earlier item is placed further out by half its own height, half the previous
    /// item's height and the spacing.
    /// </summary>
    private void HandleUsedItems(float startPosY, float spacing, int fontScale)
    {
        float value = 0;
        float value1 = 0;
        for (int i = m_UsedList.Count - 1; i >= 0; i--)
        {
            ChatUI_ContentItem item = m_UsedList[i];

            float y = 0f;

            // 上面第一个
            if (i == m_UsedList.Count - 1)
            {
                // With 24-pixel lines, a 1-line item sits at y 12. Items with more than 2 lines
                // are moved out a further half spacing.
                y = startPosY + item.m_LineContents.Count * fontScale / 2;
                if (item.m_LineContents.Count > 2)
                {
                    y += spacing / 2;
                }
            }
            else
            {
                // Adds the two half-heights to the previous y. For example, at scale 24 with
                // spacing 3, after an item at y 12 with 1 line, a 2-line item goes to (2 + 1) × 12
                // + 3 + 12 = 51.
                y = (item.m_LineContents.Count + value1) * fontScale / 2 + spacing + value;
            }

            if (m_ChatType == ChatType.Up)
            {
                item.transform.localPosition = Vector3.up * y;
            }
            else if (m_ChatType == ChatType.Down)
            {
                item.transform.localPosition = -Vector3.up * y;
            }

            // Carries the previous item's y and line count into the next iteration.
            value = y;
            value1 = item.m_LineContents.Count;
            if (m_Panel != null)
            {
                // The item's drag bounds are re-applied after it moves, but only when a clip panel
                // is set.
                item.InitDragPanelShow(TL, BR);
            }
        }
    }

    private void HandleUnusedItems()
    {
        int count = m_UnusedList.Count;
        for (int i = 0; i < count; i++)
        {
            ChatUI_ContentItem item = m_UnusedList[i];
            if (item != null)
            {
                // Pooled items are reset to the origin before they are hidden.
                item.transform.localPosition = Vector3.zero;
                item.gameObject.SetActive(false);
            }
            else
            {
                Debug.LogError("ChatUI_ScreenList HandleUnusedItems failed.ChatUI_ContentItem can not be null.");
            }
        }
    }

    // 把VIP Level信息从ChatUI_ContentItem中取出，如果数量不够，则再生成新的
    // 如果用的比Awake中初始化的还多...也没办法了，只好每次动态new物体了
    private void AddVIP(ChatUI_ContentItem item, int lineCount, List<ChatItemVIP> listVIP, float fontScale)
    {
        // Shows at most one badge, because each item has a single VIP sprite; with several VIP
        // entries, the last one decides its place. The badge starts hidden, so messages with no
        // valid entry show none.
        if (item == null)
        {
            Debug.Log("Chat Add VIP Error: item is null");
            return;
        }

        UILabel label = item.ContentLabel;
        if (label == null)
            return;
        Transform labTrans = label.cachedTransform;
        if (labTrans == null)
            return;
        UISprite vipSprite = item.VIPSprite;
        if (vipSprite == null)
            return;
        Transform spriteTran = vipSprite.cachedTransform;
        if (spriteTran == null)
            return;
        //先置为隐藏，有VIP信息，再显示
        UIUtils.SetActive<UISprite>(vipSprite, false);


        // Gives the top-left of the label's text: the label size times its pivot offset, scaled by
        // fontScale, plus the label's position.
        Vector2 contentStart = Vector2.Scale(label.relativeSize, label.pivotOffset) * fontScale + (Vector2)labTrans.localPosition;

        int count = listVIP.Count;

        ChatItemVIP vipListItem = null;
        ushort vipLevel = 0;
        Vector2 pos = Vector3.zero;
        Vector3 scale = Vector3.one;
        for (int i = 0; i < count; i++)
        {
            vipListItem = listVIP[i];
            if (vipListItem == null)
                continue;
            vipLevel = vipListItem.VIPLevel;
            if (vipListItem.VIPLevel <= 0)
                continue;
            UIUtils.SetActive<UISprite>(vipSprite, true);

            vipSprite.spriteName = VIPData.GetVIPSpriteName(true, vipLevel);
            scale = GetVipSpriteCalScale(vipLevel, fontScale);
            spriteTran.localScale = scale;

            // Moves to the bottom of the badge's line at its recorded x offset. The next line then
            // corrects for the sprite's own pivot, so its bottom-left sits there.
            pos = contentStart + new Vector2(vipListItem.LineWidth, -(vipListItem.LineNum + 1) * fontScale);
            pos -= Vector2.Scale(scale, vipSprite.pivotOffset - Vector2.up);
            CommonFunc.SetTransOffset(spriteTran, labTrans.parent, pos);

            // Passes this message's text width from ParseText to the item's particle effect.
            item.SetVIPParticle(vipLevel, m_ContentLength);
        }
    }

    /// <summary>
    /// Shares the message's single title widget; with several entries, the last position wins.
    /// </summary>
    private void AddClothEffectTranformTitle(ChatUI_ContentItem item, int lineCount, List<ChatItemTransformTitle> listTransform, float fontScale)
    {
        if (item == null)
        {
            Debug.Log("Chat Add VIP Error: item is null");
            return;
        }

        // Recorded title widths are in size-24 units. For example, at fontScale 18 the factor is
        // 0.75, so a width of 120 adds a half-width of 45.
        float scale = fontScale / 24f;
        if (item.TransfromTitle != null)
        {
            item.TransfromTitle.gameObject.SetActive(false);
        }
        int count = listTransform.Count;

        for (int i = 0; i < count; i++)
        {
            ChatItemTransformTitle transformItem = listTransform[i];
            float width = transformItem.Width;
            int linenum = transformItem.LineNum;
            float linewidth = transformItem.LineWidth;

            item.TransfromTitle.gameObject.SetActive(true);
            // Centres the title on its reserved gap, using the same vertical rule as emoticons, at
            // z -5.
            item.TransfromTitle.transform.localPosition = new Vector3(linewidth + width * scale / 2 + item.ContentLabel.transform.localPosition.x,
                 (lineCount - 1) * fontScale / 2 - linenum * fontScale, -5);
        }
    }

    /// <summary>
    /// Places and sizes the voice background for each recorded marker, then moves the voice icon
    /// and its animation to the left end inside the background.
    /// </summary>
    private void AddVoice(ChatUI_ContentItem item, int lineCount, List<ChatItemVoice> listVoice, float fontScale, bool needCollider)
    {
        if (item == null)
        {
            Debug.Log("Chat Add Voice Error: item is null");
            return;
        }

        // Like titles, voice sizes are designed for font size 24 and scaled by fontScale/24.
        float scale = fontScale / 24f;
        int count = listVoice.Count;

        for (int i = 0; i < count; i++)
        {
            ChatItemVoice voiceItem = listVoice[i];
            int linenum = voiceItem.LineNum;
            float linewidth = voiceItem.LineWidth;
            string sec = voiceItem.Seconds;
            string url = voiceItem.VoiceUrl;
            int time = 0;
            int.TryParse(sec, out time);
            item.VoiceBg.gameObject.SetActive(true);
            item.VoiceBg.cachedTransform.localPosition = new Vector3(linewidth + GetVoiceBgWidth(time) * scale / 2 + item.ContentLabel.cachedTransform.localPosition.x,
                 (lineCount - 1) * fontScale / 2 - linenum * fontScale, 0);
            // The height is 26 at size 24. At scale 24, a 10-second clip gives a background of 91
            // by 26.
            item.VoiceBg.cachedTransform.localScale = new Vector3(GetVoiceBgWidth(time) * scale, 26 * scale, 1);
            item.VoiceBg.pivot = UIWidget.Pivot.Center;

            Vector3 pos = item.VoiceBg.cachedTransform.localPosition;
            // Moves the icon left from the background centre by half the background width, less
            // the icon's own width.
            float offsetX = item.VoiceBg.cachedTransform.localScale.x / 2 - item.VoiceSprite.transform.localScale.x;
            pos.x = pos.x - offsetX;
            item.VoiceSprite.transform.localPosition = pos;
            item.VocieAnimation.transform.localPosition = pos;
            // Hands the URL, duration and collider flag to the item for playback.
            item.SetVoiceInfo(url, time, needCollider);
        }
    }

    /// <summary>
    /// The width is 71 plus 2 per second, with durations capped at 60. For example, 10 seconds
    /// gives 91, and 60 seconds or more gives 191.
    /// </summary>
    private float GetVoiceBgWidth(int second)
    {
        //60秒是最长秒数
        if (second > 60)
            second = 60;

        return 71 + second * 2;
    }

    /// <summary>
    /// Stretches the frame body behind the text and pins the four corner sprites to its edges. The
    /// text then gets the skin's outline and fill colours.
    /// </summary>
    private void SetHornEffect(ChatUI_ContentItem item, ChatHornInfo hornInfo, float length, float fontscale, int linecount)
    {
        if (item != null && hornInfo != null && !string.IsNullOrEmpty(hornInfo.m_HornContentEffect))
        {
            string effectName = hornInfo.m_HornContentEffect;
            UIUtils.SetActive<UISprite>(item.HornContentSprite, true);
            Vector3 backScale = GlobalFunc.SpriteScale(item.HornContentSprite.atlas, item.HornContentSprite.spriteName);
            // Sizes the body to the text height, with the current sprite's native height as the
            // minimum. For example, at scale 24, 1 line gives 24, which rises to the sprite height
            // if that is larger; 3 lines give 72 + 8 = 80. backScale is read before the sprite
            // name is changed to the effect.
            float hight = fontscale * linecount;

            if (hight <= backScale.y)
                hight = backScale.y;
            else
                hight += 8;

            // The width is the text width from ParseText plus 10.
            item.HornContentSprite.cachedTransform.localScale = new Vector3(length + 10, hight, 1);
            item.HornContentSprite.spriteName = effectName;
            // Each corner uses the effect name plus a numbered suffix. Corners missing from the
            // atlas are hidden by SetSpriteScale.
            SetSpriteScale(item.HornContent_TL, effectName + "_3");
            SetSpriteScale(item.HornContent_BR, effectName + "_4");
            SetSpriteScale(item.HornContent_TR, effectName + "_2");
            SetSpriteScale(item.HornContent_BL, effectName + "_1");

            Vector3 trans = item.HornContentSprite.cachedTransform.localPosition;
            // The body starts 5 left of the horn icon and is centred vertically. The corners go at
            // its left and right x and at plus or minus half its height.
            trans.x = item.HornSprite.cachedTransform.localPosition.x - 5;
            trans.y = 0;
            item.HornContentSprite.cachedTransform.localPosition = trans;

            Vector3 trans_tl = trans;
            trans_tl.x = trans.x;
            trans_tl.y = item.HornContentSprite.cachedTransform.localScale.y * 0.5f;
            item.HornContent_TL.cachedTransform.localPosition = trans_tl;

            Vector3 trans_br = trans;
            trans_br.x = trans.x + item.HornContentSprite.cachedTransform.localScale.x;
            trans_br.y = -(item.HornContentSprite.cachedTransform.localScale.y * 0.5f);
            item.HornContent_BR.cachedTransform.localPosition = trans_br;

            Vector3 trans_bl = trans;
            trans_bl.x = trans.x;
            trans_bl.y = -(item.HornContentSprite.cachedTransform.localScale.y * 0.5f);
            item.HornContent_BL.cachedTransform.localPosition = trans_bl;


            Vector3 trans_tr = trans;
            trans_tr.x = trans.x + item.HornContentSprite.cachedTransform.localScale.x;
            trans_tr.y = item.HornContentSprite.cachedTransform.localScale.y * 0.5f;
            item.HornContent_TR.cachedTransform.localPosition = trans_tr;


            item.ContentLabel.effectStyle = UILabel.Effect.Outline;
            CChatSkinInfo skinInfo = StaticData.ChatDataMgr.GetSkinInfoById(hornInfo.m_HornType);
            // Colours come from the skin's entries. The outline falls back to RGB (0, 5, 217) and
            // the text to white.
            item.ContentLabel.effectColor = StaticData.ChatDataMgr.GetColorById(skinInfo.EffectColorId, GetColorHelp(0, 5, 217));
            item.ContentLabel.color = StaticData.ChatDataMgr.GetColorById(skinInfo.ColorId, Color.white);
        }
        else
        {
            // Without a horn effect, the label gets no outline and the fallback colour.
            item.HornContentSprite.gameObject.SetActive(false);
            item.ContentLabel.effectStyle = UILabel.Effect.None;
            item.ContentLabel.color = GetColorHelp(88, 199, 255);
        }
    }

    /// <summary>
    /// Shows the sprite at its native atlas size when the atlas has a sprite with that name, and
    /// hides it otherwise.
    /// </summary>
    private void SetSpriteScale(UISprite spr, string name)
    {
        if (spr != null)
        {
            UIAtlas.Sprite si = spr.atlas.GetSprite(name);
            if (si != null)
            {
                UIUtils.SetActive<UISprite>(spr, true);
                spr.cachedTransform.localScale = GlobalFunc.SpriteScale(spr.atlas, name);
                spr.spriteName = name;
            }
            else
            {
                UIUtils.SetActive<UISprite>(spr, false);
            }
        }
    }

    /// <summary>
    /// Turns 0–255 channels into Unity's 0–1 range at full alpha. For example, (88, 199, 255)
    /// becomes about (0.345, 0.780, 1).
    /// </summary>
    private Color GetColorHelp(float r , float g, float b)
    {
        float nr = (float)(r / 255.0f);
        float ng = (float)(g / 255.0f);
        float nb = (float)(b / 255.0f);
        return new Color(nr, ng, nb, 1);
    }

    /// <summary>
    /// Only items in use this refresh are told to stop, because pooled items are already hidden.
    /// </summary>
    public void StopAllVoice()
    {
        for (int i = 0; i < m_UsedList.Count; i++)
        {
            m_UsedList[i].EndVoice();
        }
    }


    /// <summary>
    /// 刷新聊天左下角的消息框
    /// </summary>
    public void RefreshSmallWindowList()
    {
        //字号18 width260 间隔4
        RefreshList(ChatData.GetSmallWindChats(), 0f, 4f, 260f, 18);
    }

    /// <summary>
    /// 刷新最顶端的喇叭框
    /// </summary>
    public void RefreshHornWindowList()
    {
        //字号18 width320 间隔10
        RefreshList(ChatData.GetSmallWindChatsHorn(), 0f, 10f, 320f, 18);
    }
    //得到vip的等级图尺寸
    private Vector3 GetVipSpriteCalScale(ushort vipLevel, float fontSize)
    {
        // When no VIP atlas is assigned, it is taken from the prefab's VIP sprite and kept for
        // later calls.
        if (m_VipAtlas == null && chatItemPrefab != null)
        {
            ChatUI_ContentItem item = chatItemPrefab.GetComponent<ChatUI_ContentItem>();
            if (item != null && item.VIPSprite != null)
            {
                m_VipAtlas = item.VIPSprite.atlas;
            }
        }
        // Native sprite size scaled by fontSize/30, with z forced to 1. For example, a 60 by 30
        // sprite at scale 24 becomes 48 by 24.
        Vector3 result = GlobalFunc.SpriteScale(m_VipAtlas, VIPData.GetVIPSpriteName(true, vipLevel)) * fontSize / 30f;
        result.z = 1;
        return result;
    }
}
