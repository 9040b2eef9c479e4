namespace LoveDance.Client.Network.CatWalk
{
    /// <summary>
    /// A member of a T-show: role id, name and dance group position.
    /// </summary>
    public class TShowMemberInfo
    {
        public uint nRoleID;
        public string m_strRoleName = string.Empty;
        public byte m_DanceGroupPos;
    }
}
