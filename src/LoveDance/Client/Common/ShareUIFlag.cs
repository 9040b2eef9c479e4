namespace LoveDance.Client.Common
{
    /// <summary>
    /// 可分享的界面
    /// </summary>
    public enum ShareUIFlag : byte
    {
        Mall = 1,
    }
}
