/*
 * Static couple state of the main player: each property reads from m_MyCoupleInfo only while
 * m_HasCouple is true and the info is not null, and gives 0 or an empty string otherwise.
 */
using LoveDance.Client.Network.Couple;

namespace LoveDance.Client.Logic.Couple
{
    /// <summary>
    /// 主角的情侣关系
    /// </summary>
    // No message carries the main player's couple, so there is none.
    public class CoupleData
    {
        public static bool m_HasCouple = false;
        public static CoupleInfo m_MyCoupleInfo = null;

        /// <summary>
        /// 情侣对的编号
        /// </summary>
        public static uint m_pairId = 0;

        public static uint CoupleRoleId
        {
            // Because m_HasCouple is checked too, info left set after the flag clears still reads
            // as no couple.
            get { return m_HasCouple && m_MyCoupleInfo != null ? m_MyCoupleInfo.m_CoupleRoleId : 0; }
        }

        public static string CoupleName
        {
            get { return m_HasCouple && m_MyCoupleInfo != null ? m_MyCoupleInfo.m_CoupleName : string.Empty; }
        }

        public static uint SmallRoleId
        {
            get { return m_HasCouple && m_MyCoupleInfo != null ? m_MyCoupleInfo.m_nSmallRoleId : 0; }
        }
    }
}
