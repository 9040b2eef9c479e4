using LoveDance.Client.Common;
using LoveDance.Client.Network.VIP;
using UnityEngine;

namespace LoveDance.Client.Logic.VIP
{
    /// <summary>
    /// The main player's VIP info and the VIP tips to show. No message or table carries
    /// them (MSG_S2C_UpdateVIPInfo only tells of a change), so they keep their plain default state.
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
        public static Color GetVIPNameColor(ushort vipLevel)
        {
            return GetVIPNameColor(vipLevel, Color.white);
        }

        /// <summary>
        /// The sprite of a VIP level: vip plus the level, vip0 for no VIP.
        /// </summary>
        public static string GetVIPSpriteName(bool isVip, ushort vipLevel)
        {
            return "vip" + (isVip ? vipLevel : 0);
        }

        public CVIPInfo VIPInfo
        {
            get { return m_VIPInfo; }
        }

        /// <summary>
        /// The privileges of a VIP level.
        /// </summary>
        public CVIPPrivilegeInfo GetVIPPrivilegeInfoByLevel(byte level)
        {
            // No table or message of the first commit carries the VIP privileges: none at any level.
            return new CVIPPrivilegeInfo();
        }

        public bool HasBecomeVip()
        {
            return m_VIPInfo.m_bValid;
        }

        /// <summary>
        /// The highest VIP level.
        /// </summary>
        // No message or table of the client gives the VIP levels, so the top level is a fixed 10.
        public ushort VIPMaxLevel
        {
            get { return 10; }
        }

        /// <summary>
        /// A VIP's name is gold; a player without VIP keeps the given colour.
        /// </summary>
        public static Color GetVIPNameColor(ushort vipLevel, Color defaultColor)
        {
            if (vipLevel > 0)
            {
                return new Color32(255, 210, 0, 255);
            }
            return defaultColor;
        }
    }
}
