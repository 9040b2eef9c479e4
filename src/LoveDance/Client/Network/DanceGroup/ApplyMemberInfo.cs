namespace LoveDance.Client.Network.DanceGroup
{
    /// <summary>
    /// One player applying to join the dance group, as the applicant pages list them: the
    /// applicant's role and name.
    /// </summary>
    public class ApplyMemberInfo
    {
        public uint m_nRoleID = 0;
        public string m_strRoleName = string.Empty;
    }
}
