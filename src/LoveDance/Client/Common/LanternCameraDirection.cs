/*
 * Camera positions on the lantern map, stored as a byte. For example, level 20 is the second level
 * of its 18-level ring, so it uses Camera1.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 神灯地图的三个相机位置：每18关为一圈，1-6关Camera1，7-12关Camera2，13-18关Camera3
    /// </summary>
    public enum LanternCameraDirection : byte
    {
        None = 0,
        Camera1 = 1,
        Camera2 = 2,
        Camera3 = 3,
    }
}
