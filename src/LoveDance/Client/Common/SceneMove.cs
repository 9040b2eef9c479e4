/*
 * Int codes for how movement works in each kind of scene, with the common room at 0.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 场景移动方式
    /// </summary>
    public enum SceneMove
    {
        CommonRoom = 0,
        Amusement = 1,
        WeddingOut = 2,
        MagicClamp = 3,
        Fairyland = 4,
        CeremonyOut = 5,
        BigMama = 6,
    }
}
