/*
 * Tells whether the main player can use a good: None accepts either sex; otherwise the good's sex
 * must match the player's.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Mall
{
    /// <summary>
    /// 只显示主角能穿的商品
    /// </summary>
    public static class MallGenderFilter
    {
        /// <summary>
        /// 不限性别或与主角同性别
        /// </summary>
        public static bool IsCurrentSexGood(Sex_Type sexNeed)
        {
            return sexNeed == Sex_Type.None || sexNeed == CommonLogic.GetMainPlayerSexType();
        }
    }
}
