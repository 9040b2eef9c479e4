using UnityEngine;

/// <summary>
/// Sizes the chat panels lay out with.
/// </summary>
public class ChatParam
{
    /// <summary>
    /// The horn icon before a world or global line; the text is narrowed by its width.
    /// </summary>
    // No file or table of the client gives the icon's size, so it is a fixed 30 by 24.
    public static Vector3 BigHornScale = new Vector3(30f, 24f, 1f);
}
