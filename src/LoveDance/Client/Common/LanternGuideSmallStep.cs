/*
 * Small steps of the lantern guide, stored as a byte. The values count up from None (0):
 * SingleMainStory is 1, SingleChooseLv 2, Finish 3 and MultiIntro5 4.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 神灯引导的小步骤，按玩家遇到的顺序（单人：先点主线剧情，再选关卡）；没有消息或表给出编号
    /// </summary>
    public enum LanternGuideSmallStep : byte
    {
        None = 0,
        SingleMainStory,
        SingleChooseLv,
        Finish,
        /// <summary>
        /// 多人房间的菜单介绍；单人的引导到Finish为止，不会走到这一步
        /// </summary>
        MultiIntro5,
    }
}
