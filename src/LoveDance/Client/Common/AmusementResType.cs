/*
 * Amusement device states, sent as a ushort; Playing is 0.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 游乐园设备状态
    /// </summary>
    public enum AmusementResType : ushort
    {
        AmusementResType_Playing = 0,
    }
}
