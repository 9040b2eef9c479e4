/*
 * Byte codes for how two players sharing one device are related.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 两个同坐一台设备的玩家的关系
    /// </summary>
    public enum RelationType : byte
    {
        None = 0,
        Lover = 1,
        Couple = 2,
    }
}
