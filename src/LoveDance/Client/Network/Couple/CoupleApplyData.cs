/*
 * Plain data holders for couple applications and their replies, with no decode logic; their string
 * fields start empty instead of null.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Couple
{
    public class CoupleApplyData
    {
        public uint m_RoleId;
        public string m_RoleName = string.Empty;
    }

    public class CoupleApplyResData
    {
        public bool m_IsResult;
        public uint m_RoleId;
        public bool m_IsAgree;
        public string m_RoleName = string.Empty;
        public string m_Reason = string.Empty;

    }
}
