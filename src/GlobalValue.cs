/// <summary>
/// 全局共用的资源
/// </summary>
public static class GlobalValue
{
    /// <summary>
    /// 界面文字使用的字体
    /// </summary>
    // Set by the start (GameStart): the font is art, so a blank one that measures text.
    public static UIFont s_UIFont = null;
}
