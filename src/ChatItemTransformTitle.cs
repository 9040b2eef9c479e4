using UnityEngine;

/// <summary>
/// A title effect in a chat line: the width it takes (at a 24-size font), the line and x offset it
/// is drawn at.
/// </summary>
public class ChatItemTransformTitle
{
    public uint Width;
    public int LineNum;
    public float LineWidth;
    public Vector2 Offset;

    public ChatItemTransformTitle(uint width, int lineNum, float lineWidth, Vector2 offset)
    {
        Width = width;
        LineNum = lineNum;
        LineWidth = lineWidth;
        Offset = offset;
    }
}
