using UnityEngine;

/// <summary>
/// A voice clip in a chat line: the width it takes, the line and x offset it is drawn at, its
/// length in seconds and where it is played from.
/// </summary>
public class ChatItemVoice
{
    public float Width;
    public int LineNum;
    public float LineWidth;
    public Vector2 Offset;
    public string Seconds;
    public string VoiceUrl;

    public ChatItemVoice(float width, int lineNum, float lineWidth, Vector2 offset, string seconds, string voiceUrl)
    {
        Width = width;
        LineNum = lineNum;
        LineWidth = lineWidth;
        Offset = offset;
        Seconds = seconds;
        VoiceUrl = voiceUrl;
    }
}
