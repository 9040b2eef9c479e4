/// <summary>
/// 全局共用的资源
/// </summary>
public static class GlobalValue
{
    /// <summary>
    /// 界面文字使用的字体
    /// </summary>
    public static UIFont s_UIFont = null;
}
