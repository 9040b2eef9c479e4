using UnityEngine;

/// <summary>
/// A VIP badge in a chat line: the level, the line it is drawn on, its x offset in that line and
/// an extra offset.
/// </summary>
public class ChatItemVIP
{
    public ushort VIPLevel;
    public int LineNum;
    public float LineWidth;
    public Vector2 Offset;

    public ChatItemVIP(ushort vipLevel, int lineNum, float lineWidth, Vector2 offset)
    {
        VIPLevel = vipLevel;
        LineNum = lineNum;
        LineWidth = lineWidth;
        Offset = offset;
    }
}
