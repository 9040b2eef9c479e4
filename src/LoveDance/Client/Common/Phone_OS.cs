/*
 * Phone systems, stored as a byte: Android is 0 and iOS is 1.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 客户端所在手机的系统
    /// </summary>
    public enum Phone_OS : byte
    {
        Android = 0,
        IOS = 1,
    }
}
