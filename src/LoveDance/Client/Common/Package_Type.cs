namespace LoveDance.Client.Common
{
    /// <summary>
    /// 客户端包的种类
    /// </summary>
    public enum Package_Type
    {
        All = 0,  // 完整包
        New = 1,  // 新手小包
    }
}
