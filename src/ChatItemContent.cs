/*
 * Collects the result of laying out one chat message: the text of each wrapped line in order, plus
 * four lists of overlays placed on those lines. Each Add method only wraps its arguments in the
 * matching ChatItem object and appends it, so each list keeps call order, with no checks or
 * deduplication.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A chat line cut to the panel's width: the text of each line, and the emoticons, VIP badges,
/// voice clips and title effects to draw over the space left for them.
/// </summary>
public class ChatItemContent
{
    /// <summary>
    /// This list is public and writable. The overlay lists are reachable only through getters, but
    /// those getters hand out the live lists, so callers can still change them.
    /// </summary>
    public List<string> m_ContentList = new List<string>();

    private List<ChatItemMotion> m_ListMotion = new List<ChatItemMotion>();
    private List<ChatItemVIP> m_ListVip = new List<ChatItemVIP>();
    private List<ChatItemVoice> m_ListVoice = new List<ChatItemVoice>();
    private List<ChatItemTransformTitle> m_ListTransformTitle = new List<ChatItemTransformTitle>();

    public List<ChatItemMotion> ListMotion
    {
        get { return m_ListMotion; }
    }

    public List<ChatItemVIP> ListVip
    {
        get { return m_ListVip; }
    }

    public List<ChatItemVoice> ListVoice
    {
        get { return m_ListVoice; }
    }

    public List<ChatItemTransformTitle> ListTransformTitle
    {
        get { return m_ListTransformTitle; }
    }

    public void AddContent(string lineContent)
    {
        m_ContentList.Add(lineContent);
    }

    public void AddMotion(short motionID, int lineNum, float lineWidth)
    {
        m_ListMotion.Add(new ChatItemMotion(motionID, lineNum, lineWidth));
    }

    public void AddVIP(ushort vipLevel, int lineNum, float lineWidth, Vector2 offset)
    {
        m_ListVip.Add(new ChatItemVIP(vipLevel, lineNum, lineWidth, offset));
    }

    /// <summary>
    /// Seconds is stored as text to display rather than as a number, and the URL is kept exactly as
    /// given.
    /// </summary>
    public void AddVoice(float width, int lineNum, float lineWidth, Vector2 offset, string seconds, string voiceUrl)
    {
        m_ListVoice.Add(new ChatItemVoice(width, lineNum, lineWidth, offset, seconds, voiceUrl));
    }

    public void AddTransformTitle(uint width, int lineNum, float lineWidth, Vector2 offset)
    {
        m_ListTransformTitle.Add(new ChatItemTransformTitle(width, lineNum, lineWidth, offset));
    }
}
