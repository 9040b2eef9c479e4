/// <summary>
/// 全局共用的资源
/// </summary>
public static class GlobalValue
{
    /// <summary>
    /// 界面文字使用的字体
    /// </summary>
    // No file of the client says which font to load, so nothing sets it and labels keep their own.
    public static UIFont s_UIFont = null;
}
