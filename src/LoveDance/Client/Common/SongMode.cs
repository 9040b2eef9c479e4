/*
 * Byte codes for song modes; the Super and Insane variants come after the base modes.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 歌曲模式
    /// </summary>
    public enum SongMode : byte
    {
        None = 0,
        Taiko = 1,
        Tradition = 2,
        Osu = 3,
        Audition = 4,
        Rhythm = 5,
        SuperTaiko = 6,
        SuperTradition = 7,
        SuperOsu = 8,
        SuperAudition = 9,
        HeartBeat = 10,
        InsaneTaiko = 11,
        Normal = 12,  // 普通房间选歌
        Campaign = 13,  // 所有歌曲
        /// <summary>
        /// Max (14) is one past Campaign, the last ordinary mode; Invalid (255) is the highest byte
        /// value and lies outside that range.
        /// </summary>
        Max = 14,
        Invalid = 255,
    }
}
