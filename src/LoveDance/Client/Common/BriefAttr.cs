/*
 * Plain field holder whose defaults describe a boy with no VIP, no dance group, no transform and
 * no vehicle. Its strings start empty rather than null, and the medal dictionary starts empty,
 * keyed by medal type.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 创建角色所需的简要属性
    /// </summary>
    public class BriefAttr
    {
        public uint m_nRoleID = 0;
        public string m_strRoleName = string.Empty;
        public bool m_bIsBoy = true;
        public byte m_nSkinColor = 0;
        public uint m_nSkinCandyColor = 0;

        public string m_strDanceGroup = string.Empty;
        public byte m_nDanceGroupPos = 0;
        public byte m_nBadgeId = 0;
        public byte m_nEffectId = 0;

        public bool m_bIsVIP = false;
        public ushort m_nVIPLevel = 0;

        /// <summary>
        /// The two transform ids use different types, ushort and int, so they are kept as separate
        /// fields.
        /// </summary>
        public ushort m_nTransformId = 0;
        public int m_AmuseTransformID = 0;

        public uint m_nVehicleID = 0;
        public int m_nVehiclePos = 0;

        /// <summary>
        /// 勋章类型和图标
        /// </summary>
        public Dictionary<byte, string> m_dicMedals = new Dictionary<byte, string>();
    }
}
