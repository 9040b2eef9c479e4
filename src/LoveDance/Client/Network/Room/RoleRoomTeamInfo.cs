namespace LoveDance.Client.Network.Room
{
    /// <summary>
    /// The team of one role in the room: role id, then team byte.
    /// </summary>
    public class RoleRoomTeamInfo
    {
        public uint m_nRoleID;
        public byte m_nTeam;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_nTeam = DataIn.GetByte();
        }
    }
}
