using UnityEngine;
using LoveDance.Client.Logic.Chat;

/// <summary>
/// Text helpers of the chat panels: a line's content, and the blanks that leave room in a label
/// for what is drawn over it (emoticons, badges, voice clips, titles). Widths are in units of the
/// font size.
/// </summary>
public class ChatUI_Util
{
    /// <summary>
    /// The blank that fills the label where something is drawn over it, and its width.
    /// </summary>
    // No font of the client is known here, so a blank counts half the font size wide.
    public static Vector3 OneCharScale = new Vector3(0.5f, 1f, 1f);
    public const string FillChar = " ";

    /// <summary>
    /// An emoticon takes one font size: two blanks.
    /// </summary>
    public static string MotionStr = FillChar + FillChar;
    public static float MotionStrWidth = OneCharScale.x * 2;

    /// <summary>
    /// The content a line shows: its text on one line.
    /// </summary>
    public static string ParseChatContent(ChatInfo info)
    {
        if (info == null || string.IsNullOrEmpty(info.Txt))
        {
            return string.Empty;
        }
        return info.Txt.Replace("\n", string.Empty).Replace("\r", string.Empty);
    }

    /// <summary>
    /// The blanks that cover width at this font size: fillString gets them and charWidth their
    /// width in font sizes.
    /// </summary>
    public static void CalcNeedFillString(float width, float fontScale, ref string fillString, ref float charWidth)
    {
        int count = 0;
        if (fontScale > 0f && width > 0f)
        {
            count = Mathf.CeilToInt(width / (OneCharScale.x * fontScale));
        }
        fillString = string.Empty;
        for (int i = 0; i < count; i++)
        {
            fillString += FillChar;
        }
        charWidth = count * OneCharScale.x;
    }

    /// <summary>
    /// The same for a width laid out at a 24-size font.
    /// </summary>
    public static void CalcNeedFillString(float width, ref string fillString, ref float charWidth)
    {
        CalcNeedFillString(width, 24f, ref fillString, ref charWidth);
    }
}
