namespace LoveDance.Client.Common
{
    /// <summary>
    /// Kind of a window: Menu windows derive from UIMenuWnd, every other window is Normal.
    /// </summary>
    public enum UIType
    {
        Normal = 0,
        Menu,
    }
}
