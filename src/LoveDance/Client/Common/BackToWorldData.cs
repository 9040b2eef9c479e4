/*
 * Carries one back-to-world notice. Its defaults are empty strings, 0 and false, so any kicker
 * fields left unset read as blank rather than null.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 回到世界时要显示的提示，被人踢出时还有踢人者的信息
    /// </summary>
    public class BackToWorldData
    {
        public string m_strTips = string.Empty;
        public uint m_nRoleID = 0;
        public string m_strRoleName = string.Empty;
        public bool m_bIsVIP = false;
        public ushort m_nVIPLevel = 0;
    }
}
