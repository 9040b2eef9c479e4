namespace LoveDance.Client.Common
{
    /// <summary>
    /// 商城界面的分类
    /// </summary>
    public enum MallUICategory
    {
        All = 0,
    }
}
