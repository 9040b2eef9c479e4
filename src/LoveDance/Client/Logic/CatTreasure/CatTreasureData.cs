using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.CatTreasure
{
    /// <summary>
    /// The cat treasure state the server has sent (kept by CatTreasureLogic): which treasure the
    /// info request asks for, whether the bind-coin treasure is open, and which has a free shake.
    /// </summary>
    public class CatTreasureData
    {
        //信息请求的宝藏类型
        public static CatTreasureType TreasureType = CatTreasureType.MoneyTreasure;

        //绑定币宝藏是否开启
        public static bool IsOpenBindMB = false;

        //是否可免费摇
        public static bool m_MoneyIsFree = false;
        public static bool m_BindMBIsFree = false;

        /// <summary>
        /// The number of treasures with a free shake; the bind-coin one counts only while it is open.
        /// </summary>
        public static bool HasFreeTimes(out int freeCount)
        {
            freeCount = (m_MoneyIsFree ? 1 : 0) + ((IsOpenBindMB && m_BindMBIsFree) ? 1 : 0);
            return freeCount > 0;
        }
    }
}
