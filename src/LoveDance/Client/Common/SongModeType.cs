/*
 * Int codes for the two groups of modes listed when picking songs: base or super.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 选歌时列出的模式：普通模式或超级模式
    /// </summary>
    public enum SongModeType
    {
        Base = 0,
        Super = 1,
    }
}
