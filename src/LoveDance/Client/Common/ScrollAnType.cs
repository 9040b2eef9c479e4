/*
 * Byte kinds of scrolling notice; Admin and Player follow Default as 1 and 2.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 滚动公告的种类：默认的滚动文字、管理员公告、玩家公告。
    /// </summary>
    public enum ScrollAnType : byte
    {
        Default = 0,
        Admin,
        Player,
    }
}
