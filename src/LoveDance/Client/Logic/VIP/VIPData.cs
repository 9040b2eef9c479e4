using LoveDance.Client.Common;
using LoveDance.Client.Network.VIP;

namespace LoveDance.Client.Logic.VIP
{
    /// <summary>
    /// The main player's VIP info and the VIP tips to show. No message or table carries
    /// them (MSG_S2C_UpdateVIPInfo has no message class), so they keep their plain default state.
    /// </summary>
    public class VIPData : InstanceBase<VIPData>
    {
        private CVIPInfo m_VIPInfo = new CVIPInfo();

        /// <summary>
        /// Whether the player has been shown the VIP rules.
        /// </summary>
        public static bool HasShowRules
        {
            get { return false; }
        }

        /// <summary>
        /// Which tips the VIP tips window shows when it opens next; no window in this source reads it.
        /// </summary>
        public static void SetVipTipsType(VIPTipsType tipsType)
        {
        }

        /// <summary>
        /// 名字的颜色：VIP等级为0时是普通的白色
        /// </summary>
        public static UnityEngine.Color GetVIPNameColor(ushort vipLevel)
        {
            // No table of the first commit gives the VIP levels' name colours, so every VIP level
            // shows in one gold.
            return vipLevel > 0 ? new UnityEngine.Color(1f, 0.84f, 0f) : UnityEngine.Color.white;
        }

        public CVIPInfo VIPInfo
        {
            get { return m_VIPInfo; }
        }

        public bool HasBecomeVip()
        {
            return m_VIPInfo.m_bValid;
        }
    }
}
