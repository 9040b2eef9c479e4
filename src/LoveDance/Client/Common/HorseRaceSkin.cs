/*
 * Marquee skins, where Default is zero and Rocket follows as one.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 跑马灯（滚动公告）的皮肤，公告消息带着它，滚动条按它换边框和文字效果。
    /// </summary>
    public enum HorseRaceSkin : byte
    {
        Default = 0,
        Rocket,
    }
}
